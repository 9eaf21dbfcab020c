using UnityEngine;

/// <summary>
/// Moves the girl and the dealer. Each call sets the actor's motion and names its clip on the
/// sprite; Update applies the motion every frame until Stop or another call.
/// Left is +x, right is -x, up is -z, down is +z.
/// </summary>
public class ActorController : MonoBehaviour {

	public float walkSpeed = 4f;
	public float runSpeed = 10f;

	private Vector3 velocity;
	private AnimationController sprite;

	void Awake ()
	{
		sprite = GetComponentInChildren<AnimationController>();
	}

	// Update is called once per frame
	void Update ()
	{
		transform.position += velocity * Time.deltaTime;
	}

	public void Stop () { Play("Idle", 0, 0, 0); }
	public void IdleLeft () { Play("IdleLeft", 0, 0, 0); }
	public void IdleRight () { Play("IdleRight", 0, 0, 0); }
	public void WalkUp () { Play("WalkUp", 0, 0, -walkSpeed); }
	public void WalkDown () { Play("WalkDown", 0, 0, walkSpeed); }
	public void WalkLeft () { Play("WalkLeft", walkSpeed, 0, 0); }
	public void WalkRight () { Play("WalkRight", -walkSpeed, 0, 0); }
	public void RunLeft () { Play("RunLeft", runSpeed, 0, 0); }
	public void RunRight () { Play("RunRight", -runSpeed, 0, 0); }

	// Runs speedFactor times the run speed while rising climb + lift a second: lift is the hop,
	// climb what the next roof stands higher.
	public void JumpRight (float climb, float lift, float speedFactor)
	{
		Play("JumpRight", -runSpeed * speedFactor, climb + lift, 0);
	}

	public void playFinalGirl () { Play("FinalGirl", 0, 0, 0); }
	public void playFinalDealer () { Play("FinalDealer", 0, 0, 0); }

	void Play (string clip, float x, float y, float z)
	{
		velocity = new Vector3(x, y, z);
		sprite.currentAnimation = clip;
	}
}
