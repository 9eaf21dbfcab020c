using UnityEngine;

public class EnterDDApt : MonoBehaviour {

	public Transform frontWall;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerEnter()
	{
		// Any collider entering this trigger hides the front wall.
		frontWall.renderer.enabled = false;
	}
}
