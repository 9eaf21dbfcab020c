using UnityEngine;

/// <summary>
/// Holds the phase after the elevator ride: 0 before it, 1 once the lower doors have closed.
/// </summary>
public class AfterElevator : MonoBehaviour {

	public int scriptPhase;
}
