using System;
using UnityEngine;

/// <summary>
/// Builds each level from the objects the scripts expect, with their public references set, as
/// the levels made in the Unity editor would hold them. Art is a sprite name, sound a named clip.
/// </summary>
public static class Levels
{
	/// <summary>
	/// World units per panel unit: 311 panel units are 0.6832952 world units, as Powerup places the laser.
	/// </summary>
	const float PanelScale = 0.6832952f / 311;

	/// <summary>
	/// Slots are the numbers Application.loadedLevel reports. Slot 2 gets no builder, so loading it
	/// leaves an empty scene, as the match test expects after the new-characters choice.
	/// </summary>
	public static void Register()
	{
		Engine.Levels[0] = Title;
		Engine.Levels[1] = Match;
		Engine.Levels[3] = () => Make("Credits").AddComponent<CreditsScreen>();
	}

	/// <summary>
	/// The parent is set before the position, so x and y are local: under MainPanel they are panel
	/// units. Setting the parent keeps the world position, which the localPosition line then
	/// overwrites.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = new Vector3(x, y, 0);
		return gameObject;
	}

	static T Sprite<T>(string name, Transform parent, string spriteName, float x = 0, float y = 0) where T : UISprite, new()
	{
		var sprite = Make(name, parent, x, y).AddComponent<T>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	static UISprite Sprite(string name, Transform parent, string spriteName, float x = 0, float y = 0)
	{
		return Sprite<UISprite>(name, parent, spriteName, x, y);
	}

	static UILabel Label(string name, Transform parent, string text)
	{
		var label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static void Common()
	{
		var camera = Make("Main Camera");
		camera.tag = "MainCamera";
		// One panel unit per pixel: a 720-pixel-high screen gives a half height of 360 *
		// PanelScale, about 0.791 world units.
		camera.AddComponent<Camera>().orthographicSize = Screen.height / 2 * PanelScale;

		var music = Make("Music");
		var controller = music.AddComponent<MusicController>();
		controller.MusicSource = music.AddComponent<AudioSource>();
		// The second argument acts as the clip length in seconds: the music test expects the loop
		// to start about 4 s in, when the intro ends.
		controller.MusicTrack = new AudioClip("Intro", 4);
		controller.LoopTrack = new AudioClip("Loop", 30);

		var volume = Make("Volume");
		volume.AddComponent<AudioSource>();
		volume.AddComponent<VolumeChanger>();

		Make("Screenshots").AddComponent<ScreenshotListener>();
	}

	static void Title()
	{
		Common();
		var title = Make("Title").AddComponent<TitleScreen>();
		title.playSprite = Sprite("Play", title.transform, "Play", 0, -100);
		title.quitSprite = Sprite("Quit", title.transform, "Quit", 0, -160);
		title.TutorialPanel = Sprite("Tutorial", title.transform, "Tutorial").gameObject;
		// Hidden until the first A on the title shows it; the second A loads the match.
		title.TutorialPanel.SetActive(false);
	}

	static void Match()
	{
		Common();
		var panel = Make("MainPanel").AddComponent<UIPanel>();
		Transform main = panel.transform;
		// With the panel scaled by PanelScale, every child below is placed and sized in panel
		// units.
		main.localScale = new Vector3(PanelScale, PanelScale, PanelScale);
		Sprite<UITiledSprite>("Background", main, "Tiles");
		// The inner wall faces sit at x = ±640 (650 - 20 / 2) and y = ±360 (370 - 20 / 2), a 1280
		// by 720 arena.
		Wall("LeftWall", main, -650, 0, 20, 760);
		Wall("RightWall", main, 650, 0, 20, 760);
		Wall("TopWall", main, 0, 370, 1320, 20);
		Wall("BottomWall", main, 0, -370, 1320, 20);

		var hole = Sprite("BlackHole", main, "BlackHole").gameObject;
		hole.AddComponent<BlackHoleRotate>();
		var chain = Make("ParticleChain");
		chain.AddComponent<ParticleSystem>();
		// A template's hierarchy is never live (see GameObject.live); the scene holds only copies
		// made by Object.Instantiate.
		Engine.Template(chain);

		var controller = Make("GameController").AddComponent<GameController>();
		controller.gameObject.tag = "GameController";
		controller.MainPanel = panel;
		controller.player1 = Player(main, 0, hole, chain);
		controller.player2 = Player(main, 1, hole, chain);
		controller.p1Health = Sprite("P1Health", main, "Bar", -540, 330);
		controller.p2Health = Sprite("P2Health", main, "Bar", 540, 330);
		// A full width of 171 stands for 4 hit points: the tests expect 171 * 0.75 = 128.25 at 3.
		controller.p1Health.transform.localScale = controller.p2Health.transform.localScale = new Vector3(171, 20, 1);
		controller.p1Stock1 = Sprite("P1Stock1", main, "P1_Head", -600, 290).gameObject;
		controller.p1Stock2 = Sprite("P1Stock2", main, "P1_Head", -560, 290).gameObject;
		controller.p2Stock1 = Sprite("P2Stock1", main, "P2_Head", 600, 290).gameObject;
		controller.p2Stock2 = Sprite("P2Stock2", main, "P2_Head", 560, 290).gameObject;

		// A panel of its own, so the finish screens stay visible when the match end sets
		// MainPanel's alpha to 0.
		Transform overlay = Make("FinishPanel").AddComponent<UIPanel>().transform;
		overlay.localScale = main.localScale;
		controller.MatchFinishScreen = Sprite("MatchFinishScreen", overlay, "Black").gameObject;
		controller.P1VictoryScreen = Sprite("P1VictoryScreen", overlay, "P1_Wins").gameObject;
		controller.P2VictoryScreen = Sprite("P2VictoryScreen", overlay, "P2_Wins").gameObject;
		controller.MatchFinishScreen.SetActive(false);
		controller.P1VictoryScreen.SetActive(false);
		controller.P2VictoryScreen.SetActive(false);

		var puff = Make("Puff");
		Engine.Template(puff);
		var puffScript = puff.AddComponent<Puff>();
		var grow = puff.AddComponent<TweenScale>();
		// Grows from zero width and height; the puff goes when the 0.5 s tween ends.
		grow.from = new Vector3(0, 0, 1);
		grow.duration = 0.5f;
		puffScript.tweener = grow;
		puffScript.expletive = Label("Expletive", puff.transform, "@!");

		var bullet = Make("Bullet");
		bullet.tag = "Bullet";
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<BoxCollider>().size = new Vector3(24, 24, 1);
		Engine.Template(bullet);
		var bulletScript = bullet.AddComponent<Bullet>();
		bulletScript.BulletSprite = Sprite("Sprite", bullet.transform, "Naff");
		bulletScript.SwearLabel = Label("Label", bullet.transform, "");
		bulletScript.PuffPrefab = puff;
		controller.BulletTemplate = bullet;

		var powerupTypes = (PowerupTypeName[])Enum.GetValues(typeof(PowerupTypeName));
		// Tests index this array by (int)type, so the enum values must run 0, 1, 2 and so on,
		// without gaps.
		controller.PowerupTemplates = Array.ConvertAll(powerupTypes, Powerup);

		var viewport = Make("Viewport Camera");
		viewport.AddComponent<Camera>();
		var viewportScript = viewport.AddComponent<UIViewport>();
		// On a 1280 by 720 screen with the arena centred, 340 + 640 = 980 and 180 + 360 = 540 give
		// the viewport's left and bottom, and 620 - 340 = 280 and 340 - 180 = 160 give its width
		// and height, in pixels.
		viewportScript.topLeft = Make("ViewportTopLeft", main, 340, 340).transform;
		viewportScript.bottomRight = Make("ViewportBottomRight", main, 620, 180).transform;
	}

	static void Wall(string name, Transform parent, float x, float y, float width, float height)
	{
		var wall = Make(name, parent, x, y);
		wall.tag = "Wall";
		wall.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
	}

	static Player Player(Transform main, int id, GameObject hole, GameObject chain)
	{
		string prefix = id == 0 ? "P1" : "P2";
		// Players start 364 panel units either side of the centre, about 0.8 world units.
		var body = Make("Player" + (id + 1), main, id == 0 ? -364 : 364, 0);
		body.tag = "Player";
		body.AddComponent<Rigidbody>();
		body.AddComponent<BoxCollider>().size = new Vector3(50, 70, 1);
		body.AddComponent<Constraints>().ConstrainZ = true;
		var player = body.AddComponent<Player>();
		player.PlayerID = id;
		player.BlackHole = hole;
		player.ParticleChain = chain;
		player.playerSprite = Sprite("Sprite", body.transform, prefix);
		player.playerFeetSprite = Sprite("Feet", body.transform, prefix + "_Feet", 0, -30);
		player.Hat = Sprite("Hat", body.transform, prefix + "_Hat", 0, 35).gameObject;
		player.shieldSprite = Sprite("Shield", body.transform, "Shield");
		// Grey and translucent while the shield is down; the shield test expects white while
		// shielding and this colour afterwards.
		player.shieldSprite.color = new Color(0.3f, 0.3f, 0.3f, 0.7f);
		player.shieldSprite.gameObject.AddComponent<BlackHoleRotate>();
		player.MeterBack = Sprite("MeterBack", body.transform, "Meter", 0, -50);
		player.MeterBack.transform.localScale = new Vector3(60, 33, 1);
		player.MeterFill = Sprite("MeterFill", body.transform, "Meter", 0, -50);
		player.damageTweener = player.playerSprite.gameObject.AddComponent<TweenOffset>();
		player.feetDamageTweener = player.playerFeetSprite.gameObject.AddComponent<TweenOffset>();
		player.damageTweener.enabled = player.feetDamageTweener.enabled = false;
		player.ShieldBreakSound = new AudioClip("ShieldBreak", 1);
		player.FireSound = new AudioClip("Fire", 1);
		player.PowerupSound = new AudioClip("Powerup", 1);
		player.PainSounds = new[] { new AudioClip("Pain1", 1), new AudioClip("Pain2", 1) };
		player.NormalToCensor = new AudioClip("NormalToCensor", 1);
		player.CensorToNormal = new AudioClip("CensorToNormal", 1);
		return player;
	}

	static GameObject Powerup(PowerupTypeName type)
	{
		var item = Make("Powerup" + type);
		item.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
		Engine.Template(item);
		var powerup = item.AddComponent<Powerup>();
		powerup.PowerupType = type;
		Sprite("Icon", item.transform, type.ToString());
		var pulse = item.AddComponent<TweenScale>();
		pulse.to = new Vector3(1.2f, 1.2f, 1);
		if (type != PowerupTypeName.Laser) return item;

		powerup.LaserSprite = Sprite("LaserSprite", item.transform, "Laser");
		powerup.LaserSprite.gameObject.AddComponent<UIAnchor>();
		var beam = powerup.LaserSprite.gameObject.AddComponent<TweenScale>();
		beam.from = new Vector3(0, 32, 1);
		beam.enabled = false;
		Label("Label", item.transform, "").gameObject.AddComponent<TweenOffset>().enabled = false;
		var laser = Make("LaserCollider");
		Engine.Template(laser);
		laser.AddComponent<Laser>();
		laser.AddComponent<BoxCollider>();
		powerup.LaserColliderPrefab = laser;
		powerup.LaserSound = new AudioClip("Laser", 2);
		return item;
	}
}
