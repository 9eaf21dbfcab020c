// Stand-in for the Unity engine, not Unity itself: colliders, rendering, light, physics bodies and
// sound, as plain data. Nothing is drawn or heard; what starts playing is logged for the host.

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		// A box of this size around its object's position.
		public Vector3 size = new Vector3(1, 1, 1);

		public Rigidbody attachedRigidbody => rigidbody;

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position;
			return System.Math.Abs(d.x) * 2 <= size.x + other.size.x
				&& System.Math.Abs(d.y) * 2 <= size.y + other.size.y
				&& System.Math.Abs(d.z) * 2 <= size.z + other.size.z;
		}
	}

	public class CharacterController : Collider
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);

		public void SetColor(string propertyName, Color value)
		{
			// "_Color" is the property behind color; the stand-in keeps no others.
			if (propertyName == "_Color")
				color = value;
		}
	}

	public class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public bool useGravity;
		public Vector3 velocity;

		// One physics step of the force, on a body of mass 1, falling off to none at the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance == 0 || distance > explosionRadius)
				return;
			velocity += away * (explosionForce * (1 - distance / explosionRadius) * Time.fixedDeltaTime / distance);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying;

		// Starts the clip, or restarts it when it is playing.
		public void Play()
		{
			isPlaying = true;
			Engine.sounds.Add(name + ": " + (clip == null ? "none" : clip.name));
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
