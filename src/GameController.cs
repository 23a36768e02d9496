using UnityEngine;

public class GameController : MonoBehaviour {
	#region Public Members
	
	public Player player1;
	public Player player2;
	
	public GameObject BulletTemplate;
	
	public GameObject[] PowerupTemplates;
	
	// The 'main' NGUI panel that all GameObjects have as a parent.
	
	public UIPanel MainPanel;
	
	// The screen that covers the GUI after a match has finished.
	
	public GameObject MatchFinishScreen;
	public GameObject P1VictoryScreen;
	public GameObject P2VictoryScreen;
	
	public GameState CurrentState;
	
	// Stocks to be hidden after one of the players dies.
	
	public GameObject p1Stock1;
	public GameObject p1Stock2;
	public GameObject p2Stock1;
	public GameObject p2Stock2;
	
	// Bars / Meters that represent the player's health.
	
	public UISprite p1Health;
	public UISprite p2Health;
	
	#endregion
	
	#region Private Members
	
	// The maximum amount of powerups that can be spawned per player.
	
	public int MaxPowerups = 3;
	
	/// Counter for how many powerups have been spawned for each player.
	
	private int p1Powerups = 0;
	private int p2Powerups = 0;
	
	// How much time can pass until a new powerup is spawned.
	
	private float spawnTimer = 18.0f;
	private float p1SubTimer = 1.0f;
	private float p2SubTimer = 1.0f;
	
	#endregion
	
	// Use this for initialization
	
	private void Start () {
		player1.PlayerDeath += PlayerDeath_Fired;
		player2.PlayerDeath += PlayerDeath_Fired;
		
	}
	
	// Update is called once per frame
	
	private void Update () {
		
		// Countdown the spawn timer to create a new powerup.
		// Randomize the time so that spawns aren't repetitive and predictable.
		
		if(spawnTimer >= 0)
		{
			spawnTimer -= Time.deltaTime;
		
			if(spawnTimer <= 0)
			{
				// Whole seconds from 18 to 25; the int overload of Random.Range excludes the upper
				// bound, so 26 never comes up.
				spawnTimer = Random.Range(18,26);			
				// Each side spawns after its own delay of 0.45 to 1.65 seconds, so the two pickups
				// rarely appear in the same frame.
				Invoke("SpawnP1Powerup", Random.Range(0.45f, 1.65f));
				Invoke("SpawnP2Powerup", Random.Range(0.45f, 1.65f));
			}				
		}
		
		// If a match has finished, listen for what the players would like to do next.
		// Either select another character (back to character selection) or retry the match.
		
		if(CurrentState == GameState.Finished) 
		{
			if(Input.GetButtonUp ("AButtonP1") || Input.GetButtonUp("AButtonP2")) {
				// Reloading the current scene resets every counter, stock and timer for a rematch.
				Application.LoadLevel (Application.loadedLevel);
			} else if(Input.GetButtonUp ("p1Change") || Input.GetButtonUp("p2Change")) {
				// Scene index 2 is loaded for a new character selection.
				Application.LoadLevel (2);
			}			
		}
		
	}
	
	public void SpawnP1Powerup() {
		
		// Per-side cap; the counter only goes down again through RegisterPowerupConsumption.
		if(p1Powerups >= MaxPowerups) { return; }
		
		// Get a random X,Y position given the left side as the spawn location.
		
		var randPos = new Vector3(Random.Range (0.23f, 1.225f) * -1, Random.Range(-0.695f, 0.695f), 0);
		
		// First create a random powerup, then set its parent object, scale, and update the counter. 
		
		GameObject spawnedPowerup = (GameObject)Instantiate(PowerupTemplates[Random.Range (0, PowerupTemplates.Length)], randPos, Quaternion.identity);
		
		// Parenting to the NGUI panel makes the object inherit the panel's scale, so localScale is
		// reset to 1 right after.
		spawnedPowerup.transform.parent = MainPanel.gameObject.transform;
		spawnedPowerup.transform.localScale = new Vector3(1, 1, 1);
		p1Powerups++;		
	}
	
	public void SpawnP2Powerup() {
		
		if(p2Powerups >= MaxPowerups) { return; }
		
		// Get a random X,Y position, given the right side as the spawn location.
		
		var randPos = new Vector3(Random.Range(0.23f, 1.225f), Random.Range(-0.695f, 0.695f), 0);
		
		// First instantiate the powerup, then set its parent, scale, and update the counter.
		
		GameObject spawnedPowerup =	(GameObject)Instantiate(PowerupTemplates[Random.Range(0, PowerupTemplates.Length)], randPos, Quaternion.identity);
		
		spawnedPowerup.transform.parent = MainPanel.gameObject.transform;
		spawnedPowerup.transform.localScale = new Vector3(1, 1, 1);
		p2Powerups++;		
	}
	
	// Update the counter after a powerup is destroyed, which gives way to allow a new spawn.
	
	public void RegisterPowerupConsumption(int playerID) {
		
		// Any ID other than 0 counts against player 2.
		if(playerID == 0) {
		
			p1Powerups--;
		
		} else {
		
			p2Powerups--;
		
		}
		
	}
	
	// Event for when a player dies. It's raised by the Player class, so any laser or bullet
	// takedown will trigger this function.
	
	void PlayerDeath_Fired(Player player)
	{
			// The player's stock decreases, which will hide one of the stock icons.
		
			if(player.PlayerID == 0) {
		
				// Stock is read after DeathRestart has already lowered it by one; starting from 3,
				// the deaths leave 2, 1, 0, -1 in turn.
				if(player.Stock == 1) {
					p1Stock2.SetActive(false);
				}
				
				if(player.Stock == 0) {
					p1Stock1.SetActive(false);
				}			
			
				// The player has ran out of stock (it's at -1 because the dying logic that decrements it by
				// one has already triggered once already).
			
				if(player.Stock <= -1)
				{
							// Modify the initial black overlay to show the winner.
							// Mark the match as finished, which enables the input logic on this update loop.
							
							MatchFinishScreen.SetActive(true);
							P2VictoryScreen.SetActive(true);
							CurrentState = GameState.Finished;
							// Hiding the main panel leaves only the finish screen and victory art
							// visible.
							MainPanel.alpha = 0.0f;
				}
			
		} else {
		
				// Hide the stocks from the player heads-up display.
					
				if(player.Stock == 1) {
					p2Stock2.SetActive(false);
				}
				
				if(player.Stock == 0) {
					p2Stock1.SetActive(false);
				}			
			
				// The player has ran out of stock (it's at -1 because the dying logic that decrements it by
				// one has already triggered once already).
			
				if(player.Stock <= -1)
				{
							// Modify the initial black overlay to show the winner.
							// Mark the match as finished, which enables the input logic on this update loop.
							
							MatchFinishScreen.SetActive(true);
							P1VictoryScreen.SetActive(true);
							CurrentState = GameState.Finished;
							MainPanel.alpha = 0.0f;
				}
				
		}			
				
	}
	
}
