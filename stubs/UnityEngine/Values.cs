// Stand-in for the Unity engine, not Unity itself: plain values, time, keys, maths and the screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator *(Color c, float f) => new Color(c.r * f, c.g * f, c.b * f, c.a * f);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

		public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;

		public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
		public static float Sin(float f) => (float)System.Math.Sin(f);
		public static float Cos(float f) => (float)System.Math.Cos(f);
	}

	public static class Random
	{
		/// <summary>
		/// The generator is seeded with 1, so every run draws the same numbers, unlike Unity, which
		/// seeds it differently at each start.
		/// </summary>
		private static readonly System.Random generator = new System.Random(1);

		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Time
	{
		// A fixed step: every frame lasts this long.
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		/// <summary>
		/// Here every frame lasts exactly fixedDeltaTime, so a wait of S seconds is S / 0.02
		/// frames. In Unity, deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime => fixedDeltaTime;
		public static float timeSinceLevelLoad => time - Engine.levelStart;
	}

	public enum KeyCode
	{
		E,
		Q
	}

	public static class Input
	{
		// Set by the host: keys held down, and keys that go down in the next frame.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key) || pressed.Contains(key);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}
}
