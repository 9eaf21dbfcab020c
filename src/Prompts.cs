/*
 * Holds on-screen prompt flags that other scripts set through the public methods, and draws them
 * in OnGUI. Update hides a movement prompt 3 seconds after it was shown. It also runs the ending
 * choice: E plays the final animations and a gunshot, and Q skips them. Either way, playEnding
 * later fades in the splash and plays the decision song.
 */
using UnityEngine;

public class Prompts : MonoBehaviour 
{
	private bool displayInteract;
	private bool displayMovement;
	private int movementType;
	private bool displayDecision;
	private bool decisionMade;
	private bool ending;

	private float fadeValue;
	private float gameTimer;

	private bool shotdone;

	public GameObject roof;

	public Transform player;
	
	public Transform girlCharacter;
	public Transform dealer;
	public Transform musicObject;
	private AudioSource music;
	public Transform ambientAudioObject;
	private AudioSource ambientAudio;

	private ActorController girlController;
	private ActorController dealerController;
	
	private AudioSource girlAudioSource;
	private AudioSource dealerAudioSource;

	public AudioClip gunshot;
	public AudioClip decisionSong;

	public Texture2D promptImage;
	public Texture2D basicMovement;
	public Texture2D sprintMovement;
	public Texture2D jumpMovement;
	public Texture2D decision;
	public Texture2D splash;

	private float displayTimer;
	
	void Awake()
	{
		girlController = girlCharacter.GetComponent<ActorController>();
		girlAudioSource = girlCharacter.GetComponent<AudioSource>();
		
		dealerController = dealer.GetComponent<ActorController>();
		dealerAudioSource = dealer.GetComponent<AudioSource>();

		music = musicObject.GetComponent<AudioSource>();
		ambientAudio = ambientAudioObject.GetComponent<AudioSource>();
	}

	void Update()
	{
		//stop display timer for movement
		if(Time.time - displayTimer > 3f)
		{
			// displayTimer is set by DisplayMovement; once reset to 0 the test stays true, so a
			// prompt lasts only until the next 3-second check.
			displayMovement = false;
			movementType = 0;
			displayTimer = 0f;
		}

		//make the decision for ending
		if(displayDecision)
		{
			// The player's controller is disabled every frame while the choice is on screen.
			player.GetComponent<CharacterController>().enabled = false;
			if(Input.GetKey(KeyCode.E) && !decisionMade)
			{
				displayDecision = false;
				girlController.playFinalGirl();
				dealerController.playFinalDealer();
				decisionMade = true;
				gameTimer = Time.time;
				// shotdone keeps the gunshot to a single play.
				if(!shotdone)
				{
					ambientAudio.clip = gunshot;
					ambientAudio.volume = 2f;
					ambientAudio.loop = false;
					ambientAudio.Play();
					shotdone = true;
				}
			}
			if(Input.GetKey(KeyCode.Q) && !decisionMade)
			{
				displayDecision = false;
				decisionMade = true;
				// The extra 2 seconds delay the ending: with the 3-second test below, Q waits 5
				// seconds and E waits 3.
				gameTimer = Time.time + 2f;
			}
		}
		// playEnding sets ending, so the ending starts only once.
		if(decisionMade && !ending)
		{
			if(Time.time - gameTimer > 3f)
			{
				playEnding();
			}
		}
	}

	void OnGUI()
	{
		//display the interact prompt
		if(displayInteract)
		{
			GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 - 175, 32, 32), promptImage);
		}

		//display the movement prompt
		if(displayMovement)
		{
			// Types 1 to 3 pick an image; any other value draws nothing.
			if(movementType == 1)
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 - 175, 32, 32), basicMovement);

			if(movementType == 2)
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 - 175, 32, 32), sprintMovement);

			if(movementType == 3)
				GUI.Label(new Rect(Screen.width/2 - 50, Screen.height/2 - 175, 32, 32), jumpMovement);
		}

		//display the decision prompt
		if(displayDecision)
		{
			GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 300, 512, 512), decision);
		}

		//ending text
		if(ending)
		{
			// The splash fades in by deltaTime/7 per repaint, once a frame, roughly seven seconds.
			if(Event.current.type == EventType.Repaint)
				fadeValue += Mathf.Clamp01(Time.deltaTime/7);
			// fadeValue starts at 0, so the splash begins invisible.
			GUI.color = new Color(1, 1, 1, fadeValue);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splash);
		}
	}

	public void DisplayPrompt()
	{
		displayInteract = true;
	}

	public void RemovePrompt()
	{
		displayInteract = false;
	}

	public void DisplayMovement(int type)
	{
		displayMovement = true;
		movementType = type;
		displayTimer = Time.time;
	}

	public void RemoveMovement()
	{
		displayMovement = false;
		movementType = 0;
	}

	/// <summary>
	/// Stops both actors and disables the Roof component on the assigned roof object, so it stops
	/// driving them.
	/// </summary>
	public void DisplayDecision()
	{
		roof.GetComponent<Roof>().enabled = false;
		dealerController.Stop(); 
		girlController.Stop();
		displayDecision = true;
	}

	public void playEnding()
	{
		ending = true;
		music.clip = decisionSong;
		music.Play();
	}
}
