// Plays the level as example/ builds it, with the same typed commands a player gives.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static void Level() => Host.Start("postSemester01");

	public static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Assert.DoesNotContain("skipped", Host.Do(command));
	}

	// Runs frames until the condition holds, for at most a minute of game time.
	public static void Until(Func<bool> condition)
	{
		for (int i = 0; i < 3000 && !condition(); i++)
			Engine.Frame();
		Assert.True(condition());
	}

	public static GameObject Find(string name) => Engine.Find(name);
	public static Vector3 At(string name) => Find(name).transform.position;
	public static string Clip(string name) => Find(name + "Sprite").GetComponent<AnimationController>().currentAnimation;
	public static bool Drew(string what) => GUI.drawn.Any(d => d.what == what);
	public static int Heard(string sound) => Engine.sounds.Count(s => s == sound);

	public static void AnswerPhone() => Play("move player 30 0 25", "press E", "wait 14.2");

	// The call, the girl at the door, the door opened, and her walk to the elevator.
	public static void GirlAtElevator()
	{
		AnswerPhone();
		Play("wait 9", "move player 16 0 22", "press E", "wait 12.5");
	}

	// The button pressed, the girl in the car, the player beside her: the ride starts.
	public static void CallElevator()
	{
		GirlAtElevator();
		Play("move player -23 0 18", "press E", "wait 3.5", "move player -26 0 15", "wait 3");
	}

	// Both E presses at the safe, then the scene runs until the dealer runs for the stairs.
	public static void OpenSafe() => Play("move player 278 -34 20", "press E", "wait 3.1", "press E", "wait 8");
}
