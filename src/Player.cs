using UnityEngine;

public class Player : MonoBehaviour {
	
	#region Public Members
	
	// Text HUD.
	
	public UILabel PlayerHUDLabel;
	
	// The main character's sprite.
	
	public UISprite playerSprite;
	public UISprite playerFeetSprite;
	
	// The sprite for the black hole shield.
	
	public UISprite shieldSprite;
	
	// With the color change, the blue variation of the sprite requires no hat.

	public GameObject Hat;
	
	// Used to rotate the shield.
	
	private BlackHoleRotate shieldRotate;
	
	// Bar meter for the shield charge.
	
	public UISprite MeterBack;
	public UISprite MeterFill;
	public float MeterValue;
	
	// Animation for when the player is invincible after an attack.
	
	public UITweener damageTweener;
	public UITweener feetDamageTweener;
	
	// Per player variables.
	
	public int PlayerID = 0; // 0 for player 1, 1 for player 2
	public int CurrentWeapon = 0; // Current bullet type
	/// <summary>
	/// Read by PrintHUD, which maps 0..4 onto the health bar, and restored to 4 on respawn.
	/// </summary>
	public int HitPoints = 4; // Total damage tolerated before entering stock / respawn logic
	/// <summary>
	/// Lowered by DeathRestart; GameController ends the match once it reaches -1.
	/// </summary>
	public int Stock = 3; // The total amount of lives a player has
	public float MoveSpeed = 1.0125f; // How fast the player can move
	public float SpeedCap = 2.0f; // How much speed is allowed on each axis
	public bool isShielding = false; // Is the shield up?
	public bool isDefaultColor = true; // Hat on or off
	public float InvincibleTimer = -1; // How much invincibility is left
	
	// Delegate and event for the player's death, which is broadcast when the player's HP runs out.
	
	public delegate void PlayerDeathHandler(Player sender);
	public event PlayerDeathHandler PlayerDeath;
	
	#endregion;
	
	// Private Members
	
	private float shieldRechargeTime = -1; 
	
	// Interval between the time one bullet is fired to the next
	
	private float fireTimeInterval = 0.23f;
	
	// Black hole logic.
	
	private float blackHoleSnapTimer = -1.0f;
	
	// Effects timers.
	
	private float walkAnimTime = 0.25f;
	private float invisibleTime = -1;
	private float shieldBreakTimer = -1;
	public float downgradeTime = -1;
	
	/// Will the shield break if the player is shot while it is up?
	
	private bool canUseShield = true;
	private bool shieldBroken;
	
	// Global GameController script for Powerups and general overview of game state.
	
	private GameController gameController;
	
	// Distance from the player at which bullets are spawned.
	
	public float fireDistance = 0.11f;
	
	private float fireTimer = 0.0f;
	
	// Color definitions for the blue sprite. Red/Default sprite is pure white.
	
	private Color blueColor = new Color(0.5f,0.5f,1);
	private Color shieldDefaultColor = new Color(0.3f,0.3f,0.3f,0.7f);
	
	// Color tweening logic.
	
	private float ctValue;
	
	private float ctStartTime;
	private float ctFinishTime;
	
	// Establish the much-needed binary logic to deactivate the shield.
	
	private bool ctThisFrame = false;
	private bool ctLastFrame = false;
	
	// Input Logic
	
	private float xInput;
	private float yInput;
	
	private float x2Input;
	private float y2Input;
	
	private Vector3 fireVector;
	
	// For triple-fire.
	
	public Vector3 fireVector2;
	public Vector3 fireVector3;
	
	// Sounds.
	
	public AudioClip ShieldBreakSound;
	public AudioClip FireSound;
	public AudioClip PowerupSound;
	public AudioClip[] PainSounds;
	public AudioClip NormalToCensor;
	public AudioClip CensorToNormal;
	
	// The black hole that pulls the player to the middle of the level.
	
	public GameObject BlackHole;
	
	// The chain that connects the black hole to the player.
	
	public GameObject ParticleChain;
	
	/// <summary>
	/// Holds chainCount entries.
	/// </summary>
	private GameObject[] chainInstances;
	
	// Controller-Specific text.

	private string changeButton = "p1Change";
	private string fireButton = "p1Fire";
	private string shieldButton = "p1Shield";
	
	// Duration of triple-fire.
	
	private float tripleFireTimer = -1;
	
	// Black hole logic.
	
	public const float BlackHolePull = 0.05f;
	/// <summary>
	/// Inside holeClose the black hole pulls with no force; the pull rises linearly up to holeFar
	/// and stays full beyond it.
	/// </summary>
	public const float holeClose = 0.3f;
	public const float holeFar = 1.39f;
	public const float holeSnap = 1.2f;
	
	// Powerup timing logic.
	
	private const float shieldRechargeTimeInterval = 4f;
	private const float invisibleTimeInterval = 10.0f;
	
	// How many particle systems are to be used for the chain that the attaches the black hole to the player.
	
	private int chainCount = 6;
	
	private void Start () {
		
		// Accuire access to script level references.
		
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		
		// Assign controller button names based on current player for character selection / input purposes.
		
		fireButton = PlayerID == 0 ? "p1Fire" : "p2Fire";
		// Player 1 starts aiming right and player 2 left, so both face the centre.
		fireVector = PlayerID == 0 ? new Vector3(1,0,0) : new Vector3(-1,0,0);
		
		// Side shots for triple fire, rotated 30 and 330 degrees, i.e. plus and minus 30 around
		// the main direction.
		var newVector = Vector2Extension.Rotate(new Vector2(fireVector.x, fireVector.y), 30f);
		
		var newVector2 = Vector2Extension.Rotate(new Vector2(fireVector.x, fireVector.y), 330f);
		
		fireVector2 = new Vector3(newVector.x, newVector.y, 0);
		fireVector3 = new Vector3(newVector2.x, newVector2.y, 0);
		
		changeButton = PlayerID == 0 ? "p1Change" : "p2Change";
		shieldButton = PlayerID == 0 ? "p1Shield" : "p2Shield";
		
		// Get a local reference to the sprite's black hole rotating script.
		
		shieldRotate = shieldSprite.GetComponent<BlackHoleRotate>();
		
		// Initialize the shield bar meter.
		
		MeterValue = 0;
		CalculateMeter();
		
		// Instantiate the amount of particle systems for the chain, and position them accordingly.
		
		chainInstances = new GameObject[chainCount];
		
		for(int c = 0; c < chainCount; c++) {
			
			// c goes from 0 to 5 over 6, so t runs 0, 0.17 .. 0.83; no particle sits exactly on
			// the player.
			var t = Mathf.InverseLerp(0, chainCount, c);
			
			chainInstances[c] = (GameObject)Instantiate(ParticleChain, Vector3.Lerp(BlackHole.transform.position, transform.position, t), Quaternion.identity);
			
		}
		
		// Finally, print the stats to the label using PrintHUD();
		
		PrintHUD();
		
	}
	
	// Update is called once per frame
	
	private void Update () {
		
		// If we're not actually playing, return.
		
		if(gameController.CurrentState != GameState.Running) { 
			// Stops all input, timers and shots once the match has finished.
			return;
		}
		
		// General Timer for black hole effect with the snap when outside max distance.
		
		if(blackHoleSnapTimer > 0) {
			blackHoleSnapTimer -= Time.deltaTime;
		}
		
		// General timer for fire interval.
		
		if(fireTimer > 0)
		{
			fireTimer -= Time.deltaTime;	
		}
		
		// Subtract normal cooldown from the triple fire timer, otherwise go back to the normal fire speed.
		
		if(tripleFireTimer > 0) {
			tripleFireTimer -= Time.deltaTime;
		} else {
			// With no triple fire running, the shot interval always returns to the default 0.23
			// seconds.
			fireTimeInterval = 0.23f;
		}
		
		// If the icky ninja is invincible, decrement the timer. If the timer is 0 or less, change the sprites back to normal.
		
		if(InvincibleTimer > 0)
		{
			InvincibleTimer -= Time.deltaTime;	
				
			if(InvincibleTimer <= 0)
			{
				// Stop the damage tweens and restore the sprites.
				
				damageTweener.enabled = false;
				feetDamageTweener.enabled = false;
				
				Hat.SetActive (isDefaultColor);

        		playerSprite.color = isDefaultColor ? Color.white : blueColor;
			}
		}
		
		// If the icky ninja is broken timer is active, countdown.
		
		if(shieldBreakTimer >= 0)
		{
			shieldBreakTimer -= Time.deltaTime;
			
			if(shieldBreakTimer <= 0) {
				
				// Stop the damage / shield break tween.
				
				damageTweener.enabled = false;
				feetDamageTweener.enabled = false;
				
				Hat.SetActive(isDefaultColor);
				
				playerSprite.color = isDefaultColor ? Color.white : blueColor;
			}
		}
		
		// If the icky ninja needs to wait for his shield to recharge.
		
		if(shieldRechargeTime > 0)
		{
			shieldRechargeTime -= Time.deltaTime;
		}
		
		// If the icky ninja is invisible, countdown and wear off when necessary.
		
		if(invisibleTime >= 0)
		{
			invisibleTime -= Time.deltaTime;
			
			if(invisibleTime < 0)
			{
				FinishInvisibility();
			}
		}
		
		// If the icky ninja has greater firepower, countdown and disable when needed.
		
		if(CurrentWeapon > 0) {
			
			// Each weapon level lasts until downgradeTime expires, then the weapon drops one
			// level and downgradeTime is refilled for the next one.
			downgradeTime -= Time.deltaTime;
			
			if(downgradeTime <= 0) {
				
				CurrentWeapon--;
				
				downgradeTime = 20.0f;
				
				PrintHUD ();
				
			}
			
		}
		
		// Flicker the feet to create a walking animation.
		
		if(xInput != 0 || yInput != 0)
		{
			walkAnimTime -= Time.deltaTime;
			
			if(walkAnimTime <= 0)
			{
			
				// Flipping the X scale mirrors the feet every 0.25 seconds while a movement axis
				// is held.
				playerFeetSprite.transform.localScale = new Vector3(playerFeetSprite.transform.localScale.x * -1, 
														playerFeetSprite.transform.localScale.y, 1);
			
				walkAnimTime = 0.25f;
			}
		}
		
		// Turn the shield recharge meter from red to white when ready to use.
		
		MeterFill.color = shieldRechargeTime < 0 ? Color.white : Color.red;
		
		// input assignments
		
		xInput = PlayerID == 0 ? Input.GetAxis("p1Horizontal") : Input.GetAxis("p2Horizontal");
		
		// Input is read after the walk animation step, so that step uses the previous frame's
		// values.
		yInput = PlayerID == 0 ? Input.GetAxis("p1Vertical") : Input.GetAxis("p2Vertical");
		x2Input = PlayerID == 0 ? Input.GetAxis("p1Horizontal2") : Input.GetAxis("p2Horizontal2");
		y2Input = PlayerID == 0 ? Input.GetAxis("p1Vertical2") : Input.GetAxis("p2Vertical2");
		
		// If we detect a second input (direction) from the analog sticks, update the fire vector accordingly.
		
		if(x2Input != 0 || y2Input != 0)
		{	
			fireVector = new Vector3(x2Input, y2Input, 0);
			
			var newVector = Vector2Extension.Rotate(new Vector2(x2Input, y2Input), 30f);
		
			var newVector2 = Vector2Extension.Rotate(new Vector2(x2Input, y2Input), 330f);
		
			fireVector2 = new Vector3(newVector.x, newVector.y, 0);
			fireVector3 = new Vector3(newVector2.x, newVector2.y, 0);
		}
		
		// Fire a single or triple shot depending on the powerup.
		
		if(Input.GetAxis(fireButton) < 0 && fireTimer <= 0) {
		
			fireTimer -= Time.deltaTime;
		
			GameObject spawnedBullet = (GameObject)Instantiate(gameController.BulletTemplate, transform.position + fireVector * fireDistance, Quaternion.identity);
		
			var bulletScript = spawnedBullet.GetComponent<Bullet>();
		
			bulletScript.bulletType = (BulletType)CurrentWeapon;
		
			bulletScript.PlayerID = PlayerID;
			bulletScript.SetColor(isDefaultColor);
			
			spawnedBullet.transform.parent = gameController.MainPanel.gameObject.transform;
		
			spawnedBullet.transform.localScale = new Vector3(1,1,1);
			spawnedBullet.transform.localRotation = new Quaternion();
		
			// VelocityChange sets the speed directly, so bullets move at 1.25 regardless of mass;
			// the vector is normalised so stick tilt does not change speed.
			spawnedBullet.rigidbody.AddForce(fireVector.normalized * 1.25f, ForceMode.VelocityChange);
			
			// Start the second and third bullets in the triple-fire powerup.
			
			if(tripleFireTimer > 0) {
				
				// Fire bullet two.
				
				GameObject spawnedBulletSecond = (GameObject)Instantiate(gameController.BulletTemplate,		transform.position + fireVector2.normalized * fireDistance, Quaternion.identity);
				
					var bulletScriptSecond = spawnedBulletSecond.GetComponent<Bullet>();
		
					bulletScriptSecond.PlayerID = PlayerID;
					
					bulletScriptSecond.bulletType = (BulletType)CurrentWeapon;
				
					spawnedBulletSecond.transform.parent = gameController.MainPanel.gameObject.transform;
					
					bulletScriptSecond.SetColor(isDefaultColor);
					
					spawnedBulletSecond.transform.localScale = new Vector3(1,1,1);
					spawnedBulletSecond.transform.localRotation = new Quaternion();
			
					spawnedBulletSecond.rigidbody.AddForce(fireVector2.normalized * 1.25f, ForceMode.VelocityChange);
					
				// Fire bullet three.
				
				GameObject spawnedBulletThird = (GameObject)Instantiate(gameController.BulletTemplate,	transform.position + fireVector3.normalized * fireDistance, Quaternion.identity);
				
					var bulletScriptThird = spawnedBulletThird.GetComponent<Bullet>();
		
					bulletScriptThird.PlayerID = PlayerID;
					
					bulletScriptThird.bulletType = (BulletType)CurrentWeapon;
					
					bulletScriptThird.SetColor(isDefaultColor);
				
					spawnedBulletThird.transform.parent = gameController.MainPanel.gameObject.transform;
					spawnedBulletThird.transform.localScale = new Vector3(1,1,1);
					spawnedBulletThird.transform.localRotation = new Quaternion();
			
					spawnedBulletThird.rigidbody.AddForce(fireVector3.normalized * 1.25f, ForceMode.VelocityChange);
					
			}
			
			// Change the player sprite to have the hands in front.
			
			if(PlayerID == 0) {
				// Toggles between the two sprites on every shot to animate the hands.
				playerSprite.spriteName = playerSprite.spriteName == "P1" ? "P1_H" : "P1";
				
			} else {
				playerSprite.spriteName = playerSprite.spriteName == "P2" ? "P2_H" : "P2";
			}
			
			// Reset the firing timer interval, and play the bullet sound.
		
			fireTimer = fireTimeInterval;
			
			AudioSource.PlayClipAtPoint(FireSound, transform.position, AudioConfig.EffectsVolume);
		}
		
		// Logic to start / stop the shield.
		
		if(Input.GetAxis(shieldButton) > 0)	
		{			
			// The shield can be raised only after the recharge time has dropped below zero.
			if(shieldRechargeTime < 0)
			{
				if(!isShielding) {
			
					isShielding = true;
			
						// Start color-changing logic.
			
								ctThisFrame = true;
			
								ctStartTime = Time.time;
								// The shield colour fades from grey to white over 0.125 seconds.
								ctFinishTime = ctStartTime + 0.125f;

				} else {
				
					ctThisFrame = false;

					ctValue = Mathf.InverseLerp(ctStartTime, ctFinishTime, Time.time);

					shieldSprite.color = Color.Lerp(shieldDefaultColor, Color.white, ctValue);
				
					shieldRotate.rotationSpeed = 4.25f;
				
					ctLastFrame = true;
				}
			}
		} else if(isShielding) {
			
			// Raising the shield is cancelled only when the axis reads exactly zero.
			if(Input.GetAxis(shieldButton) == 0) {
			
				isShielding = false;
		
				// Releasing the shield on purpose clears the recharge, so only ShieldBreak forces
				// a wait.
				shieldRechargeTime = -1;
		
				ctLastFrame = false;
				ctThisFrame = false;
		
	            shieldSprite.color = shieldDefaultColor;
				shieldRotate.rotationSpeed = 0.25f;
			}
			
		}
		
		// On a player's color change, toggle all of the relevant sprites.
		
		if(Input.GetButtonDown(changeButton))
		{
			isDefaultColor = !isDefaultColor;
			
			Hat.SetActive(isDefaultColor);		
			
			playerSprite.color = isDefaultColor ? Color.white : blueColor;
			
			playerFeetSprite.color = isDefaultColor ? Color.white : blueColor;
			
			AudioSource.PlayClipAtPoint(isDefaultColor ? CensorToNormal : NormalToCensor, transform.position, AudioConfig.EffectsVolume);
		}
		
		// Interpolate the position of the chain between the black hole and the player by looping through the instanced chain particle systems.

		for(int c = 0; c < chainCount; c++) {
			
			var t = Mathf.InverseLerp(0, chainCount, c);
		
			chainInstances[c].transform.position = Vector3.Lerp(BlackHole.transform.position, transform.position, t);
		}
		
		// Debug logs for input. For future reference, the [.normalized] is REQUIRED for the correct fire vector.
		
		Debug.DrawLine(transform.position, transform.position + fireVector.normalized * MoveSpeed);
		Debug.DrawLine(transform.position, transform.position + fireVector2.normalized * MoveSpeed);
		Debug.DrawLine(transform.position, transform.position + fireVector3.normalized * MoveSpeed);

	}
	
	private void DeathRestart() {
		
		// Respawns on the player's own half, using the same ranges as the powerup spawn.
		var randPos = PlayerID == 0 ? new Vector3(Random.Range(0.23f, 1.225f) * -1, Random.Range(-0.695f, 0.695f),				0) : new Vector3(Random.Range(0.23f, 1.225f), Random.Range(-0.695f, 0.695f), 0);
		
		// Reset back to default variables.
		
		HitPoints = 4;
		rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.transform.position = randPos;
		
		Stock -= 1;
		
		// Two seconds of spawn invincibility, which also keeps TakeDamage from hitting the fresh
		// respawn.
		InvincibleTimer = 2.0f;
		
		MeterValue = 0;
		
		CalculateMeter();
		
		// Downgrade the player's weapon.
		
		CurrentWeapon = 0;
		
		feetDamageTweener.Reset();
		feetDamageTweener.enabled = true;
		feetDamageTweener.Play(true);
		
		damageTweener.Reset();
		damageTweener.enabled = true;
		damageTweener.Play(true);
		
		PrintHUD();
		
	}
	
	private void CalculateMeter() {
		
		// Takes the player's shield charge value and uses InverseLerp to send a value from 0 to 1, which is applied
		// to the scale of the progress bar.
		
		MeterFill.transform.localScale = new Vector3(Mathf.Lerp(0, MeterBack.transform.localScale.x, Mathf.InverseLerp(0, 5.0f, MeterValue)), 33,1);		
	}
	
	// Player's method to decrease the HP ntil they are broken, or zero.
	
	public void TakeDamage(Bullet sender)
	{
	
		// Add to the shield meter if the player is shielding, and give them a freebee once the charge is full.
		
		if(isShielding) {
			
			// Each blocked bullet adds 0.5, so 10 blocks fill the meter and spawn a bonus powerup
			// on the player's side, subject to the cap.
			MeterValue += 0.5f;
			
			if(MeterValue >= 5) {
				
				MeterValue = 0;
				
				if(PlayerID == 0) {
					gameController.SpawnP1Powerup();
				} else {
					gameController.SpawnP2Powerup();
				}
			}
			
			CalculateMeter();
			// A shielded hit never costs health.
			return;
		}
		
		// Don't take damage if the player is already invincible.
		
		if(InvincibleTimer > 0) { return; }
		
		// A one second grace period after every bullet hit.
		InvincibleTimer = 1.0f;
		
		// Selective HP Logic
		
		int valueLoss = Bullet.BulletValues[(int)sender.bulletType];
		
		HitPoints -= valueLoss;
		
		// Death, stock, and respawn logic.
		
		if(HitPoints <= 0)
		{
			
				// Respawn runs before the event, so the listener sees Stock already lowered.
				DeathRestart();
				
				if(PlayerDeath != null) {	
					PlayerDeath(this);
				}
			
		} else {
		
		// Last created feedback logic.
		
			if(invisibleTime < 0) {
			
				feetDamageTweener.Reset();
				feetDamageTweener.enabled = true;
				feetDamageTweener.Play(true);
			
				damageTweener.Reset();
				damageTweener.enabled = true;
				damageTweener.Play(true);
			}
			
			AudioSource.PlayClipAtPoint(PainSounds[Random.Range (0, PainSounds.Length)], transform.position, AudioConfig.EffectsVolume);			
			
			PrintHUD();
			
		}
	}
	
	// Decrease the player's HP depending on the laser's damage, this one is involved with powerups.
	
	public void TakeDamage(Laser laser)
	{
		// Don't take damage if the player is already invincible, and give the player an extra
		// longer period for the lasers.
		
		if(InvincibleTimer > 0) { return; }
		
		// Lasers give 4 seconds of invincibility so a lingering beam cannot hit several times.
		InvincibleTimer = 4.0f;
		
		HitPoints -= 1;
		
		if(HitPoints <= 0)
		{
			// Respawn runs before the event, so the listener sees Stock already lowered.
			DeathRestart();
			
			if(PlayerDeath != null) {
				PlayerDeath(this);	
			}
		} else {
		
			// Last created feedback logic.
		
			if(invisibleTime < 0) {
			
				feetDamageTweener.Reset();
				feetDamageTweener.enabled = true;
				feetDamageTweener.Play(true);
			
				damageTweener.Reset();
				damageTweener.enabled = true;
				damageTweener.Play(true);
			}
			
			PrintHUD();
			
			AudioSource.PlayClipAtPoint(PainSounds[Random.Range (0, PainSounds.Length)], transform.position, AudioConfig.EffectsVolume);
		}
	}
	
	// When blocking with the shield enough times, charge up to break the shield and leave the player in defenseless.
	
	public void ShieldBreak()
	{
		isShielding = false;
		
		// A broken shield also removes invincibility, leaving the player open to hits.
		InvincibleTimer = -1;
		
		feetDamageTweener.Reset();
		feetDamageTweener.enabled = true;
		feetDamageTweener.Play(true);
		
		damageTweener.Reset();
		damageTweener.enabled = true;
		damageTweener.Play(true);
		
		// Blocks the shield for 4 seconds; the meter turns red until shieldRechargeTime drops
		// below zero.
		shieldRechargeTime = shieldRechargeTimeInterval;
		
		shieldSprite.color = shieldDefaultColor;
		shieldRotate.rotationSpeed = 0.25f;
		
		shieldBreakTimer = 0.34f;
		
		AudioSource.PlayClipAtPoint(ShieldBreakSound, transform.position, AudioConfig.EffectsVolume);
	}
	
	// Countdown the invisible powerup.
	
	private void FinishInvisibility() 
	{
		shieldSprite.color = shieldDefaultColor;
		
		shieldSprite.enabled = true;
		
		Hat.SetActive(isDefaultColor);
		
		playerSprite.color = isDefaultColor ? Color.white : blueColor;
		
		playerFeetSprite.color = playerSprite.color;
		
		// Enable the chain to follow the player.
		
		foreach(GameObject g in chainInstances) {
			
			g.particleSystem.enableEmission = true;
		}		
	}
	
	// Trigger the invisible powerup by hiding relevant sprites.
	
	public void StartInvisibility() 
	{
		playerSprite.color = new Color(0,0,0,0);
		playerFeetSprite.color = new Color(0,0,0,0);
		shieldSprite.color = new Color(0,0,0,0);
		shieldSprite.enabled = false;
		
		Hat.SetActive(false);
		
		foreach(GameObject g in chainInstances) {
			
			g.particleSystem.enableEmission = false;
		}
		
		// Lasts 10 seconds; Update calls FinishInvisibility once the timer drops below zero.
		invisibleTime = invisibleTimeInterval;
	}
	
	// Trigger the rapid fire powerup.
	
	public void StartTripleFire() 
	{
		tripleFireTimer = 5.0f;
		// A longer interval than the default 0.23 makes triple fire slower, and it lasts 5
		// seconds.
		fireTimeInterval = 0.37f;
	}
	
	// Update the health bar with its respective value.
	
	public void PrintHUD() 
	{
		#region Progress Bars Method
		// 4 HP gives 1, so with 2 HP the bar is 85.5 of 171 units wide, halfway between red and
		// green.
		var health = Mathf.InverseLerp(0, 4, HitPoints);
		
		Color healthColor = Color.Lerp(Color.red, Color.green, health);
		
		if(PlayerID == 0) {
			
			gameController.p1Health.transform.localScale = new Vector3(Mathf.Lerp(0,171, health), gameController.p1Health.transform.localScale.y, 1);
			gameController.p1Health.color = healthColor;
			
		} else {
			
			gameController.p2Health.transform.localScale = new Vector3(Mathf.Lerp(0,171, health), gameController.p2Health.transform.localScale.y, 1);
			gameController.p2Health.color = healthColor;
		}
		
		#endregion;
	}
	
	// Add the black hole's force and pull with Mathf.InverseLerp();
	
	private void FixedUpdate() {
		
		// Horizontal / Vertical movement.
		
		if(rigidbody.velocity.magnitude < SpeedCap)	
		{
			rigidbody.AddForce(new Vector3(xInput, yInput, 0) * MoveSpeed);
		}
		
		// If no input, maximize the drag to slow the player down. Else, keep it minimal to keep fluid motion.
		
		rigidbody.drag = xInput == 0 && yInput == 0 ? 4 : 1;
		
		// Add the black hole logic to pull the player into the middle of the level.
		
		Vector3 dir =  (BlackHole.transform.position - transform.position);
		
		dir = dir.normalized;
		
		var dist = Vector3.Distance(BlackHole.transform.position, transform.position);	
		
		// Example: at distance 0.845, halfway between 0.3 and 1.39, the pull is 0.025.
		var force = dir * Mathf.InverseLerp(holeClose, holeFar, dist) * BlackHolePull;
		
		if(dist > holeClose) {
			
			// If the ninja is outside of the range, allow for his funky, snappy movement on the way back.
			
			if(dist > holeSnap)
			{
				// If the blackHole snap timer hasn't been empty into this loop, then give it a value.
				
				if(blackHoleSnapTimer < 0) {
					// Past holeSnap a 0.7 second boost is armed; it re-arms only once the timer
					// has dropped below zero.
					blackHoleSnapTimer = 0.7f;
				}
				
				// If the timer is still in process, distort the intensity of the black hole pull.
				
				if(blackHoleSnapTimer > 0) {
					// Five doublings make the force 32 times stronger while the snap timer is
					// active.
					force += force;
					force += force;
					force += force;
					force += force;
					force += force;
				}
			}			
			
			rigidbody.AddForce(force, ForceMode.Impulse);
		}
		
	}
}
