// Stand-in for the Unity engine, not Unity itself: the scene, the frame loop that sends the scripts
// their messages by name, trigger contacts, GUI and level loading. The host (example/) builds each
// level's objects through `build` and drives the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> build;
		public static string level;
		public static bool quit;
		// "object: clip" for every sound started; the host reads and clears it.
		public static readonly List<string> sounds = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static float levelStart;
		internal static string nextLevel;
		private static readonly HashSet<(Collider trigger, Collider other)> contacts = new HashSet<(Collider, Collider)>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

		// A fresh run: time from zero, no keys, no sounds, then the level.
		public static void Start(string firstLevel)
		{
			Time.time = 0;
			quit = false;
			nextLevel = null;
			sounds.Clear();
			Input.held.Clear();
			Input.pressed.Clear();
			GUI.click = null;
			LoadLevel(firstLevel);
		}

		// Awake goes to every script once the level is built and wired, enabled or not.
		static void LoadLevel(string name)
		{
			objects.Clear();
			contacts.Clear();
			started.Clear();
			GUI.drawn.Clear();
			level = name;
			levelStart = Time.time;
			build(name);
			foreach (MonoBehaviour script in Scripts())
				Send(script, "Awake", null);
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Triggers();
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.enabled)
					continue;
				if (started.Add(script))
					Send(script, "Start", null);
				Send(script, "Update", null);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.enabled)
					continue;
				GUI.color = new Color(1, 1, 1, 1);
				Send(script, "OnGUI", null);
			}
			GUI.click = null;
			Input.pressed.Clear();
			foreach (GameObject gone in doomed.ToList())
				Remove(gone.transform);
			doomed.Clear();
			if (nextLevel != null)
			{
				string name = nextLevel;
				nextLevel = null;
				LoadLevel(name);
			}
		}

		static void Remove(Transform t)
		{
			t.parent = null;
			objects.Remove(t.gameObject);
			foreach (Transform child in t.children.ToList())
				Remove(child);
		}

		static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		// Every enabled trigger against every enabled solid collider. A pair that a switched-off
		// collider drops sends no Exit, so switching it on with something inside sends Enter again.
		static void Triggers()
		{
			List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider trigger, Collider other)>();
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
				foreach (Collider other in colliders.Where(c => !c.isTrigger && c.Overlaps(trigger)))
					now.Add((trigger, other));
			foreach (var pair in contacts.Where(p => !now.Contains(p) && colliders.Contains(p.trigger) && colliders.Contains(p.other)).ToList())
				SendTrigger(pair, "OnTriggerExit");
			foreach (var pair in now)
			{
				if (!contacts.Contains(pair))
					SendTrigger(pair, "OnTriggerEnter");
				SendTrigger(pair, "OnTriggerStay");
			}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		// To the scripts on the trigger's object, enabled or not.
		static void SendTrigger((Collider trigger, Collider other) pair, string message)
		{
			foreach (MonoBehaviour script in pair.trigger.gameObject.GetComponents<MonoBehaviour>())
				Send(script, message, pair.other);
		}

		static void Send(MonoBehaviour script, string message, object argument)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Application
	{
		// The level is built at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	// The stand-in runs one OnGUI pass a frame: the repaint.
	public enum EventType { Repaint }

	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		// What the frame's OnGUI pass drew, and the host's mouse click waiting for a Button.
		public static readonly List<(string what, Rect where, float alpha)> drawn = new List<(string, Rect, float)>();
		public static (float x, float y)? click;

		public static void DrawTexture(Rect position, Texture image) => drawn.Add((image.name, position, color.a));
		public static void Label(Rect position, Texture image) => drawn.Add((image.name, position, color.a));

		public static bool Button(Rect position, string text)
		{
			drawn.Add((text, position, color.a));
			return click.HasValue && position.Contains(click.Value.x, click.Value.y);
		}
	}
}
