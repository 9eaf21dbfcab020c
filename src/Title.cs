using UnityEngine;

public class Title : MonoBehaviour {
	
	public GUITexture splash;
	public Texture2D fade;
	
	float clickedStartTime;
	float fadeValue;
	
	bool start;
	
	void Awake(){
		
	}
	
	void OnGUI(){
		
		// Resized every GUI pass so the splash fills the screen after resolution changes.
		splash.pixelInset = new Rect(-Screen.width / 2f,-Screen.height / 2f,Screen.width,Screen.height);
		
		if (start){
			// Adds about 1/7 of the alpha per second, so the fade reaches only about 0.7 when the
			// level loads at 5 seconds. OnGUI runs several times a frame, so only the repaint adds.
			if (Event.current.type == EventType.Repaint)
				fadeValue += Mathf.Clamp01(Time.deltaTime / 7);
			GUI.color = new Color(0, 0, 0, fadeValue);
			GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), fade);
			if (Time.time - clickedStartTime > 5){
				Application.LoadLevel("postSemester01");
			}
		}
		
		if (GUI.Button (new Rect(Screen.width / 2f - 100,Screen.height/2f,100,20), "Play")){
			//start game
			StartGame();
		}
		if (GUI.Button (new Rect(Screen.width / 2f + 100,Screen.height/2f,100,20), "Don't Play")){
			QuitGame();
		}
	}

	void StartGame(){
		start = true;
		
		clickedStartTime = Time.time;
	}
	
	void QuitGame(){
		Application.Quit();
	}
	
	void Update(){
	}
	
}
