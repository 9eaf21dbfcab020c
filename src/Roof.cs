/*
 * Moves the girl and the dealer across the rooftops by x thresholds. Below 246 each is told to
 * run. Inside each band, a jump with its own parameters is started. At the end the girl idles past
 * -102.5 and the dealer past -96.5. Two seconds after the dealer stops, Prompts.DisplayDecision is
 * called.
 */
using UnityEngine;

public class Roof : MonoBehaviour {

	public Transform girlCharacter;
	public Transform dealer;
	public Transform player;
	public Transform musicObject;
	private AudioSource music;
	
	private ActorController girlController;
	private ActorController dealerController;
	
	private AudioSource girlAudioSource;
	private AudioSource dealerAudioSource;

	private float gameTimer;
	private bool timerSet = false;

	public GameObject gui;

	void Awake()
	{
		// Starts disabled, so Update runs only after another component enables it.
		GetComponent<Roof>().enabled = false;

		girlController = girlCharacter.GetComponent<ActorController>();
		girlAudioSource = girlCharacter.GetComponent<AudioSource>();
		
		dealerController = dealer.GetComponent<ActorController>();
		dealerAudioSource = dealer.GetComponent<AudioSource>();

		music = musicObject.GetComponent<AudioSource>();
	}

	/// <summary>
	/// The checks run in order and each calls Stop before a new action, so the last matching block
	/// wins: at x 178, RunRight from the below-246 test is replaced by the jump in the 174 to 182.2
	/// band.
	/// </summary>
	void Update()
	{
		//below the top of the platform and still to the right
		if(girlCharacter.position.x <= 265.4f)
		{
			// Between 246 and 265.4 the jump is issued again every frame.
			if(girlCharacter.position.x > 246f)
			{
				girlController.Stop();
				girlController.JumpRight(0, .3f, 1.5f);
			}
		}
		
		if(girlCharacter.position.x < 246)
		{
			girlController.Stop(); 
			girlController.RunRight();
		}
		
		//next platform
		if(girlCharacter.position.x <= 182.2f)
		{
			if(girlCharacter.position.x > 174f)
			{
				girlController.Stop();
				girlController.JumpRight(.15f, .3f, 2);
			}
		}
		
		if(girlCharacter.position.x < 174)
		{
			girlController.Stop();
			girlController.RunRight();
		}
		
		//next platform
		if(girlCharacter.position.x <= 111)
		{
			if(girlCharacter.position.x > 105)
			{
				girlController.Stop();
				girlController.JumpRight(.1f, .3f, 1.5f);
			}
		}
		
		if(girlCharacter.position.x < 105)
		{
			girlController.Stop();
			girlController.RunRight();
		}
		
		//next platform
		if(girlCharacter.position.x <= 40.3f)
		{
			if(girlCharacter.position.x > 33.3f)
			{
				girlController.Stop();
				girlController.JumpRight(.05f, .3f, 1.5f);
			}
		}
		
		if(girlCharacter.position.x < 33.3)
		{
			girlController.Stop();
			girlController.RunRight();
		}
		
		//next platform
		if(girlCharacter.position.x <= -32.3)
		{
			if(girlCharacter.position.x > -36.3)
			{
				girlController.Stop();
				girlController.JumpRight(.15f, .3f, 1.5f);
			}
		}
		
		if(girlCharacter.position.x < -36.3)
		{
			girlController.Stop();
			girlController.RunRight();
		}
		
		//top of last platform
		if(girlCharacter.position.x <= -102.5f)
		{
			// Placed after the run checks, so idling overrides the RunRight set for x below -36.3.
			girlController.Stop();
			girlController.IdleLeft();
		}

		//dealer movements
		//below the top of the platform and still to the right
		if(dealer.position.x <= 265.4f)
		{
			if(dealer.position.x > 246f)
			{
				dealerController.Stop();
				dealerController.JumpRight(0, .3f, 1.5f);
			}
		}
		
		if(dealer.position.x < 246)
		{
			dealerController.Stop(); 
			dealerController.RunRight();
		}
		
		//next platform
		if(dealer.position.x <= 182.2f)
		{
			if(dealer.position.x > 174f)
			{
				dealerController.Stop();
				dealerController.JumpRight(.15f, .3f, 2);
			}
		}
		
		if(dealer.position.x < 174)
		{
			dealerController.Stop();
			dealerController.RunRight();
		}
		
		//next platform
		if(dealer.position.x <= 111)
		{
			if(dealer.position.x > 105)
			{
				dealerController.Stop();
				dealerController.JumpRight(.1f, .3f, 1.5f);
			}
		}
		
		if(dealer.position.x < 105)
		{
			dealerController.Stop();
			dealerController.RunRight();
		}
		
		//next platform
		if(dealer.position.x <= 40.3f)
		{
			if(dealer.position.x > 33.3f)
			{
				dealerController.Stop();
				dealerController.JumpRight(.05f, .3f, 1.5f);
			}
		}
		
		if(dealer.position.x < 33.3)
		{
			dealerController.Stop();
			dealerController.RunRight();
		}
		
		//next platform
		if(dealer.position.x <= -32.3)
		{
			if(dealer.position.x > -36.3)
			{
				dealerController.Stop();
				dealerController.JumpRight(.15f, .3f, 1.5f);
			}
		}
		
		if(dealer.position.x < -36.3)
		{
			dealerController.Stop();
			dealerController.RunRight();
		}
		
		//top of last platform
		if(dealer.position.x <= -96.5f)
		{
			dealerController.Stop();
			dealerController.IdleRight();
			// timerSet keeps the 2-second countdown from restarting each frame.
			if(!timerSet)
			{
				gameTimer = Time.time;
				timerSet = true;
			}
		}
		if(timerSet)
		{
			if(Time.time - gameTimer > 2f)
			{
				// DisplayDecision disables the Roof component on the object Prompts holds as roof.
				gui.GetComponent<Prompts>().DisplayDecision();
			}
		}
	}
}
