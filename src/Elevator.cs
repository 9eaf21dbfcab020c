/*
 * Runs the elevator ride down the shaft. Entering the trigger parents the player and girl to the
 * car and records the lower doors' rest positions. Update then starts one iTween move, slides the
 * lower doors shut below y -33, and sets AfterElevator's scriptPhase to 1. Leaving the trigger
 * switches the audio to rain, and 2 seconds later Update slides the doors back.
 */
using UnityEngine;
using System.Collections;

public class Elevator : MonoBehaviour {

	private bool elevatorMove;
	private bool openDoor;
	private bool closeBottomDoor;
	private bool bottomDoorsClosed;
	private bool moving;
	public GameObject elevator;
	public GameObject player;
	public GameObject girlCharacter;
	public GameObject[] elevatorDoors;
	public GameObject frontWall;
	public GameObject shaftfrontWall;
	public GameObject apartmentMaskLeft;
	public GameObject apartmentMaskRight;
	public GameObject afterElevator;
	public GameObject ambientSounds;
	private float waitTime;
	private float lowerLeftX;
	private float lowerRightX;
	private float yVel = -1.5f;
	/// <summary>
	/// Argument table for iTween.MoveTo, filled once in Awake; the move starts only once.
	/// </summary>
	private Hashtable elevatorHT = new Hashtable();
	private float closeLerp = 1f;

	public AudioClip elevatorChatter;
	private AudioSource actorAudioSource;

	public AudioClip rainLight1;
	private AudioSource ambientAudioSource;

		// Use this for initialization
	void Awake () 
	{
		elevatorHT.Add("position", new Vector3(-26.138f, -34.1f, 14.28002f));
		// The descent lasts 17 seconds, with sine easing at both ends.
		elevatorHT.Add("time", 17);
		elevatorHT.Add("easetype", "easeInOutSine");

		actorAudioSource = girlCharacter.GetComponent<AudioSource>();
		ambientAudioSource = ambientSounds.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//move elevator down into shaft
		if (elevatorMove && !moving)
		{
			iTween.MoveTo(elevator, elevatorHT);

			shaftfrontWall.renderer.material.color = new Color(0, 0, 0, 0);

			// Latch so the tween and sounds start once, although elevatorMove stays true while
			// inside the trigger.
			moving = true;
			actorAudioSource.clip = elevatorChatter;
			actorAudioSource.Play ();
			elevator.audio.Play ();
			elevator.audio.loop = true;
		} //end move elevator down into shaft


		//after the elevator reaches a certain point
		//close the lower doors behind you
		if(elevator.transform.position.y < -33 && !closeBottomDoor)
		{
			if(elevatorDoors[2].transform.position.x < lowerLeftX + 2.25)
			{
				// Door 2 moves +x and door 3 −x at 1 unit a second, so the 2.25-unit travel takes
				// about 2.25 seconds.
				elevatorDoors[2].transform.position += new Vector3(1f*Time.deltaTime, 0, 0);
				elevatorDoors[3].transform.position += new Vector3(-1f*Time.deltaTime, 0, 0);
			}
			shaftfrontWall.renderer.material.color = new Color(0, 0, 0, 1);
		} //end close lower doors behind you


		//keep doors closed
		if(elevatorDoors[2].transform.position.x >= lowerLeftX + 2.25)
		{
			girlCharacter.transform.parent = null;
			afterElevator.GetComponent<AfterElevator>().scriptPhase = 1;
		}


		//open the doors back up
		if(closeBottomDoor && !bottomDoorsClosed && Time.time - waitTime > 2f)
		{
			if(elevatorDoors[2].transform.position.x > lowerLeftX)
			{
				elevatorDoors[2].transform.position -= new Vector3(1f*Time.deltaTime, 0, 0);
				elevatorDoors[3].transform.position -= new Vector3(-1f*Time.deltaTime, 0, 0);
			}
			// The 0.05 tolerance catches the last step; snapping to the recorded x removes
			// overshoot, and bottomDoorsClosed ends the block.
			if(elevatorDoors[2].transform.position.x < lowerLeftX + .05)
			{
				elevatorDoors[2].transform.position = new Vector3(lowerLeftX, 
				                                                  elevatorDoors[2].transform.position.y, 
				                                                  elevatorDoors[2].transform.position.z);
				elevatorDoors[3].transform.position = new Vector3(lowerRightX, 
				                                                  elevatorDoors[3].transform.position.y, 
				                                                  elevatorDoors[3].transform.position.z);
				bottomDoorsClosed = true;
			}
		} //end open doors back up


	} //end update()



	void OnTriggerEnter(Collider other)
	{
		elevatorMove = true;
		player.transform.parent = elevator.transform;
		girlCharacter.transform.parent = elevator.transform;
		waitTime = Time.time;
		// These x values are the rest positions the reopening step returns to.
		lowerLeftX = elevatorDoors[2].transform.position.x;
		lowerRightX = elevatorDoors[3].transform.position.x;
	}

	void OnTriggerExit(Collider other)
	{	
		elevatorMove = false;
		closeBottomDoor = true;
		// Starts the 2-second delay before the lower doors reopen.
		waitTime = Time.time;

		player.transform.parent = null;
		apartmentMaskLeft.renderer.enabled = false;
		apartmentMaskRight.renderer.enabled = false;
		frontWall.renderer.material.color = new Color(1, 1, 1, .6f);

		elevator.audio.loop = false;
		elevator.audio.Stop();

		ambientAudioSource.clip = rainLight1;
		ambientAudioSource.volume = .07f;
		ambientAudioSource.Play ();
		ambientAudioSource.loop = true;
	}
}
