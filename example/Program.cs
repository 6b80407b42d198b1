// The start: does the host's part in the engine stand-in's frame loop. It builds each scene from the
// game's own components with plain inspector values and reads the player's commands, one a line.
using System;
using System.Collections.Generic;
using UnityEngine;

class Program {
	static List<GameObject> show;

	static void Main(string[] args) {
		Engine.BuildScene = Build;
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while((line = Console.ReadLine()) != null){
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(w.Length == 0)
				continue;
			if(w[0] == "move" || w[0] == "click")
				Engine.mouse = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
			if(w[0] == "move")
				Step();
			else if(w[0] == "click")
				Step(0);
			else if(w[0] == "rclick")
				Step(1);
			else if(w[0] == "key")
				Step(-1, Enum.Parse<KeyCode>(w[1], true));
			else if(w[0] == "wait")
				for(int i = (int)Math.Round(float.Parse(w[1]) / Engine.step); i > 0; i--)
					Step();
			else if(w[0] == "look")
				Engine.Look();
		}
	}

	static void Step(int button = -1, KeyCode key = KeyCode.None) {
		Engine.Frame(button, key);
		if(Engine.quit){
			Console.WriteLine("quit");
			Environment.Exit(0);
		}
	}

	static void Build(int scene) {
		Console.WriteLine("scene " + scene);
		show = new List<GameObject>();
		Obj("Main Camera", 640, 360, -10).AddComponent<Camera>();
		if(scene == 0){
			OpeningScript opening = Obj("Opening", 640, 360).AddComponent<OpeningScript>();
			opening.NextSceen = 1;
			opening.bgMusic = new AudioClip("Opening theme", 600);
			opening.opening = Animator("Opening", 3);
		}
		else if(scene == 1){
			MenuManager menu = Obj("Menu", 640, 360).AddComponent<MenuManager>();
			menu.logo = Sprite("logo", 640, 360, 0, 0, 1).GetComponent<tk2dSprite>();
			menu.endPos = new Vector3(0, 200, -1);
			menu.scale = new Vector3(0.6f, 0.6f, 1);
			menu.animSpeed = 0.5f;
			menu.play = Button("play", 640, 300, false);
			menu.quit = Button("quit", 640, 220, false);
			menu.credits = Button("credits", 640, 140, false);
			menu.typas = Hide(Sprite("typas", 1000, 300, 0, 0, 5)).AddComponent<SmoothMoves.BoneAnimation>();
		}
		else if(scene == 2){
			Obj("Intro", 640, 360).AddComponent<IntroManager>();
			Button("next", 1180, 660, true);
			Obj("Guide", 640, 360).AddComponent<StartUpTest>();
		}
		else if(scene == 3){
			Room("Hub theme", "Cold stone walls.\nA faint smell of wax.\nSomeone has been here before me.");
			DialogTrigger painting = Sprite("Painting", 200, 560, 120, 120, 7).AddComponent<DialogTrigger>();
			painting.text = "An old painting.\\nIts eyes follow me.";
			painting.triggerSound = true;
			painting.clips = Sound("Hmm");
			Door("Left door", 60, 4, "The door creaks open.");
			Door("Gate", 1220, 7, "The gate swings open.");

			Plokami altar = Taker<Plokami>("Altar", 640, 560, 6, "The altar burns.");
			altar.plokami = Unseen("Plokami", 600, 620);
			altar.fire = Unseen("Fire", 680, 620);
			Pillow pillow = Taker<Pillow>("Pillow", 330, 380, 2, "Feathers everywhere.");
			pillow.text = "A soft pillow.\\nSomething is inside.";
			pillow.newSpriteIndex = 21;
			pillow.key = Hide(Item<PickUp>("Key", 420, 300, 7, 23, "A small key.", "It opens something small.").gameObject);
			Statue statue = Taker<Statue>("Statue", 530, 380, 3, "The statue drinks.");
			statue.text = "A thirsty statue.";
			statue.water = Unseen("Water", 500, 440);
			statue.key = Unseen("Statue key", 560, 440);
			Taker<Plaketa>("Plaketa", 750, 380, 4, "It clicks.").animSpeed = 1;
			ChocolateScript chocolate = Taker<ChocolateScript>("Chocolate", 950, 380, 7, "The box opens.");
			chocolate.gameObject.AddComponent<Animation>();
			chocolate.text = "A locked box of chocolates.";
			chocolate.newObj = Hide(Sprite("Chocolate heart", 950, 460, 0, 0, 26));
			chocolate.chainDelay = 1;

			Item<Scissors>("Scissors", 300, 220, 2, 32, "Sharp scissors.", "Good for cutting.").newSpriteIndex = 30;
			Item<InvisiblePickUp>("Jug", 450, 220, 3, 34, "A jug of water.", "Still full.").newSpriteIndex = 40;
			kleidi_dummy brick = Sprite("Loose brick", 600, 220, 60, 60, 35).AddComponent<kleidi_dummy>();
			brick.key = Item<PickUp>("Old key", -100, -100, 4, 36, "An old key.", "Rusty.", false).gameObject;
			SwitchObjTrigger lever = Sprite("Lever", 800, 220, 60, 60, 37).AddComponent<SwitchObjTrigger>();
			lever.switchObj = Hide(Sprite("Hidden door", 900, 220, 0, 0, 38));
			lever.text = "A hidden door!";
			lever.chainDelay = 1;
			lever.triggerSound = true;
			lever.clips = Sound("Clunk");
			AnimationPlayer clock = Sprite("Clock", 1050, 560, 0, 0, 39).AddComponent<AnimationPlayer>();
			clock.gameObject.AddComponent<Animation>();
			clock.animName = "Swing";
			clock.clips = Sound("Chime");
		}
		else if(scene == 4){
			Room("Hub theme", "It is warm in here.");
			Door("Back door", 60, 3, "Back to the hall.");
			Flames flames = Taker<Flames>("Flames", 640, 360, 5, "The candle catches the flame.");
			flames.text = "Flames dance on the floor.";
			flames.level = 3;
			flames.finishedLevel = 1;
			flames.exitTime = 2;
			Item<PickUp>("Candle", 400, 250, 5, 12, "A candle.", "A plain wax candle.");
		}
		else if(scene == 7){
			EndingScript ending = Obj("Ending", 640, 360).AddComponent<EndingScript>();
			ending.NextSceen = 8;
			ending.bgMusic = new AudioClip("Ending theme", 600);
			ending.ending = Animator("Ending", 4);
		}
		else if(scene == 8){
			Obj("Credits", 640, 360).AddComponent<Credits>();
			Sprite("back", 1180, 60, 160, 60, 6).AddComponent<BackButton>().level = 1;
		}
		foreach(GameObject go in show)
			go.SetActive(true);
	}

	// Screen pixels to the world of the camera at (0, 0, -10); built inactive and shown at the end, so that
	// the inspector values are in place before Awake.
	static GameObject Obj(string name, float x, float y, float z = 0) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = new Vector3(x - 640, y - 360, z);
		show.Add(go);
		return go;
	}

	static GameObject Hide(GameObject go) {
		show.Remove(go);
		return go;
	}

	static GameObject Sprite(string name, float x, float y, float w, float h, int sprite) {
		GameObject go = Obj(name, x, y);
		go.AddComponent<Renderer>();
		go.AddComponent<tk2dSprite>().SetSprite(sprite);
		if(w > 0)
			go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return go;
	}

	static void Room(string music, string message) {
		GameObject hover = Obj("Inventory", 640, 60, -8);
		// Layer 8: only InvOverlay's own ray meets it, TriggerManager's passes through to the items.
		hover.layer = 8;
		hover.AddComponent<BoxCollider>().size = new Vector3(1280, 120, 1);
		InvOverlay inventory = hover.AddComponent<InvOverlay>();
		inventory.overlay = Sprite("Overlay", 640, 360, 0, 0, 8);
		inventory.hidden = -450;
		inventory.shown = -300;
		inventory.animSpeed = 2;
		inventory.itemsNum = 6;
		GameObject container = Obj("Inventory_container", 640, 360);
		container.transform.parent = inventory.overlay.transform;
		for(int i = 0; i < inventory.itemsNum; i++)
			Obj("InvItem" + i, 140 + 200 * i, 360, -2).transform.parent = container.transform;
		RoomSetup setup = Obj("Room", 640, 360).AddComponent<RoomSetup>();
		setup.bgMusic = new AudioClip(music, 600);
		setup.enterSoundEffects = Sound("Footsteps");
		setup.enterMessage = message;
	}

	static void Door(string name, float x, int level, string text) {
		LoadSceneTrigger door = Sprite(name, x, 360, 100, 240, 9).AddComponent<LoadSceneTrigger>();
		door.level = level;
		door.finishedLevel = -1;
		door.exitTime = 1.5f;
		door.text = text;
		door.triggerSound = true;
		door.clips = Sound("Door");
	}

	// A thing that takes an item with its code, and reacts itself.
	static T Taker<T>(string name, float x, float y, int code, string message) where T : Trigger {
		T taker = Sprite(name, x, y, 100, 100, 10).AddComponent<T>();
		taker.interactCode = code;
		taker.interactionMsg = message;
		taker.target = taker.gameObject;
		taker.interactionSound = true;
		taker.intClips = Sound(name);
		return taker;
	}

	// An item lives on across rooms, so one that is already kept is not built again.
	static T Item<T>(string name, float x, float y, int code, int invSprite, string pickUp, string examine, bool seen = true) where T : PickUp {
		GameObject kept = GameObject.Find(name);
		if(kept != null)
			return kept.GetComponent<T>();
		T item = Sprite(name, x, y, 60, 60, invSprite - 1).AddComponent<T>();
		item.interactCode = code;
		item.InvSpriteIndex = invSprite;
		item.PickUpLine = pickUp;
		item.ExamineLine = examine;
		item.triggerSound = true;
		item.clips = Sound("Pick up");
		item.renderer.enabled = seen;
		item.gameObject.AddComponent<PermanentItem>();
		return item;
	}

	static GameObject Unseen(string name, float x, float y) {
		GameObject go = Sprite(name, x, y, 0, 0, 11);
		go.renderer.enabled = false;
		return go;
	}

	static AudioClip[] Sound(string name) {
		return new[] { new AudioClip(name, 1) };
	}

	static tk2dSprite Button(string name, float x, float y, bool shown) {
		GameObject go = Sprite(name, x, y, 200, 60, 2);
		MenuButton button = go.AddComponent<MenuButton>();
		button.btn = 2;
		button.btnOver = 3;
		button.btnActive = 4;
		if(!shown)
			Hide(go);
		return go.GetComponent<tk2dSprite>();
	}

	static tk2dSpriteAnimator Animator(string clip, float length) {
		tk2dSpriteAnimator animator = Hide(Sprite(clip + " clip", 640, 360, 0, 0, 0)).AddComponent<tk2dSpriteAnimator>();
		animator.clips = new[] { new tk2dSpriteAnimationClip { name = clip, length = length } };
		return animator;
	}
}
