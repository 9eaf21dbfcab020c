/*
 * Moves the girl and the dealer up a stairwell by position checks in Update, each frame calling
 * Stop and a new move once a coordinate passes a mark. Awake disables the component until Safe
 * enables it. Both characters follow the same zig-zag: at x 394 they walk up, at z 19 they run
 * right, at x 378 they walk down, and in flight 1 at z 22.6 they run left. Reaching y 60.5 sends a
 * character running right. When the dealer reaches it, this component is disabled and Roof is
 * enabled.
 */
using UnityEngine;

public class Stairs : MonoBehaviour {
	//get other gameobjects
	public Transform girlCharacter;
	public Transform dealer;
	public GameObject roof;
	
	//controllers
	ActorController girlController;
	ActorController dealerController;
	
	//sounds
	
	AudioSource girlAudioSource;
	AudioSource dealerAudioSource;
	
	//variables
	int flight;
	
	//functions
	void Awake () {
		transform.GetComponent<Stairs>().enabled = false;
		girlController = girlCharacter.GetComponent<ActorController>();
		girlAudioSource = girlCharacter.GetComponent<AudioSource>();
		dealerController = dealer.GetComponent<ActorController>();
		dealerAudioSource = dealer.GetComponent<AudioSource>();
	}
	void Update () {
		if (flight == 0)
		{
			if (girlCharacter.position.x >= 394f)
			{
				girlController.Stop ();
				girlController.WalkUp ();
			}
			if (girlCharacter.position.z <= 19f)
			{
				girlController.Stop();
				girlController.RunRight ();
				if (girlCharacter.position.x <= 378)
				{
					flight = 1;
					girlController.Stop ();
					girlController.WalkDown ();
				}
			}
			
			
			if (dealer.position.x >= 394f)
			{
				dealerController.Stop ();
				dealerController.WalkUp ();
			}
			if (dealer.position.z <= 19f)
			{
				dealerController.Stop();
				dealerController.RunRight ();
				if (dealer.position.x <= 378)
				{
					dealerController.Stop ();
					dealerController.WalkDown ();
				}
			}
		}
		if (flight == 1)
		{
			// Turns left only while x is below 394, so this does not compete with the walk-up
			// check at 394 that follows.
			if (girlCharacter.position.z >= 22.6)
			{
				if (girlCharacter.position.x < 394)
				{
					girlController.Stop ();
					girlController.RunLeft ();
				}
			}
			if (girlCharacter.position.x >= 394f)
			{
				girlController.Stop ();
				girlController.WalkUp ();
			}
			if (girlCharacter.position.z <= 19f)
			{
				girlController.Stop();
				girlController.RunRight ();
				if (girlCharacter.position.x <= 378)
				{
					flight = 1;
					girlController.Stop ();
					girlController.WalkDown ();
				}
			}
			
			
			
			if (dealer.position.z >= 22.6)
			{
				if (dealer.position.x < 394)
				{
					dealerController.Stop ();
					dealerController.RunLeft ();
				}
			}
			if (dealer.position.x >= 394f)
			{
				
				dealerController.Stop ();
				dealerController.WalkUp ();
			}
			if (dealer.position.z <= 19f)
			{
				dealerController.Stop();
				dealerController.RunRight ();
				
				if (dealer.position.x <= 378)
				{
					flight = 1;
					dealerController.Stop ();
					dealerController.WalkDown ();
				}
			}
		}
		if (girlCharacter.position.y >= 60.5)
		{
			girlController.Stop ();
			girlController.RunRight ();
		}
		
		if (dealer.position.y >= 60.5)
		{
			dealerController.Stop ();
			dealerController.RunRight ();
			// Only the dealer's arrival at y 60.5 ends this component and hands control to Roof.
			transform.GetComponent<Stairs>().enabled = false;
			roof.GetComponent<Roof>().enabled = true;
		}
	}
}
