/*
 * Swaps a whole window for its physics pieces when E is pressed inside the trigger. Awake shows
 * the whole window and hides every piece. The press hides the whole window, shows the pieces,
 * enables their colliders and gravity, and pushes them away from the player.
 */
using UnityEngine;

public class Window : MonoBehaviour {
	//outside look
	public GameObject windowWhole;
	public GameObject windowPieces;
	
	Transform[] pieces;
	Collider[] colliders;
	
	//accessed objects
	public GameObject gui;
	public Transform player;
	
	// Use this for initialization
	void Awake () {
		windowWhole.renderer.enabled = true;
		
		//staticsPieces
		pieces = windowPieces.GetComponentsInChildren<Transform>();
		colliders = windowPieces.GetComponentsInChildren<Collider>();
		for(int i=0;i<pieces.Length;i++) 
		{
			pieces[i].renderer.enabled = false;
		}
		
	}
	
	void OnTriggerStay() {
		gui.GetComponent<Prompts>().DisplayPrompt();
		if (Input.GetKey (KeyCode.E))
		{
			windowWhole.collider.enabled = false;
			windowWhole.renderer.enabled = false;
			collider.enabled = false;
			gui.GetComponent<Prompts>().RemovePrompt();
			audio.Play();
			for(int i=0;i<pieces.Length;i++) 
			{
				pieces[i].renderer.enabled = true;
			}
			
			foreach(Collider col in colliders)
			{
				col.enabled = true;
				col.attachedRigidbody.useGravity = true;
				col.rigidbody.AddExplosionForce(200f, player.position, 50f);
			}
			
		}
	}
	void OnTriggerExit ()
	{
		gui.GetComponent<Prompts>().RemovePrompt();
	}
	
}
