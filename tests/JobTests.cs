// One test a job of shared/JOBS.md, then the rules and branches each rests on, grouped by script.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class TitleTests
{
	[Fact]
	public void PlayFadesToBlackAndLoadsTheLevelFiveSecondsLater()
	{
		Host.Start("title");
		// The click at (420, 390) hits the play button. A wait of 4.9 s is 245 frames, just short
		// of the five seconds after which the level loads.
		Play("click 420 390", "wait 4.9");
		Assert.Equal("title", Engine.level);
		Assert.Contains(GUI.drawn, d => d.what == "fade" && d.alpha > .6f);
		Play("wait 0.2");
		Assert.Equal("postSemester01", Engine.level);
	}

	[Fact]
	public void AClickOutsideTheButtonsDoesNothingAndDontPlayQuits()
	{
		Host.Start("title");
		// Neither (10, 10) nor (520, 390) starts a load within six seconds; (620, 390) hits the
		// button that quits.
		Play("click 10 10", "click 520 390", "wait 6");
		Assert.Equal("title", Engine.level);
		Assert.False(Engine.quit);
		Play("click 620 390");
		Assert.True(Engine.quit);
	}
}

public class IntroTests
{
	[Fact]
	public void TheFrontWallStartsTransparentAndTheBlackFadeClearsInFiveSeconds()
	{
		Level();
		// The material's default alpha is 1, and Host.Start sends Awake but runs no frame, so this
		// 0 is set during Awake.
		Assert.Equal(0, Find("frontWall").renderer.material.color.a);
		Play("wait 0.02");
		Assert.Contains(GUI.drawn, d => d.what == "fade" && d.alpha > .99f);
		Play("wait 5");
		Assert.Contains(GUI.drawn, d => d.what == "fade" && d.alpha <= 0);
	}
}

public class PhoneTests
{
	[Fact]
	public void AnsweringHoldsThePlayerThroughTheCallUntilTheHangUp()
	{
		Level();
		// An E press at the start position, x 40, is ten units from the phone and outside its
		// trigger, so nothing is picked up.
		Play("press E", "wait 1");
		Assert.Equal(0, Heard("phone: pickup"));
		// x 31 is one unit from the phone's x 30, within its reach of two.
		Play("move player 31 0 25", "wait 0.1");
		Assert.True(Drew("promptImage"));
		Play("press E", "wait 1");
		Assert.False(Find("player").GetComponent<CharacterController>().enabled);
		Assert.Equal("Idle", Clip("player"));
		Assert.Equal(1, Heard("phone: pickup"));
		Assert.Equal(1, Heard("phone: phoneconversation"));
		// At 13.9 s after the press frame there is no hang-up yet; 0.2 s later it has played, and
		// the controller is back on.
		Play("wait 12.9");
		Assert.Equal(0, Heard("phone: hangup"));
		Play("wait 0.2");
		Assert.Equal(1, Heard("phone: hangup"));
		Assert.True(Find("player").GetComponent<CharacterController>().enabled);
	}

	[Fact]
	public void TheGirlKnocksSaysTheCleanLineAndWalksToTheElevator()
	{
		Level();
		// Each move takes the first pickup left in the scene, and that pickup is destroyed at its
		// frame's end, so the second move bins a second pickup.
		Play("move trashpickup 45 0 30", "wait 0.1", "move trashpickup 45 0 30", "wait 0.1");
		AnswerPhone();
		Play("wait 4.7");
		Assert.False(Find("girlCharacterSprite").renderer.enabled);
		Play("wait 4");
		Assert.True(Find("girlCharacterSprite").renderer.enabled);
		// She stops at x 13 to 13.1, three units on the -x side of the door at x 16, facing +x.
		Assert.InRange(At("girlCharacter").x, 13, 13.1f);
		Assert.Equal("IdleLeft", Clip("girlCharacter"));
		Play("wait 5");
		Assert.Equal(2, Heard("door: knock"));
		Play("move player 16 0 22", "press E", "wait 2");
		Assert.InRange(Find("door").transform.eulerAngles.y, -91, -90);
		Assert.Equal(1, Heard("girlCharacter: clean"));
		Assert.False(Find("elevatorButton").collider.enabled);
		Play("wait 10.5");
		// x -27 to -27.1 is just past the elevator's centre at x -26.138.
		Assert.InRange(At("girlCharacter").x, -27.1f, -27);
		Assert.Equal(1, Heard("girlCharacter: comeOn"));
		Assert.True(Find("elevatorButton").collider.enabled);
	}

	[Fact]
	public void FewerThanTwoPickupsGiveTheSlobLineAndEAwayFromTheDoorDoesNothing()
	{
		Level();
		// Only one pickup is binned here, fewer than the two that give the clean line.
		Play("move trashpickup 45 0 30", "wait 0.1");
		AnswerPhone();
		Play("wait 9", "move player 16 0 22", "wait 0.1");
		Assert.True(Drew("promptImage"));
		// (20, 0, 22) is four units aside from the door and (16, 0, 20) one unit short of its z
		// 21. From neither spot is the prompt drawn, and E there does not open the door.
		Play("move player 20 0 22", "wait 0.1");
		Assert.False(Drew("promptImage"));
		Play("press E", "move player 16 0 20", "press E", "wait 0.1");
		Assert.False(Drew("promptImage"));
		Assert.Equal(0, Heard("door: doorOpen"));
		Play("move player 16 0 22", "press E");
		Assert.Equal(1, Heard("girlCharacter: slob"));
		Assert.Equal(0, Heard("girlCharacter: clean"));
	}

	[Fact]
	public void ComeOnIsSaidOnceWhileSheWaits()
	{
		Level();
		GirlAtElevator();
		Play("wait 5");
		Assert.Equal(1, Heard("girlCharacter: comeOn"));
	}
}

public class TrashCanTests
{
	[Fact]
	public void APickupInTheCanIsCountedSoundedAndDestroyed()
	{
		Level();
		// The reference is kept before the move; afterwards Find returns another pickup with the
		// same name, so NotSame shows this one is gone.
		GameObject pickup = Find("trashpickup");
		Play("move trashpickup 45 0 30", "wait 0.1");
		Assert.Equal(1, Find("trashcan").GetComponent<TrashCan>().collected);
		Assert.Equal(1, Heard("trashcan: trash"));
		Assert.NotSame(pickup, Find("trashpickup"));
	}

	[Fact]
	public void AnythingElseIsIgnored()
	{
		Level();
		// windowWhole has a solid collider too, so it enters the can's trigger as a pickup would,
		// yet it is neither counted nor destroyed.
		Play("move windowWhole 45 0 30", "wait 0.1");
		Assert.Equal(0, Find("trashcan").GetComponent<TrashCan>().collected);
		Assert.NotNull(Find("windowWhole"));
	}
}

public class ElevatorTests
{
	[Fact]
	public void TheButtonOpensTheDoorsTheGirlWalksInAndTheDoorsCloseBehindThePlayer()
	{
		Level();
		GirlAtElevator();
		Play("move player -23 0 18", "press E");
		Assert.False(Find("phone").GetComponent<Phone>().enabled);
		Play("wait 1", "press E", "wait 2.5");
		Assert.Equal(1, Heard("elevatorButton: ding"));
		// Door 0 started at x -25.6 and has slid about 2.25 towards +x.
		Assert.InRange(At("elevatorDoor0").x, -23.4f, -23.3f);
		Assert.InRange(At("girlCharacter").z, 14.9f, 15);
		Assert.False(Find("elevator").collider.enabled);
		Play("move player -26 0 15", "wait 3");
		Assert.Equal(-25.6f, At("elevatorDoor0").x);
		Assert.Equal(-26.6f, At("elevatorDoor1").x);
		Assert.True(Find("elevator").collider.enabled);
		// The player is parented to the car, so each move of the car carries him by the same step.
		Assert.Same(Find("elevator").transform, Find("player").transform.parent);
	}

	[Fact]
	public void TheRideCarriesBothDownClosesTheLowerDoorsAndReopensThemTwoSecondsAfterThePlayerLeaves()
	{
		Level();
		CallElevator();
		Play("wait 17");
		// The car has gone down 34.1, and ToString rounds -26.138 to -26.14.
		Assert.Equal("(-26.14, -34.1, 14.28)", At("elevator").ToString());
		Assert.InRange(At("player").y, -34.2f, -34);
		Assert.Null(Find("girlCharacter").transform.parent);
		Assert.InRange(At("girlCharacter").y, -34.2f, -34);
		Assert.Equal(1, Find("afterElevator").GetComponent<AfterElevator>().scriptPhase);
		Assert.InRange(At("elevatorDoor2").x, -26.25f, -26.2f);
		// The player steps out at (-20, -34, 20). After 1.9 s the doors are still closed, and
		// after 4.4 s both are back at their start.
		Play("move player -20 -34 20", "wait 1.9");
		Assert.Equal(1, Heard("ambientSounds: rainLight1"));
		Assert.InRange(At("elevatorDoor2").x, -26.25f, -26.2f);
		Play("wait 2.5");
		Assert.Equal(-28.5f, At("elevatorDoor2").x);
		Assert.Equal(-23.7f, At("elevatorDoor3").x);
	}
}

public class ApartmentTests
{
	[Fact]
	public void EnteringTheApartmentHidesTheFrontWall()
	{
		Level();
		Play("move player 200 -34 20", "wait 0.1");
		Assert.False(Find("frontWall").renderer.enabled);
	}

	[Fact]
	public void EBreaksTheWindowAndThrowsThePiecesAwayFromThePlayer()
	{
		Level();
		Play("move player 230 -34 20", "wait 0.1");
		Assert.True(Drew("promptImage"));
		Assert.All(Find("windowPieces").GetComponentsInChildren<Renderer>(), r => Assert.False(r.enabled));
		Play("press E");
		Assert.False(Find("windowWhole").renderer.enabled);
		Assert.False(Drew("promptImage"));
		Assert.All(Find("windowPieces").GetComponentsInChildren<Renderer>(), r => Assert.True(r.enabled));
		// The pieces are at z 16 and the player at z 20, so the direction away from him points to
		// -z, and the stub's explosion force adds velocity that way.
		Assert.All(Find("windowPieces").GetComponentsInChildren<Rigidbody>(), b => Assert.True(b.useGravity && b.velocity.z < 0));
	}

	[Fact]
	public void TheSafeOpensTheHallwayAndTheGirlLuresTheDealerToTheStairs()
	{
		Level();
		OpenSafe();
		Assert.Equal(90, Find("hallwayDoor1").transform.eulerAngles.y);
		Assert.Equal(1, Heard("girlCharacter: lookout1"));
		// The dealer has come from x 300, z 25 to x 278 or less and z 18.5 or less.
		Assert.True(At("dealer").x <= 278 && At("dealer").z <= 18.5f);
		Assert.Equal(1, Heard("girlCharacter: sydwhatareyoudoinghere1"));
		Play("wait 10");
		Assert.Equal(1, Heard("girlCharacter: getoutofhere5"));
		Assert.Equal(1, Heard("music: song3"));
		Assert.Equal("RunLeft", Clip("girlCharacter"));
		Assert.Equal("RunLeft", Clip("dealer"));
		Assert.False(Find("safe").GetComponent<Safe>().enabled);
		Assert.True(Find("stairs").GetComponent<Stairs>().enabled);
	}

	[Fact]
	public void AHeldEOpensTheSafeOnlyAfterTheThreeSecondWait()
	{
		Level();
		Play("move player 278 -34 20");
		// Only the pressed keys are cleared at a frame's end, so this E stays held for the rest of
		// the test until Engine.Start clears it.
		Input.held.Add(KeyCode.E);
		Play("wait 2.9");
		Assert.Equal(0, Find("hallwayDoor1").transform.eulerAngles.y);
		// The safe sound plays once, however long E is held, but the hallway door turns only after
		// three seconds.
		Assert.Equal(1, Heard("safe: safeOpen"));
		Play("wait 0.3");
		Assert.Equal(90, Find("hallwayDoor1").transform.eulerAngles.y);
	}
}

public class ChaseTests
{
	[Fact]
	public void BothClimbInFlightsUntilTheDealerReachesTheRoof()
	{
		Level();
		OpenSafe();
		// The girl is placed at the foot of the stairs, six units short of their x 386.
		Play("wait 10", "move girlCharacter 380 -34 22.2");
		float minX = 400, maxX = 0, minZ = 30, maxZ = 0;
		// The loop runs 500 frames, ten seconds of climbing, and tracks the extremes of her x and
		// z.
		for (int i = 0; i < 500; i++)
		{
			Engine.Frame();
			Vector3 at = At("girlCharacter");
			minX = Math.Min(minX, at.x); maxX = Math.Max(maxX, at.x);
			minZ = Math.Min(minZ, at.z); maxZ = Math.Max(maxZ, at.z);
		}
		// Her flights turn at about x 378 and x 394 and at z 19 and z 22.6, so she zigzags up
		// rather than running straight.
		Assert.InRange(maxX, 394, 394.3f);
		Assert.InRange(minX, 377.7f, 378);
		Assert.InRange(minZ, 18.9f, 19);
		Assert.InRange(maxZ, 22.6f, 22.7f);
		// Placing the dealer at roof height, 60.5, hands the chase from Stairs to Roof within one
		// frame.
		Play("move dealer 390 60.5 20", "wait 0.02");
		Assert.False(Find("stairs").GetComponent<Stairs>().enabled);
		Assert.True(Find("roof").GetComponent<Roof>().enabled);
		Assert.Equal("RunRight", Clip("dealer"));
	}

	[Fact]
	public void BothRunAndJumpOverTheRoofsAndTheChoiceFollowsTwoSecondsAfterTheDealerStops()
	{
		Level();
		OpenSafe();
		Play("wait 10", "move girlCharacter 265 61 20", "move dealer 275 61 20", "wait 0.02");
		// Until allows up to 3000 frames, a minute of game time, for the dealer to come to rest.
		Until(() => Clip("dealer") == "IdleRight");
		// Both have run about 370 units towards -x from x 265 and x 275.
		Assert.InRange(At("girlCharacter").x, -102.8f, -102.5f);
		Assert.InRange(At("dealer").x, -96.8f, -96.5f);
		Assert.True(At("girlCharacter").y > 62 && At("dealer").y > 62);
		Assert.Equal("IdleLeft", Clip("girlCharacter"));
		// The decision appears between 1.9 and 2.1 s after the stop.
		Play("wait 1.9");
		Assert.False(Drew("decision"));
		Play("wait 0.2");
		Assert.True(Drew("decision"));
		Assert.False(Find("roof").GetComponent<Roof>().enabled);
	}
}

public class PromptsTests
{
	static void Decide()
	{
		Level();
		// The decision is shown directly, with no chase first, and the player's controller is off
		// while it is up.
		Find("gui").GetComponent<Prompts>().DisplayDecision();
		Play("wait 0.1");
		Assert.True(Drew("decision"));
		Assert.False(Find("player").GetComponent<CharacterController>().enabled);
	}

	[Fact]
	public void EShootsPlaysTheFinalAnimationsAndTheEndingFollowsThreeSecondsLater()
	{
		Decide();
		Input.held.Add(KeyCode.E);
		Play("wait 2.9");
		Assert.Equal(1, Heard("ambientSounds: gunshot"));
		Assert.Equal("FinalGirl", Clip("girlCharacter"));
		Assert.Equal("FinalDealer", Clip("dealer"));
		Assert.False(Drew("decision"));
		Assert.Equal(0, Heard("music: decisionSong"));
		// The song has not played at 2.9 s but has played by 4.1 s.
		Play("wait 0.2", "wait 1");
		Assert.Equal(1, Heard("music: decisionSong"));
		Assert.Contains(GUI.drawn, d => d.what == "splash" && d.alpha > 0);
	}

	[Fact]
	public void QLetsHimGoAndTheEndingFollowsFiveSecondsLater()
	{
		Decide();
		// A single Q press is enough: there is no song at 4.9 s and there is one by 5.1 s.
		Play("press Q", "wait 4.9");
		Assert.Equal(0, Heard("music: decisionSong"));
		Play("wait 0.2");
		Assert.Equal(1, Heard("music: decisionSong"));
		Assert.Equal(0, Heard("ambientSounds: gunshot"));
		Assert.Equal("Idle", Clip("dealer"));
	}

	[Fact]
	public void TheInteractPromptFollowsTheCallsAndAMovementPromptClearsAfterThreeSeconds()
	{
		Level();
		Prompts prompts = Find("gui").GetComponent<Prompts>();
		prompts.DisplayPrompt();
		Play("wait 0.02");
		Assert.True(Drew("promptImage"));
		prompts.RemovePrompt();
		// The movement prompt, given three seconds here, is still drawn at 2.9 s and gone by 3.1
		// s.
		prompts.DisplayMovement(3);
		Play("wait 2.9");
		Assert.False(Drew("promptImage"));
		Assert.True(Drew("jumpMovement"));
		Play("wait 0.2");
		Assert.False(Drew("jumpMovement"));
	}
}

public class SceneryTests
{
	[Fact]
	public void WithFlickerOnTheLightIsScaledByASineOfTimeNowAndThen()
	{
		Level();
		Light light = Find("light").GetComponent<Light>();
		// The flicker comes only now and then, so frames run until the red channel leaves 1.
		Until(() => light.color.r != 1);
		// The expected factor is the sine of time times frequency times 2π, taken at the time of
		// the frame just run, and it scales alpha as well as red.
		float sine = Mathf.Sin(Time.time * Find("light").GetComponent<LightController>().lightFrequency * 2 * Mathf.PI);
		Assert.Equal(sine, light.color.r, 4);
		Assert.Equal(sine, light.color.a, 4);
		Play("wait 0.02");
		Assert.Equal(1, light.color.r);
	}

	[Fact]
	public void TheRainGroundFollowsThePlayerOnXOnly()
	{
		Level();
		Play("move player 123 -34 20", "wait 0.02");
		// Only x follows the player to 123; the start y of -40 and z of 30 stay, although the
		// player is at y -34 and z 20.
		Assert.Equal("(123, -40, 30)", At("rainGround").ToString());
	}
}
