/*
 * Fades a full-screen black overlay from opaque to clear after the level loads. Awake also sets
 * the front wall's material colour to fully transparent black.
 */
using UnityEngine;

public class Intro : MonoBehaviour 
{
	private float gameTimer;
	private float fadeValue = 1f;
	
	public Texture2D fade;
	public Transform girlCharacter;
	public Transform player;
	public Transform frontWall;

	public GameObject gui;

	void Awake() 
	{
		gameTimer = Time.timeSinceLevelLoad;
		
		// Both the _MainTex colour and the main colour are set to alpha 0.
		frontWall.renderer.material.SetColor("_MainTex", new Color(0, 0, 0, 0));

		frontWall.renderer.material.color = new Color(0, 0, 0, 0);
	}
	
	void OnGUI() 
	{
		// Alpha drops by deltaTime/5 per repaint, once a frame, about five seconds to clear.
		if(Event.current.type == EventType.Repaint)
			fadeValue -= Mathf.Clamp01(Time.deltaTime/5);
		GUI.color = new Color(0, 0, 0, fadeValue);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fade);
	}
	
	void Update() 
	{
		if(Time.timeSinceLevelLoad - 
		   gameTimer < 6.0f &&
		   Time.timeSinceLevelLoad- gameTimer > 5f)
		{
		}
	}
}
