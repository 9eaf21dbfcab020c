using UnityEngine;

/// <summary>
/// Runs the opening sequence in phases: 0 ringing, 1 the call, 2 knocking at the door, 3 the girl
/// speaks, 4 she walks to the elevator, 5 she waits there.
/// </summary>
public class Phone : MonoBehaviour 
{
	public Transform player;
	public Transform girlCharacter;
	public Transform elevatorButton;
	public Transform elevator;
	public Transform ambientSounds;

	public GameObject door;

	private int scriptPhase = 0;

	private ActorController actorController;

	private AudioSource actorAudioSource;
	private AudioSource ambientAudioSource;

	private float gameTimer;
	private float knockTimer;

	public GameObject trashmanager;

	public GameObject gui;

	public AudioClip slob;
	public AudioClip clean;
	public AudioClip doorOpen;
	public AudioClip comeOn;
	public AudioClip pickup;
	public AudioClip phoneconversation;
	public AudioClip hangup;
	public AudioClip rainLight;

	private bool doorOpening;
	private float doorOpened;

	public GameObject girlSprite;

	// Use this for initialization
	void Awake () 
	{
		actorController = girlCharacter.GetComponent<ActorController>();
		actorAudioSource = girlCharacter.GetComponent<AudioSource>();
		ambientAudioSource = ambientSounds.GetComponent<AudioSource>();
		ambientAudioSource.Play();
		
		// The elevator button stays unusable until phase 4 re-enables this collider.
		elevatorButton.collider.enabled = false;

		audio.loop = true;
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//open the door if you answer
		if(doorOpening)
		{
			OpenDoor();
		}
		//stop the player and play the dialogue
		if(scriptPhase == 1)
		{
			//turn ctrlr off
			player.GetComponent<CharacterController>().enabled = false;
			player.GetComponentInChildren<AnimationController>().currentAnimation = "Idle";
			//start the call at this time
			if(Time.time - gameTimer > .5 &&
			   Time.time - gameTimer < 1f &&
			   audio.clip != phoneconversation)
			{
				// The conversation replaces the pickup clip once, 0.5 seconds after answering.
				audio.volume = 2.5f;
				audio.clip = phoneconversation;
				audio.Play();
			}//end if
			
			//hang up the call and open the door
			if(Time.time - gameTimer > 14f)
			{
				// The call runs 14 seconds from pickup before player control returns.
				scriptPhase = 2;

				//turn ctrl back on
				player.GetComponent<CharacterController>().enabled = true;
				gameTimer = Time.time;

				//play hangup audio
				audio.clip = hangup;
				audio.Play();
			}//end timer
		}
		else if(scriptPhase == 2 && 
		        Time.time - gameTimer > 5f)
		{
			// The girl appears and walks left 5 seconds after the hangup sound.
			girlSprite.renderer.enabled = true;

			actorController.WalkLeft();
			if(girlCharacter.transform.position.x >= 13)
			{
				actorController.Stop();
				actorController.IdleLeft();
				// The knock repeats every 5 seconds while she waits. knockTimer starts at 0, so
				// the first knock plays at once.
				if(Time.time - knockTimer > 5f)
				{
					door.GetComponents<AudioSource>()[0].Play();
					knockTimer = Time.time;
				}
			}
		
			// E at the door works only with x 19 or less and z 21 or more. Elsewhere the prompt is
			// removed.
			if(player.transform.position.x <= 19)
			{
				if(player.transform.position.z >= 21)
				{
					// GetKey is held rather than pressed, but the switch to phase 3 below makes
					// this block run once.
					if(Input.GetKey(KeyCode.E))
					{
						//open the door
						doorOpening = true;
						gui.GetComponent<Prompts>().RemovePrompt();
						//play sounds
						door.GetComponents<AudioSource>()[1].Play();
						audio.Play();
						//play the conversation here
						/*see if the garbage has been taken out*/
						if(trashmanager.GetComponent<TrashCan>().collected >= 2)
						{
							// Two or more collected items choose the clean line. Fewer choose the
							// slob line.
							actorAudioSource.clip = clean;
						}
						else
						{
							actorAudioSource.clip = slob;
						}
						actorAudioSource.volume = 2.5f;
						actorAudioSource.Play();
						scriptPhase = 3;
						gameTimer = Time.time;
						ambientAudioSource.volume = .07f;
					}
					else
					{
						//display 'E'
						gui.GetComponent<Prompts>().DisplayPrompt();
					}
				}
				else
				{
					gui.GetComponent<Prompts>().RemovePrompt();
				}
			}
			else
			{
				gui.GetComponent<Prompts>().RemovePrompt();
			}
		}//end script phase 2
		else if(scriptPhase == 3	&&
		        Time.time - gameTimer > 2f)
		{
			actorController.Stop();
			actorController.WalkRight();
			scriptPhase = 4;
		}//end phase 3
		else if(scriptPhase == 4)
		{
			// The elevator button only becomes usable once the girl reaches x -27 or less.
			if(girlCharacter.transform.position.x <= -27)
			{
				actorController.Stop();
				actorController.IdleLeft();
				elevatorButton.collider.enabled = true;
				actorAudioSource.clip = comeOn;
				actorAudioSource.Play();
				// said once, not restarted every frame
				scriptPhase = 5;
			}
		}//end phase 4
	} //end update



	void OnTriggerStay()
	{
		//if phone is ringing and player presses 'E',
		//answer and stop player
		if(scriptPhase == 0)
		{
			// Answering is possible only in phase 0. In any later phase the prompt is removed.
			if(Input.GetKey(KeyCode.E))
			{
				//set timer for conversation - .5f
				gameTimer = Time.time;
				scriptPhase = 1;
				audio.loop = false;

				audio.clip = pickup;
				audio.volume = 2;
				audio.Play();
			}
			else
			{
				gui.GetComponent<Prompts>().DisplayPrompt();
			}
		}
		else
		{
			gui.GetComponent<Prompts>().RemovePrompt();
		}
	} //end OnTriggerStay()



	void OnTriggerExit()
	{
		gui.GetComponent<Prompts>().RemovePrompt();
	}


	//rotate the door open until fully opened
	void OpenDoor()
	{
		// The door turns 50 degrees per second until 90 are counted, about 1.8 seconds. The last
		// step can pass 90 by one frame's turn.
		if(doorOpened < 90)
		{
			door.transform.Rotate(new Vector3(0, -Time.deltaTime * 50, 0));
			doorOpened += Time.deltaTime * 50;
		}
		else 
		{
			doorOpening = false;
		}
	}
}
