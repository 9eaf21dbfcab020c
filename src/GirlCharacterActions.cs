using UnityEngine;

/// <summary>
/// Holds no behaviour; every Unity message here is empty.
/// </summary>
public class GirlCharacterActions : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}

	void Awake()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
