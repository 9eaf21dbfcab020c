/*
 * Keeps this object's x equal to the player's.
 */
using UnityEngine;

public class Rain_Ground : MonoBehaviour {

	public Transform player;

	void Update () 
	{
		transform.position = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
	}
}
