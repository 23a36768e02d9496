using UnityEngine;

public class Powerup : MonoBehaviour {
    

	// The type of powerup that the player can consume.
	
	public PowerupTypeName PowerupType;
	
	// The UI label on the powerup, to be animated after the player consumes it.
	
	public UISprite LaserSprite;
	private UILabel label;
	
	// Instantiatable logic for the laser powerup.
	
	public GameObject LaserColliderPrefab;
	
	private GameObject laserCollider;
	
	private bool laserHasActivated = false;
	
	private GameController gameController;
	
	// Text feedback for the laser powerup to show its duration.
	
	private float laserTimer = -1;
	private int letterCountDown = 6;
	private char newChar = 'F';
	
	public AudioClip LaserSound;

	// Use this for initialization
	
	private void Start () {

		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	
	private void Update () {
		
		// After the laser is used, update the overhanging text logic.
		
		if(laserHasActivated)
		{
			laserTimer -= Time.deltaTime;
			
			if(laserTimer <= 0)
			{
				// Adds one character every 0.009 seconds to the laser text.
				label.text += newChar.ToString();
				
				letterCountDown--;
				
				if(letterCountDown == 0)
				{
					// The first letter repeats 6 times and the following ones 4 times; the last
					// symbol then repeats until the powerup is destroyed.
					letterCountDown = 4;
					
					if(newChar == 'F'){ newChar = 'U'; }
					else if(newChar == 'U') { newChar = 'C'; }
					else if(newChar == 'C') { newChar = 'K'; }
					else { newChar = '!'; }
				}
				
				laserTimer = 0.009f;
			}	
		}
		
	}
	
	// Collision logic to determine which powerup to enable.
	
	private void OnTriggerEnter(Collider other) 
	{
		
		if(other.gameObject.tag == "Player")
		{
			var currentPlayer = other.GetComponent<Player>();
			
			switch(PowerupType)
			{
				case PowerupTypeName.FireTriple:
							currentPlayer.StartTripleFire ();
							Destroy(gameObject);
							break;
				case PowerupTypeName.Laser:
					label = GetComponentInChildren<UILabel>();
					
					// Stop the collider, and major animations.
					
					collider.enabled = false;
					
					// Stop the animaitons for the rest of the powerups.
					
					var anchor = LaserSprite.GetComponent<UIAnchor>();
				
					var ts = GetComponent<TweenScale>();
					ts.enabled = false;
					
					// Depending on the player, change the anchors and pivots.
					
					LaserSprite.pivot = currentPlayer.PlayerID == 0 ? UIWidget.Pivot.Left : UIWidget.Pivot.Right;
			
					var tt = LaserSprite.GetComponent<TweenScale>();
					
					anchor.side = currentPlayer.PlayerID == 0 ? UIAnchor.Side.Left : UIAnchor.Side.Right;
			
					tt.to = new Vector3(1140, 32, 0);
					tt.enabled = true;
					
					// Set the position of the laser collider accordingly with the player.
					
					var colliderPos = currentPlayer.PlayerID == 0 ?
						new Vector3(-0.6832952f, transform.position.y, 0) :
						new Vector3(0.6832952f, transform.position.y, 0);
					
					laserCollider = (GameObject)Instantiate(LaserColliderPrefab, colliderPos, new Quaternion());
					
					laserCollider.transform.parent = gameController.MainPanel.gameObject.transform;
					
					// The collider is placed in panel units at plus or minus 311, overriding the
					// world position given at creation.
					laserCollider.transform.localPosition = currentPlayer.PlayerID == 0 ? 
										new Vector3(311, transform.localPosition.y, 0) :
										new Vector3(-311, transform.localPosition.y, 0);
					
					laserCollider.transform.localScale = new Vector3(545.3f, 32,1);
					
					label.text = "F-";
					
					label.pivot = currentPlayer.PlayerID == 0 ? UIWidget.Pivot.Left : UIWidget.Pivot.Right;
					
					laserTimer = 0.075f;
					
					var offsetTween = label.GetComponent<TweenOffset>();
					
					offsetTween.enabled = true;

					laserHasActivated = true;
					
					AudioSource.PlayClipAtPoint(LaserSound, transform.position, AudioConfig.EffectsVolume);
					
					Invoke("LaserDestroy", 5);
					
					break;
				case PowerupTypeName.Invisibility:
					currentPlayer.StartInvisibility ();
					Destroy(gameObject);
					break;
				case PowerupTypeName.Upgrade:
					// Upgrades stop at the last entry of the damage table; the pickup is used up
					// either way.
					if(currentPlayer.CurrentWeapon < Bullet.BulletValues.Length - 1)
					{
						currentPlayer.CurrentWeapon += 1;
						currentPlayer.downgradeTime = 20.0f;
						currentPlayer.PrintHUD ();
					}
			
					Destroy (gameObject);
					break;
				default:
				
					Destroy(gameObject);
					break;
			}
			
			// Runs for every type, including the laser that is destroyed later, so the spawn slot
			// frees up straight away.
			gameController.RegisterPowerupConsumption(currentPlayer.PlayerID);
		}
	}
	
	// Destroy the powerup and laser collider.
	
	private void LaserDestroy() 
	{
		Destroy(laserCollider);
		
		Destroy(gameObject);
	}
}
