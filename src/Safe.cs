/*
 * Runs a scripted scene at the safe as a state machine on scriptPhase, advanced by E presses in
 * OnTriggerStay and by timers and positions in Update. The first press plays a sound and turns the
 * trigger off for three seconds. The second press opens the hallway doors and starts the dealer
 * walking. Update then walks the dealer to the safe and plays the girl's lines on timers measured
 * from the shared gameTimer. It then sends the girl and later the dealer away, and finally
 * disables this component and enables Stairs.
 */
using UnityEngine;

public class Safe : MonoBehaviour {
	//get other gameobjects
	public Transform player;
	public Transform girlCharacter;
	public Transform dealer;
	public GameObject gui;
	public GameObject stairs;
	public Transform hallwayDoor1;
	public Transform hallwayDoor2;
	public Transform musicObject;
	
//	controllers
	ActorController girlController;
	ActorController dealerController;

	//sounds
	
	AudioSource girlAudioSource;
	AudioSource dealerAudioSource;
	AudioSource music;
	
	public AudioClip sydwhatareyoudoinghere1;
	public AudioClip theresasafe1;
	public AudioClip lookout1;
	public AudioClip getoutofhere5;
	public AudioClip syd1;
	public AudioClip syd2;
	public AudioClip song3;
	
//	variables
	int scriptPhase;
	float gameTimer;
	int girlTalks = 1;
	
//	functions
	
//	initial set-ups for variables
	void Awake () {
//		set up controllers
		girlController = girlCharacter.GetComponent<ActorController>();
		girlAudioSource = girlCharacter.GetComponent<AudioSource>();
		dealerController = dealer.GetComponent<ActorController>();
		dealerAudioSource = dealer.GetComponent<AudioSource>();
		music = musicObject.GetComponent<AudioSource>();
//		set the start of the script
		scriptPhase = 0;
		
	}
//	script of events
	void Update () {
		// Three seconds after the first press the trigger comes back on, so OnTriggerStay can take
		// the second press.
		if (scriptPhase == 1 && Time.time - gameTimer > 3)
		{
			scriptPhase = 2;
			collider.enabled = true;
		}
		if (scriptPhase == 3)
		{
			//move the dealer to stand even with the safe door
			if(dealer.position.x > 278)
			{
				dealerController.Stop();
				dealerController.WalkRight();
			}
			else if (dealer.position.x <= 278)
			{
				dealerController.Stop();
				dealerController.WalkUp();
			}
			if(dealer.position.z <=18.5f)
			{
				dealerController.Stop();
				dealerController.IdleRight();
				gameTimer = Time.time;
				scriptPhase = 4;
				girlAudioSource.clip = sydwhatareyoudoinghere1;
				girlAudioSource.Play ();
			}
			
			
		}
		if (scriptPhase == 4 && Time.time - gameTimer > 3)
		{
			//girl makes fake noise to mask real noise
			girlAudioSource.clip = syd1;
			girlAudioSource.volume *= 2;
			girlAudioSource.Play ();
			gameTimer = Time.time;
			scriptPhase = 5;
		}
		if (scriptPhase == 5 && Time.time - gameTimer > 2)
		{
			girlAudioSource.clip = syd2;
			girlAudioSource.Play ();
			gameTimer = Time.time;
			scriptPhase = 6;
		}
		if (scriptPhase == 6 && Time.time - gameTimer > 1)
		{
			//girl keeps making fake noise while luring him away
			girlController.Stop();
			girlController.WalkDown ();
			if (girlTalks == 1)
			{
				//"get out of here"
				girlAudioSource.clip = getoutofhere5;
				girlAudioSource.volume /=2;
				girlAudioSource.Play ();
				girlTalks = 2;
				scriptPhase = 7;
				music.clip = song3;
				music.Play ();
			}
		}
		if (scriptPhase == 7)
		{
			if (girlCharacter.position.z >= 22.2f)
			{
				//run to the stairs
				girlController.Stop();
				girlController.RunLeft();
				scriptPhase = 8;
			}
		}
		// gameTimer was last set when phase 6 began, so this three-second wait counts from then,
		// not from when the girl starts running.
		if (scriptPhase == 8 && Time.time - gameTimer > 3)
		{
			dealerController.Stop();
			dealerController.WalkDown();
			if (dealer.position.z >= 22.2f)
			{
				dealerController.Stop();
				dealerController.RunLeft();
				// Disabling this stops its Update; Stairs disabled itself in Awake and takes over
				// from here.
				transform.GetComponent<Safe>().enabled = false;
				stairs.GetComponent<Stairs>().enabled = true;
			}
		}
	}
	void OnTriggerStay ()
	{
//		if you press the button
		if (Input.GetKey (KeyCode.E))
		{
			if (scriptPhase == 0)
			{
				scriptPhase = 1;
				// With the trigger off, OnTriggerStay stops firing until Update turns the trigger
				// back on in phase 2.
				collider.enabled = false;
				gameTimer = Time.time;
				audio.Play ();
			}
			if (scriptPhase == 2)
			{
				scriptPhase = 3;
				hallwayDoor1.Rotate(new Vector3 (0, 90, 0));
				hallwayDoor2.Rotate(new Vector3 (0, 90, 0));
				gui.GetComponent<Prompts>().RemovePrompt();
				audio.Play ();
				girlAudioSource.clip = lookout1;
				girlAudioSource.Play ();
			}
		}
		
		gui.GetComponent<Prompts>().DisplayPrompt();
	}
	void OnTriggerExit ()
	{
		gui.GetComponent<Prompts>().RemovePrompt();
	}
}
