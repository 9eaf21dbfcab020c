using UnityEngine;

/// <summary>
/// Sits on a character's sprite and holds the name of the clip it shows.
/// </summary>
public class AnimationController : MonoBehaviour {

	public string currentAnimation;
}
