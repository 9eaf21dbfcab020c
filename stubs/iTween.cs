// Stand-in for the iTween plugin, not the plugin itself: MoveTo, as Elevator calls it, moving the
// object frame by frame as a component on it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	private Vector3 from;
	private Vector3 to;
	private float duration;
	private string easeType;
	private float elapsed;

	// Reads "position", "time" (seconds, int or float) and "easetype".
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = (Vector3)args["position"];
		tween.duration = System.Convert.ToSingle(args["time"]);
		tween.easeType = (string)args["easetype"];
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= duration)
		{
			transform.position = to;
			enabled = false;
			return;
		}
		float t = elapsed / duration;
		if (easeType == "easeInOutSine")
			t = (1 - Mathf.Cos(t * Mathf.PI)) / 2;
		transform.position = from + (to - from) * t;
	}
}
