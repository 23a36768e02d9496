using UnityEngine;

public class Laser : MonoBehaviour {
	
	// Decrease the player's HP depending on the laser's damage, and determine death.
	
	void OnTriggerEnter(Collider other) 
	{
		
		if(other.tag == "Player")
		{		
			var player = other.gameObject.GetComponent<Player> ();
		
			// Goes through the Laser overload, which grants 4 seconds of invincibility and ignores
			// the shield.
			player.TakeDamage (this);
		}
		
	}
	
	
}
