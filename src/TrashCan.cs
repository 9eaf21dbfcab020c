using UnityEngine;

public class TrashCan : MonoBehaviour {
	
	public int collected;

	void Awake () {
		
	}
	
	//if a pickup enters the trash can
	void OnTriggerEnter (Collider other)
	{
		// Matches by exact object name, so renamed or numbered copies are not counted.
		if (other.name == "trashpickup")
		{
			//count it and play a sound
			collected += 1;
			
			audio.Play();
			
			//destroy the pickup
			Destroy (other.gameObject);
		}
	}
	
}
