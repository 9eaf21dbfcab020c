// The scenes, built in code as the editor would have saved them: each object where the scripts'
// own thresholds put it, each public field wired as in the inspector. Art and sound are blank
// placeholders named after the field that holds them.
using System.Reflection;
using UnityEngine;

public static class Levels
{
	public static void Build(string level)
	{
		if (level == "postSemester01")
			PostSemester01();
		else
			TitleScreen();
	}

	static void TitleScreen()
	{
		// The splash texture sits on an object of its own, and only the Title script holds a
		// reference to it.
		Title title = Make("title", 0, 0, 0).AddComponent<Title>();
		title.splash = Make("splash", 0, 0, 0).AddComponent<GUITexture>();
		Placeholders(title);
	}

	static void PostSemester01()
	{
		// the player's floor is y 0, the dealer's floor y -34, the roofs y 60.5 and above
		GameObject player = Make("player", 40, 0, 25);
		// CharacterController is a solid Collider here, so trigger boxes are tested against the
		// player. A size of 1 by 2 by 1 reaches half a unit out in x and z and one unit in y.
		player.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		// The sprite is made at the player's own position before it is parented, because parenting
		// keeps the world position. From then on each move of the player carries the sprite by the
		// same step, and the player's clip is read from this sprite's AnimationController.
		Child(Make("playerSprite", 40, 0, 25), player).AddComponent<AnimationController>();
		GameObject girl = Actor("girlCharacter", 0, 0, 18);
		// The actor object has no Renderer of its own, and the search looks at the object before
		// its children, so this finds the sprite's renderer: the girl starts out hidden.
		girl.transform.GetComponentInChildren<Renderer>().enabled = false;
		GameObject dealer = Actor("dealer", 300, -34, 25);

		GameObject frontWall = Make("frontWall", 250, -34, 26);
		frontWall.AddComponent<Renderer>();
		GameObject shaftfrontWall = Make("shaftfrontWall", -26, -17, 12);
		shaftfrontWall.AddComponent<Renderer>();
		GameObject maskLeft = Make("apartmentMaskLeft", -10, -34, 20);
		maskLeft.AddComponent<Renderer>();
		GameObject maskRight = Make("apartmentMaskRight", 10, -34, 20);
		maskRight.AddComponent<Renderer>();
		GameObject ambient = Make("ambientSounds", 0, 0, 0);
		ambient.AddComponent<AudioSource>().clip = Clip("rain");
		GameObject music = Make("music", 0, 0, 0);
		music.AddComponent<AudioSource>().clip = Clip("song1");
		GameObject afterElevator = Make("afterElevator", 0, 0, 0);
		afterElevator.AddComponent<AfterElevator>();
		GameObject gui = Make("gui", 0, 0, 0);
		GameObject roof = Make("roof", 265, 60.5f, 20);
		GameObject stairs = Make("stairs", 386, -34, 20);

		GameObject door = Make("door", 16, 0, 21);
		// There are two sources on one object, and GetComponent and the audio shortcut return the
		// first one added, the knock. The door-open clip is reachable only through GetComponents.
		door.AddComponent<AudioSource>().clip = Clip("knock");
		door.AddComponent<AudioSource>().clip = Clip("doorOpen");
		GameObject trashcan = Trigger("trashcan", 45, 0, 30, 2, "trash");
		trashcan.AddComponent<TrashCan>();
		// The three pickups share one name, and Find returns the earliest one still in the scene.
		// So a host "move trashpickup" takes the first one left, and once that one is destroyed
		// the next is found. Each is a solid half-unit box, which the can's trigger of size 2
		// meets when the centres are within 1.25 on every axis.
		foreach (float x in new[] { 50f, 55f, 60f })
			Make("trashpickup", x, 0, 30).AddComponent<Collider>().size = new Vector3(.5f, .5f, .5f);

		GameObject button = Trigger("elevatorButton", -23, 0, 18, 2, "ding");
		GameObject elevator = Trigger("elevator", -26.138f, 0, 14.28f, 3, "elevatorHum");
		// 0 and 1 the upper doors, 2 and 3 the lower; each left door opens towards +x
		GameObject[] doors = {
			Make("elevatorDoor0", -25.6f, 0, 16), Make("elevatorDoor1", -26.6f, 0, 16),
			Make("elevatorDoor2", -28.5f, -34.1f, 16), Make("elevatorDoor3", -23.7f, -34.1f, 16) };

		// The phone's trigger of size 3 meets the player's box when x differs by at most 2. From
		// the player's start at x 40 it is out of reach; at x 31 it is within reach.
		Phone phone = Trigger("phone", 30, 0, 25, 3, "ring").AddComponent<Phone>();
		phone.player = player.transform;
		phone.girlCharacter = girl.transform;
		phone.elevatorButton = button.transform;
		phone.elevator = elevator.transform;
		phone.ambientSounds = ambient.transform;
		phone.door = door;
		phone.trashmanager = trashcan;
		phone.gui = gui;
		// This is the same sprite object whose renderer was switched off above.
		phone.girlSprite = girl.transform.GetComponentInChildren<Renderer>().gameObject;

		ElevatorButton elevatorButton = button.AddComponent<ElevatorButton>();
		// The button is given only the upper pair of doors, while the ride below gets all four, in
		// the order noted above.
		elevatorButton.elevatorDoors = new[] { doors[0], doors[1] };
		elevatorButton.elevator = elevator;
		elevatorButton.player = player;
		elevatorButton.girlCharacter = girl;
		elevatorButton.afterElevator = afterElevator;
		elevatorButton.phone = phone.gameObject;
		elevatorButton.gui = gui;

		Elevator ride = elevator.AddComponent<Elevator>();
		ride.elevator = elevator;
		ride.player = player;
		ride.girlCharacter = girl;
		ride.elevatorDoors = doors;
		ride.frontWall = frontWall;
		ride.shaftfrontWall = shaftfrontWall;
		ride.apartmentMaskLeft = maskLeft;
		ride.apartmentMaskRight = maskRight;
		ride.afterElevator = afterElevator;
		ride.ambientSounds = ambient;

		// This trigger has no sound, so its object gets no AudioSource.
		Trigger("enterDDApt", 200, -34, 20, 4, null).AddComponent<EnterDDApt>().frontWall = frontWall.transform;

		Window window = Trigger("window", 230, -34, 20, 3, "glass").AddComponent<Window>();
		window.windowWhole = Make("windowWhole", 230, -34, 16);
		window.windowWhole.AddComponent<Renderer>();
		window.windowWhole.AddComponent<Collider>();
		window.windowPieces = Make("windowPieces", 230, -34, 16);
		window.windowPieces.AddComponent<Renderer>();
		foreach (float x in new[] { 229.5f, 230.5f })
		{
			// Each piece is parented to windowPieces at its own place, so a move of windowPieces
			// carries both pieces.
			GameObject piece = Child(Make("windowPiece", x, -34, 16), window.windowPieces);
			piece.AddComponent<Renderer>();
			// Because it is switched off, the piece's collider is left out of the trigger checks
			// altogether; its Rigidbody starts without gravity.
			piece.AddComponent<Collider>().enabled = false;
			piece.AddComponent<Rigidbody>();
		}
		window.gui = gui;
		window.player = player.transform;

		Safe safe = Trigger("safe", 278, -34, 20, 3, "safeOpen").AddComponent<Safe>();
		safe.player = player.transform;
		safe.girlCharacter = girl.transform;
		safe.dealer = dealer.transform;
		safe.gui = gui;
		safe.stairs = stairs;
		// The hallway doors are made only here and carry nothing beyond their transforms.
		safe.hallwayDoor1 = Make("hallwayDoor1", 290, -34, 22).transform;
		safe.hallwayDoor2 = Make("hallwayDoor2", 292, -34, 22).transform;
		safe.musicObject = music.transform;

		Stairs stairsScript = stairs.AddComponent<Stairs>();
		stairsScript.girlCharacter = girl.transform;
		stairsScript.dealer = dealer.transform;
		stairsScript.roof = roof;

		Roof roofScript = roof.AddComponent<Roof>();
		roofScript.girlCharacter = girl.transform;
		roofScript.dealer = dealer.transform;
		roofScript.player = player.transform;
		roofScript.musicObject = music.transform;
		roofScript.gui = gui;

		Prompts prompts = gui.AddComponent<Prompts>();
		prompts.roof = roof;
		prompts.player = player.transform;
		prompts.girlCharacter = girl.transform;
		prompts.dealer = dealer.transform;
		prompts.musicObject = music.transform;
		prompts.ambientAudioObject = ambient.transform;

		GameObject light = Make("light", 250, -30, 20);
		light.AddComponent<Light>();
		light.AddComponent<LightController>().flicker = true;

		Make("rainGround", 0, -40, 30).AddComponent<Rain_Ground>().player = player.transform;

		Intro intro = Make("intro", 0, 0, 0).AddComponent<Intro>();
		intro.girlCharacter = girl.transform;
		intro.player = player.transform;
		intro.frontWall = frontWall.transform;
		intro.gui = gui;

		// Only these five scripts, besides the title, get placeholder clips and textures; the
		// other scripts keep whatever their fields hold after wiring.
		foreach (MonoBehaviour script in new MonoBehaviour[] { phone, ride, safe, prompts, intro })
			Placeholders(script);
	}

	static GameObject Make(string name, float x, float y, float z)
	{
		// The GameObject constructor adds the object to Engine.objects, so each Make puts it
		// straight into the scene and makes it findable by name.
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Child(GameObject child, GameObject parent)
	{
		// Parenting keeps the child's world position, so children must be made at their final
		// place before this call.
		child.transform.parent = parent.transform;
		return child;
	}

	// A box trigger, with a sound of its own where one is named.
	static GameObject Trigger(string name, float x, float y, float z, float size, string sound)
	{
		GameObject go = Make(name, x, y, z);
		Collider trigger = go.AddComponent<Collider>();
		// Overlap is tested per axis, as twice the centre distance against the sum of both sizes.
		// For example, a trigger of side 3 and the player's side of 1 meet when |dx| is 2 or less.
		trigger.isTrigger = true;
		trigger.size = new Vector3(size, size, size);
		// A null sound leaves the object with no AudioSource at all, not with an empty one.
		if (sound != null)
			go.AddComponent<AudioSource>().clip = Clip(sound);
		return go;
	}

	// The girl and the dealer: a mover and a voice, and a sprite below with its clip.
	static GameObject Actor(string name, float x, float y, float z)
	{
		GameObject actor = Make(name, x, y, z);
		actor.AddComponent<ActorController>();
		// The voice starts with no clip, so a Play before one is set logs "name: none".
		actor.AddComponent<AudioSource>();
		GameObject sprite = Child(Make(name + "Sprite", x, y, z), actor);
		sprite.AddComponent<Renderer>();
		sprite.AddComponent<AnimationController>();
		return actor;
	}

	/// <summary>
	/// Clips carry only a name, and Engine.sounds records that name after the object's name.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	// Every clip and texture field left empty gets a blank one named after the field.
	static void Placeholders(MonoBehaviour script)
	{
		// GetFields without binding flags gives public fields only, so non-public fields are never
		// filled. The type test is exact, so a field of a base type such as Texture, or an array
		// of clips, is skipped.
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			// Each matching field is overwritten, whatever it held, with an asset named after the
			// field. That is how the host's reports and the tests name what a script drew or
			// played.
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, Clip(field.Name));
			else if (field.FieldType == typeof(Texture2D))
				field.SetValue(script, new Texture2D { name = field.Name });
		}
	}
}
