using UnityEngine;

/// <summary>
/// Pressing E opens the upper doors. The girl then walks in, and the doors close once she and the
/// player are both inside the car.
/// </summary>
public class ElevatorButton : MonoBehaviour {

	private bool openDoor;
	private bool doorsOpen;
	public GameObject[] elevatorDoors;

	public GameObject elevator;
	public GameObject player;
	public GameObject girlCharacter;
	public GameObject afterElevator;

	public GameObject phone;

	public GameObject gui;

	private float leftDoorX;
	private float rightDoorX;

	// Use this for initialization
	void Awake () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		//move doors open
		if(openDoor)
		{
			// The doors open 2.25 units at 1 unit per second. Then doorsOpen takes over and
			// openDoor is cleared.
			if(elevatorDoors[0].transform.position.x < leftDoorX + 2.25)
			{
				elevatorDoors[0].transform.position += new Vector3(1f*Time.deltaTime, 0, 0);
				elevatorDoors[1].transform.position += new Vector3(-1f*Time.deltaTime, 0, 0);
			}
			else 
			{
				openDoor = false;
				doorsOpen = true;
			}
		}


		if(doorsOpen)
		{
			//make the character walk to the door
			if(afterElevator.GetComponent<AfterElevator>().scriptPhase == 0)
			{
				girlCharacter.GetComponent<ActorController>().Stop();
				girlCharacter.GetComponent<ActorController>().WalkUp();
			}
			
			// The girl stops at z 15 or less. The doors close only once the player is also at z 16
			// or less, inside the car.
			if(girlCharacter.transform.position.z <= 15 && afterElevator.GetComponent<AfterElevator>().scriptPhase == 0)
			{
				girlCharacter.GetComponent<ActorController>().Stop();
				girlCharacter.GetComponent<ActorController>().IdleLeft();

				//if player is out of the elevator
				if(player.transform.position.z <= 16)
				{
					//move doors closed
					if(elevatorDoors[0].transform.position.x > leftDoorX)
					{
						elevatorDoors[0].transform.position -= new Vector3(1f*Time.deltaTime, 0, 0);
						elevatorDoors[1].transform.position -= new Vector3(-1f*Time.deltaTime, 0, 0);
					}
					
					if(elevatorDoors[0].transform.position.x <= leftDoorX)
					{
						elevatorDoors[0].transform.position = new Vector3(leftDoorX, elevatorDoors[0].transform.position.y, elevatorDoors[0].transform.position.z);
						elevatorDoors[1].transform.position = new Vector3(rightDoorX, elevatorDoors[1].transform.position.y, elevatorDoors[1].transform.position.z);
						// This re-enables the collider that was switched off on the button press.
						// Disabling this script then stops Update entirely.
						elevator.collider.enabled = true;
						GetComponent<ElevatorButton>().enabled = false;
						
						
						// The two 0.01 nudges cancel out, leaving the player where they were.
						player.transform.position = new Vector3(player.transform.position.x,
						                                        player.transform.position.y,
						                                        player.transform.position.z + .01f);
						
						player.transform.position = new Vector3(player.transform.position.x,
						                                        player.transform.position.y,
						                                        player.transform.position.z - .01f);
					}
				}
			}
		}


	} //end update()



	void OnTriggerStay(Collider other)
	{
		//on 'E' press send the elevator up and open doors
		if(Input.GetKeyDown(KeyCode.E) && !openDoor && !doorsOpen)
		{
			//turn off phone ringing
			phone.GetComponent<Phone>().enabled = false;
			// Both the open limit and the final closed snap position are measured from these
			// recorded start positions.
			leftDoorX = elevatorDoors[0].transform.position.x;
			rightDoorX = elevatorDoors[1].transform.position.x;
			openDoor = true;
			// The collider stays off until the doors have fully closed again.
			elevator.collider.enabled = false;
			audio.Play();
		} //end 'E' press

		//display the interact 'E' key for pressing the elevator button
		if(openDoor)
		{
			// The prompt is hidden while the doors are opening or open, and shown otherwise while
			// inside the trigger.
			gui.GetComponent<Prompts>().RemovePrompt();
		}
		else if(doorsOpen)
		{
			gui.GetComponent<Prompts>().RemovePrompt();
		}
		else
		{
			gui.GetComponent<Prompts>().DisplayPrompt();
		}


	} //end OnTriggerStay()



	void OnTriggerExit()
	{
		gui.GetComponent<Prompts>().RemovePrompt();
	}
}
