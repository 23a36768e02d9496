/*
 * Plays the game end to end by feeding text commands (load, run, axis, button, key) through
 * Program.Execute and then checking objects, colours, volumes and the sound log. The constructor
 * resets the shared static state before each test: data path, volumes, every input axis of both
 * players, level registration, the quit flag and the sound log. The tests share this static state,
 * so parallel runs are disabled for the assembly. Match builds a running level 1 and hands back
 * its controller. Shoot and PickUp drop a bullet or powerup onto a player under the main panel and
 * step the game so the touch is already resolved when they return.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the levels as the start builds them, with input fed through the start's commands.
/// </summary>
public class GameTests
{
	/// <summary>
	/// The tint a player, its feet or its bullets take after a colour change away from the default.
	/// </summary>
	static readonly Color Blue = new Color(0.5f, 0.5f, 1);

	/// <summary>
	/// Gathers everything Program prints, for the tests that read the screen text or expect
	/// silence.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Each test gets a fresh random folder under temp, so it does not find settings or
		// screenshots saved by another test.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		// Volumes are kept on the AudioConfig type and some tests lower them, so they are put back
		// to full here.
		AudioConfig.EffectsVolume = AudioConfig.MusicVolume = 1;
		foreach (string player in new[] { "p1", "p2" })
		{
			// Zeroing every axis of both players stops a stick or trigger left held by an earlier
			// test from moving or firing anyone.
			foreach (string axis in new[] { "Horizontal", "Vertical", "Horizontal2", "Vertical2", "Fire", "Shield" }) Input.SetAxis(player + axis, 0);
		}
		Levels.Register();
		Engine.Quit = false;
		Engine.Sounds.Clear();
	}

	/// <summary>
	/// Commands run one by one in order, on the same path the typed start uses, with replies
	/// written to output.
	/// </summary>
	void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command, output);
	}

	/// <summary>
	/// Steps 0.05 seconds after loading level 1, then finds the controller by its tag.
	/// </summary>
	GameController Match()
	{
		Do("load 1", "run 0.05");
		return GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}

	/// <summary>
	/// Only direct children of the main panel are searched, and children without a T are dropped.
	/// Root objects such as the chain links are never counted.
	/// </summary>
	static T[] InPanel<T>(GameController game) where T : Component
	{
		return game.MainPanel.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	/// <summary>
	/// A bullet put on the target, as Player fires one.
	/// </summary>
	Bullet Shoot(GameController game, Player target, int shooter, BulletType type, bool isDefaultColor)
	{
		var bullet = ((GameObject)Object.Instantiate(game.BulletTemplate, target.transform.position, Quaternion.identity)).GetComponent<Bullet>();
		bullet.bulletType = type;
		bullet.PlayerID = shooter;
		bullet.SetColor(isDefaultColor);
		bullet.transform.parent = game.MainPanel.transform;
		bullet.transform.localScale = new Vector3(1, 1, 1);
		// The short step lets the bullet touch the target before returning, so callers assert on
		// the hit at once.
		Do("run 0.05");
		return bullet;
	}

	/// <summary>
	/// A powerup put on the player, as GameController spawns one.
	/// </summary>
	Powerup PickUp(GameController game, Player player, PowerupTypeName type)
	{
		// Templates are indexed by the enum's value, so the enum order has to match the template
		// list.
		var item = (GameObject)Object.Instantiate(game.PowerupTemplates[(int)type], player.transform.position, Quaternion.identity);
		item.transform.parent = game.MainPanel.transform;
		item.transform.localScale = new Vector3(1, 1, 1);
		Do("run 0.05");
		return item.GetComponent<Powerup>();
	}

	[Fact]
	public void TheStartPlaysTypedCommandsAndShowsTheScreen()
	{
		// Two A presses pass the title and its tutorial into level 1. The unknown word fly is
		// reported, and show prints the screen.
		Program.Run(new StringReader("button AButtonP1\nbutton AButtonP1\nbutton p2Change\naxis p1Fire -1\nrun 0.3\naxis p1Fire 0\nrun 1\nfly\nshow\n"), output);
		string screen = output.ToString();
		Assert.Contains("Not a command: fly", screen);
		Assert.Contains("Level 1", screen);
		// PlayerID 1 is player 2, since Kill shoots from 1 - PlayerID. Player 2 changed colour, so
		// player 1's bullets hurt it, leaving 3 of 4 hit points.
		Assert.Contains("PlayerID=1 CurrentWeapon=0 HitPoints=3 Stock=3", screen);
		// 128.25 is the full width 171 times 0.75, the 3 of 4 hit points left.
		Assert.Contains("P2Health (1.186, 0.725, 0) scale (128.25, 20, 1)", screen);
		Assert.Contains("Sounds: Intro 1, Intro 1, NormalToCensor 1, Fire 1, Fire 1, Pain", screen);
	}

	[Fact]
	public void TitleMenuFlipsOnEachPushThenShowsTheTutorialAndLoadsTheMatch()
	{
		Do("load 0");
		var title = Engine.Roots.Single(o => o.name == "Title").GetComponent<TitleScreen>();
		Do("axis p1Vertical -1", "run 0.2");
		Assert.Equal(Color.black, title.playSprite.color);
		Assert.Equal(Color.white, title.quitSprite.color);
		// The axis is released between pushes. Each push flips the choice once, so down then up
		// comes back to Play.
		Do("axis p1Vertical 0", "run 0.1", "axis p1Vertical 1", "run 0.1", "axis p1Vertical 0");
		Assert.Equal(Color.white, title.playSprite.color);
		Do("button AButtonP1");
		Assert.True(title.TutorialPanel.activeSelf);
		Do("button AButtonP1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void QuitOnTheTitleMenuEndsTheStart()
	{
		// A push of either sign flips to Quit. After A ends the start, the later line fly is not
		// reported, so nothing is printed.
		Program.Run(new StringReader("axis p1Vertical 1\nrun 0.1\nbutton AButtonP1\nfly\n"), output);
		Assert.True(Engine.Quit);
		Assert.Equal("", output.ToString());
	}

	[Fact]
	public void CreditsReturnToTheTitleAfterTheirTimeOrAtOnceOnA()
	{
		// The credits switch back somewhere between 12.5 and 12.7 seconds.
		Do("load 3", "run 12.5");
		Assert.Equal(3, Application.loadedLevel);
		Do("run 0.2");
		Assert.Equal(0, Application.loadedLevel);
		Do("load 3", "button AButtonP1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MovingWalksUpToTheSpeedCapWhileTheBlackHolePullsAndTheChainFollows()
	{
		var game = Match();
		Player p1 = game.player1, p2 = game.player2;
		Do("axis p1Vertical 1", "run 0.3");
		Assert.True(p1.transform.position.y > 0.02f);
		Assert.True(p1.playerFeetSprite.transform.localScale.x < 0);
		Assert.True(p2.transform.position.x < 0.78f);
		var chain = Engine.Roots.Where(o => o.name == "ParticleChain(Clone)").Select(o => o.transform.position);
		// One chain link sits halfway between player 1 and the origin.
		Assert.Contains(chain, link => Vector3.Distance(link, p1.transform.position * 0.5f) < 1e-4f);

		p1.transform.position = new Vector3();
		p1.rigidbody.velocity = new Vector3(0, 3, 0);
		Do("axis p1Vertical 0", "axis p1Horizontal 1", "run 0.2");
		// With player 1 already moving upward at 3, pushing right leaves the x velocity at 0.
		Assert.Equal(0, p1.rigidbody.velocity.x);
	}

	[Fact]
	public void FiringSendsTheWeaponsWordInThePlayersColourAlongTheAimEveryInterval()
	{
		var game = Match();
		Do("axis p1Horizontal2 1", "axis p1Vertical2 1", "axis p1Fire -1", "run 0.5", "axis p1Fire 0");
		Bullet[] bullets = InPanel<Bullet>(game);
		// Three bullets in half a second. Equal x and y velocities show the diagonal aim is
		// followed.
		Assert.Equal(3, bullets.Length);
		Assert.All(bullets, b => Assert.Equal(("Naff", "Naff", Color.white), (b.SwearLabel.text, b.BulletSprite.spriteName, b.BulletSprite.color)));
		Assert.All(bullets, b => Assert.Equal(b.rigidbody.velocity.x, b.rigidbody.velocity.y, 4));

		Do("button p1Change", "run 1", "axis p1Horizontal2 0", "axis p1Fire -1", "run 0.02", "axis p1Fire 0");
		Bullet blue = InPanel<Bullet>(game).Single();
		Assert.Equal(("Naff_s", Blue), (blue.BulletSprite.spriteName, blue.BulletSprite.color));
		// With only Vertical2 held the aim is straight up, and the bullet's speed along it is
		// 1.25.
		Assert.Equal(new Vector3(0, 1.25f, 0), blue.rigidbody.velocity);
	}

	[Fact]
	public void ChangingColourSwitchesHatSpriteAndFeet()
	{
		var game = Match();
		Player p1 = game.player1;
		Do("button p1Change");
		Assert.Equal((false, false, Blue, Blue), (p1.isDefaultColor, p1.Hat.activeSelf, p1.playerSprite.color, p1.playerFeetSprite.color));
		Do("button p1Change");
		Assert.Equal((true, true, Color.white, Color.white), (p1.isDefaultColor, p1.Hat.activeSelf, p1.playerSprite.color, p1.playerFeetSprite.color));
		// Intro comes from the loads, so it is filtered out. Each change plays one sound, in
		// order.
		Assert.Equal(new[] { "NormalToCensor", "CensorToNormal" }, Engine.Sounds.Select(s => s.clip).Where(clip => clip != "Intro"));
	}

	[Fact]
	public void ShieldChargesOnOppositeHitsGivesABonusOnTheTenthAndBreaksOnASameColouredHit()
	{
		var game = Match();
		Player p1 = game.player1;
		Do("button p2Change", "axis p1Shield 1", "run 0.3");
		Assert.True(p1.isShielding);
		Assert.Equal(Color.white, p1.shieldSprite.color);
		// Player 2's changed colour makes its bullets charge player 1's shield rather than hurt.
		// The burst stops one hit short of the tenth, with the meter at 4.5 and both players still
		// at 4 hit points.
		Do("axis p2Fire -1", "run 1.8833", "axis p2Fire 0", "run 1.5");
		Assert.Equal(4.5f, p1.MeterValue);
		Assert.Equal((4, 4), (p1.HitPoints, game.player2.HitPoints));
		Do("axis p2Fire -1", "run 0.02", "axis p2Fire 0");
		// The single shot is the tenth. Frames are stepped one at a time, up to 120, until the
		// meter has drained to 0. The bonus powerup lands on player 1's side, where x is below 0.
		for (int frame = 0; frame < 120 && p1.MeterValue > 0; frame++) Engine.Frame();
		Assert.Equal(0, p1.MeterValue);
		Assert.True(InPanel<Powerup>(game).Single().transform.position.x < 0);

		// Changing back makes player 2's bullets the same colour as player 1, and one hit breaks
		// the shield and turns the meter red.
		Do("button p2Change", "axis p2Fire -1", "run 0.02", "axis p2Fire 0", "run 1.5");
		Assert.False(p1.isShielding);
		Assert.Equal(Color.red, p1.MeterFill.color);
		// The shield stays down through the next 2 seconds even with the button held, and is back
		// within 4.
		Do("run 2");
		Assert.False(p1.isShielding);
		Do("run 2");
		Assert.True(p1.isShielding);
		Do("axis p1Shield 0", "run 0.1");
		Assert.False(p1.isShielding);
		// Releasing the button leaves the shield sprite a dim translucent grey.
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 0.7f), p1.shieldSprite.color);
	}

	[Fact]
	public void OppositeColouredBulletsCostTheirValueAndOthersNothing()
	{
		var game = Match();
		Player p1 = game.player1, p2 = game.player2;
		// Bullets fired together by both players in opposite colours reach neither player, and
		// none is left after a second.
		Do("button p2Change", "axis p2Fire -1", "axis p1Fire -1", "run 0.02", "axis p1Fire 0", "axis p2Fire 0", "run 1");
		Assert.Equal((4, 4), (p1.HitPoints, p2.HitPoints));
		Assert.Empty(InPanel<Bullet>(game));

		Do("axis p1Fire -1", "run 0.3", "axis p1Fire 0", "run 1");
		Assert.Equal(3, p2.HitPoints);
		// The bar shrinks with the share of hit points left, 3 of 4, and its colour moves the same
		// share from red to green.
		Assert.Equal(171 * 0.75f, game.p2Health.transform.localScale.x);
		Assert.Equal(Color.Lerp(Color.red, Color.green, 0.75f), game.p2Health.color);
		Assert.Empty(InPanel<Bullet>(game));
		// Aimed left, away from player 2, the bullet is still gone after a second.
		Do("axis p1Horizontal2 -1", "axis p1Fire -1", "run 0.02", "axis p1Fire 0", "run 1");
		Assert.Empty(InPanel<Bullet>(game));

		// After its change, player 2 is not the default colour, so a non-default bullet from
		// player 1 costs nothing and is removed. Player 2's own bullet stays.
		Shoot(game, p2, 0, BulletType.Berk, false);
		Bullet own = Shoot(game, p2, 1, BulletType.Berk, true);
		Assert.Equal(3, p2.HitPoints);
		Assert.Equal(new[] { own }, InPanel<Bullet>(game));
	}

	void Kill(GameController game, Player player)
	{
		for (int death = 0; death < 4; death++)
		{
			// Each Berk hit costs a whole life, as the stock test shows. Four deaths use up the
			// stock of 3 and end the match, and 2.1 seconds outlasts the invincibility left after
			// each respawn.
			Shoot(game, player, 1 - player.PlayerID, BulletType.Berk, !player.isDefaultColor);
			Do("run 2.1");
		}
	}

	[Fact]
	public void EachDeathRespawnsAndTakesAStockUntilTheMatchEndsThenARematchOrNewCharacters()
	{
		var game = Match();
		Player p1 = game.player1;
		Shoot(game, p1, 1, BulletType.Berk, false);
		// The first death takes one stock and restores 4 hit points, with the respawn on the left
		// and about 2 seconds of invincibility.
		Assert.Equal((2, 4), (p1.Stock, p1.HitPoints));
		Assert.True(p1.transform.position.x < 0 && p1.InvincibleTimer > 1.9f);
		Assert.True(game.p1Stock2.activeSelf);
		Do("run 2.1");
		Shoot(game, p1, 1, BulletType.Berk, false);
		Assert.False(game.p1Stock2.activeSelf);
		Assert.True(game.p1Stock1.activeSelf);
		Do("run 2.1");
		Shoot(game, p1, 1, BulletType.Berk, false);
		Assert.False(game.p1Stock1.activeSelf);
		// After the third death the last icon is hidden, but the match still runs on the final
		// life.
		Assert.Equal(GameState.Running, game.CurrentState);
		Do("run 2.1");
		Shoot(game, p1, 1, BulletType.Berk, false);
		Assert.Equal(GameState.Finished, game.CurrentState);
		// Player 2 wins, the winner screen shows, and the main panel fades to alpha 0. Firing
		// after that makes no bullets.
		Assert.Equal((true, true, false, 0f), (game.MatchFinishScreen.activeSelf, game.P2VictoryScreen.activeSelf, game.P1VictoryScreen.activeSelf, game.MainPanel.alpha));
		Do("axis p2Fire -1", "run 0.5", "axis p2Fire 0");
		Assert.Empty(InPanel<Bullet>(game));

		// Player 2's A button reloads level 1 as a rematch with full stock.
		Do("button AButtonP2");
		var rematch = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		Assert.Equal((1, 3, GameState.Running), (Application.loadedLevel, rematch.player1.Stock, rematch.CurrentState));
		Do("run 0.1");
		Kill(rematch, rematch.player2);
		Assert.True(rematch.P1VictoryScreen.activeSelf);
		// On the finish screen the change button loads level 2 instead, and no root objects are
		// left.
		Do("button p1Change");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Empty(Engine.Roots);
	}

	[Fact]
	public void PowerupsSpawnOnEachSideAfter18To25SecondsAtMostThreeASideAndPickupFreesASlot()
	{
		var game = Match();
		// Both colliders are off, so spawned powerups are not picked up while the timers run.
		game.player1.collider.enabled = game.player2.collider.enabled = false;
		Do("run 17.9");
		Assert.Empty(InPanel<Powerup>(game));
		Do("run 1.8");
		// Each side spawns one, in its own half: x between 0.23 and 1.225 from the centre, y
		// within 0.695.
		Vector3[] spawned = InPanel<Powerup>(game).Select(p => p.transform.position).OrderBy(p => p.x).ToArray();
		Assert.Equal(2, spawned.Length);
		Assert.InRange(spawned[0].x, -1.225f, -0.23f);
		Assert.InRange(spawned[1].x, 0.23f, 1.225f);
		Assert.All(spawned, p => Assert.InRange(p.y, -0.695f, 0.695f));

		Func<Powerup[]> left = () => InPanel<Powerup>(game).Where(p => p.transform.position.x < 0).ToArray();
		// Three more spawns on top of the one already there still leave three on the left, the
		// cap.
		for (int i = 0; i < 3; i++) game.SpawnP1Powerup();
		Assert.Equal(3, left().Length);
		game.player1.collider.enabled = true;
		game.player1.transform.position = left()[0].transform.position;
		Do("run 0.05");
		int after = left().Length;
		game.SpawnP1Powerup();
		// Walking onto one frees a slot, so the next spawn adds exactly one.
		Assert.Equal(after + 1, left().Length);
	}

	[Fact]
	public void TripleFireSendsThreeBulletsAtTheSlowerInterval()
	{
		var game = Match();
		PickUp(game, game.player1, PowerupTypeName.FireTriple);
		Do("axis p1Fire -1", "run 0.5", "axis p1Fire 0");
		Bullet[] bullets = InPanel<Bullet>(game);
		// Two volleys of three in half a second, against three single shots without the powerup,
		// so the interval is longer. The three bullets spread down, level and up.
		Assert.Equal(6, bullets.Length);
		Assert.Equal(new[] { -1, 0, 1 }, bullets.Select(b => Math.Sign(Math.Round(b.rigidbody.velocity.y, 3))).Distinct().OrderBy(s => s));
	}

	[Fact]
	public void TheLaserGrowsItsLabelAndCostsTheOpponentOneHitPointUntilItGoes()
	{
		var game = Match();
		Player p1 = game.player1, p2 = game.player2;
		Powerup laser = PickUp(game, p2, PowerupTypeName.Laser);
		UILabel label = laser.GetComponentInChildren<UILabel>();
		Do("run 0.2");
		// Player 2's laser takes one hit point from player 1 and leaves it invincible for over 3.5
		// seconds, so it hits only once.
		Assert.Equal((3, 4), (p1.HitPoints, p2.HitPoints));
		Assert.True(p1.InvincibleTimer > 3.5f);
		string text = label.text;
		Do("run 0.2");
		Assert.StartsWith("F-FFFF", text);
		// The label keeps its earlier text as a prefix and grows longer. The laser sound plays
		// just once.
		Assert.StartsWith(text, label.text);
		Assert.True(label.text.Length > text.Length);
		Assert.Equal(1, Engine.Sounds.Count(s => s.clip == "Laser"));
		Do("run 5");
		Assert.Empty(InPanel<Powerup>(game));
		// After 5 more seconds both the powerup and the laser are gone.
		Assert.Empty(InPanel<Laser>(game));
	}

	[Fact]
	public void ALaserKillHidesAStockIconAsABulletKillDoes()
	{
		var game = Match();
		Player p1 = game.player1;
		Shoot(game, p1, 1, BulletType.Berk, false);
		Do("run 2.1");
		Shoot(game, p1, 1, BulletType.bitch, false);
		// The bitch bullet takes 3 of 4 hit points, leaving one for the laser to finish.
		Assert.Equal((2, 1), (p1.Stock, p1.HitPoints));
		// Player 1 is parked at x -0.7 with no velocity and left for 1.1 seconds before the laser
		// starts.
		p1.transform.position = new Vector3(-0.7f, 0, 0);
		p1.rigidbody.velocity = new Vector3();
		Do("run 1.1");
		PickUp(game, game.player2, PowerupTypeName.Laser);
		Do("run 0.2");
		Assert.Equal(1, p1.Stock);
		Assert.False(game.p1Stock2.activeSelf);
	}

	[Fact]
	public void InvisibilityHidesThePlayerForTenSeconds()
	{
		var game = Match();
		Player p1 = game.player1;
		Do("button p1Change");
		// Every root with a particle system is taken as the chain. Six of them stop emitting while
		// player 1 is invisible.
		ParticleSystem[] chain = Engine.Roots.Select(o => o.particleSystem).Where(p => p != null).ToArray();
		PickUp(game, p1, PowerupTypeName.Invisibility);
		Assert.Equal(new Color(0, 0, 0, 0), p1.playerSprite.color);
		Assert.False(p1.shieldSprite.enabled || p1.Hat.activeSelf);
		Assert.Equal(6, chain.Count(p => !p.enableEmission));
		Do("run 9.9");
		Assert.False(p1.shieldSprite.enabled);
		Do("run 0.2");
		// The colours come back as the change set them, so the hat stays hidden, and the shield
		// sprite and chain emission return.
		Assert.Equal((Blue, Blue, false), (p1.playerSprite.color, p1.playerFeetSprite.color, p1.Hat.activeSelf));
		Assert.True(p1.shieldSprite.enabled);
		Assert.All(chain, p => Assert.True(p.enableEmission));
	}

	[Fact]
	public void UpgradeRaisesTheWeaponOneLevelUpToTheLast()
	{
		var game = Match();
		Player p1 = game.player1;
		PickUp(game, p1, PowerupTypeName.Upgrade);
		Assert.Equal(1, p1.CurrentWeapon);
		Do("axis p1Fire -1", "run 0.02", "axis p1Fire 0", "run 0.02");
		// Weapon 1 fires the word Ass instead of Naff.
		Assert.Equal("Ass", InPanel<Bullet>(game).Single().SwearLabel.text);
		PickUp(game, p1, PowerupTypeName.Upgrade);
		p1.collider.enabled = false;
		// The second upgrade wears off between 19.9 and 21.1 seconds later and drops back one
		// level, not to 0. Player 1's collider is off for the wait, so no collision changes the
		// weapon.
		Do("run 19.9");
		Assert.Equal(2, p1.CurrentWeapon);
		Do("run 1.2");
		Assert.Equal(1, p1.CurrentWeapon);
		p1.collider.enabled = true;
		p1.CurrentWeapon = 3;
		PickUp(game, p1, PowerupTypeName.Upgrade);
		// At the last level, 3, an upgrade changes nothing.
		Assert.Equal(3, p1.CurrentWeapon);
	}

	[Fact]
	public void APuffGrowsUnderThePanelAndGoesWhenItsTweenEnds()
	{
		var game = Match();
		var puff = (GameObject)Object.Instantiate(game.BulletTemplate.GetComponent<Bullet>().PuffPrefab, new Vector3(), Quaternion.identity);
		// The puff starts with zero width and height.
		Assert.Equal(new Vector3(0, 0, 1), puff.transform.localScale);
		Do("run 0.45");
		Assert.Same(game.MainPanel.transform, puff.transform.parent);
		Do("run 0.1");
		// By 0.45 seconds it sits under the main panel. After 0.55 seconds it has no parent.
		Assert.Null(puff.transform.parent);
	}

	[Fact]
	public void MusicPlaysTheIntroThenLoopsAndTheArrowsStepTheVolume()
	{
		Do("load 0", "run 3.9");
		// Sounds are logged as (clip, volume). Only Intro plays for the first 3.9 seconds, then
		// Loop follows and repeats.
		Assert.Equal(new[] { ("Intro", 1f) }, Engine.Sounds);
		Do("run 0.2");
		Assert.Equal(("Loop", 1f), Engine.Sounds.Last());
		Assert.True(Engine.Roots.Single(o => o.name == "Music").GetComponent<MusicController>().MusicSource.loop);
		AudioSource changer = Engine.Roots.Single(o => o.GetComponent<VolumeChanger>() != null).GetComponent<AudioSource>();
		Do("key LeftArrow");
		Assert.Equal((0.75f, 0.75f), (AudioConfig.EffectsVolume, changer.volume));
		Do("key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key RightArrow");
		// Each arrow steps 0.25 and volume stops at 0. From 1, five lefts give 0.75, 0.5, 0.25, 0,
		// 0, and a right brings 0.25. Without the stop the result would be 0.
		Assert.Equal((0.25f, 0.25f), (AudioConfig.EffectsVolume, changer.volume));
	}

	[Fact]
	public void TheVolumeSetWithTheArrowsOutlivesTheStart()
	{
		Program.Run(new StringReader("key LeftArrow\n"), output);
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		// The fields are reset to 1 between the two starts, so the 0.75 and 0.5 can only come from
		// what was saved.
		AudioConfig.EffectsVolume = AudioConfig.MusicVolume = 1;
		Program.Run(new StringReader("run 0.1\n"), output);
		Assert.Equal(0.75f, AudioConfig.EffectsVolume);
		Assert.Equal(("Intro", 0.5f), Engine.Sounds.Last());
	}

	[Fact]
	public void F12WritesAScreenshot()
	{
		Do("load 0", "key F12");
		// F12 saves screenshot.png under the data path.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "screenshot.png")));
	}

	[Fact]
	public void TheViewportCameraFitsBetweenItsMarkers()
	{
		Match();
		Camera viewport = Engine.Roots.Single(o => o.name == "Viewport Camera").GetComponent<Camera>();
		// The rect is in fractions of a 1280 by 720 screen: a 280 by 160 pixel box starting 980
		// across and 540 up. The orthographic size matches the height fraction.
		Assert.Equal(980 / 1280f, viewport.rect.x, 3);
		Assert.Equal(540 / 720f, viewport.rect.y, 3);
		Assert.Equal(280 / 1280f, viewport.rect.width, 3);
		Assert.Equal(160 / 720f, viewport.rect.height, 3);
		Assert.Equal(viewport.rect.height, viewport.orthographicSize);
	}
}
