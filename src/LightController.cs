using UnityEngine;

public class LightController : MonoBehaviour
{
	public bool flicker;
	
	public float flickerFrequency = 1.0f;
	public float lightFrequency = 4.0f;
	
	private Color lightColor;
	private Color originalColor;
	
	private float timer;
	
	private bool flickering;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void Awake()
	{
		flickering = false;
		// lightColor keeps the Awake colour, so repeated flickers scale from it instead of
		// compounding.
		lightColor = GetComponent<Light>().color;
		originalColor = GetComponent<Light>().color;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//flicker the light as it is timed
		if(flicker &&
		   Random.Range(0f, 500f) < flickerFrequency)
		{
			// With the default flickerFrequency of 1, a flicker fires on roughly 1 frame in 500.
			flickering = true;
			timer = Time.time;
			
			GetComponent<Light>().color = lightColor * StartFlicker();
		}//end flicker if
		else if(flickering)
		{
			// the flicker lasts one frame, then the colour comes back
			flickering = false;
			GetComponent<Light>().color = originalColor;
		}
		
	} //end update()
	
	float StartFlicker()
	{
		// This gives a factor from -1 to 1. A lightFrequency of 4 runs four cycles per second.
		return Mathf.Sin(Time.time * lightFrequency * 2.0f * Mathf.PI);
	}
	
}
