// The host's part, which Unity plays in the real game: Scenes builds in code the objects that each
// scene script looks up, and Play runs frames on the engine stand-in (stubs/), taps and drags as a
// player would, and prints what came of it. Start: dotnet run --project example
using System;
using System.Linq;
using UnityEngine;

Play.Menu();
Play.Pouring();
Play.Fruit();
Play.Rolling();
Play.Jigsaw();
Play.Say("== 8Decor has no script here: on to the packing scene");
Play.Packing();
Play.Finish();

/// <summary>Builds each scene, as Unity loads it from its scene file.</summary>
public static class Scenes
{
	public const int Flavours = 6;
	static GameObject toDrag;

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool on = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(on);
		return go;
	}

	static GameObject[] Kids(GameObject parent, string prefix, int n, bool on = false)
	{
		return Enumerable.Range(0, n).Select(i => Obj(prefix + i, parent, on: on)).ToArray();
	}

	static tk2dButton Button(GameObject go, MonoBehaviour target, string message)
	{
		var button = go.AddComponent<tk2dButton>();
		button.targetObject = target?.gameObject;
		button.messageName = message;
		return button;
	}

	/// <summary>An item waiting off screen to be handed out; a tapped one has a button its scene enables.</summary>
	static GameObject Item(string name, MonoBehaviour scene = null, string message = null)
	{
		var item = Obj(name, toDrag, -6.683f);
		if (message != null) Button(item, scene, message).enabled = false;
		return item;
	}

	static T Scene<T>() where T : MonoBehaviour, new()
	{
		Frames.Clear();
		foreach (var sound in Kids(Obj("TaskSounds"), "Task", 4, true)) sound.AddComponent<AudioSource>();
		foreach (var particles in Kids(Obj("FinalParticles"), "Particles", 3, true)) particles.AddComponent<ParticleSystem>();
		Obj("ParSound").AddComponent<AudioSource>();
		toDrag = Obj("ToDrag");
		var script = Obj(typeof(T).Name).AddComponent<T>();
		Button(Obj("NextBtn", null, 2.3698f, 5), script, "OnNextBtn");
		return script;
	}

	static void Flavoured(float x = 0) { Kids(Obj("Flavoured", null, x), "Flavour", Flavours); }
	static void Placed() { Kids(Obj("ToPlaced", null, 3, -1), "Placed", Flavours); }

	public static SelectionObj Selection()
	{
		Frames.Clear();
		Obj("TouchSound").AddComponent<AudioSource>();
		var menu = Obj("Menu").AddComponent<SelectionObj>();
		var locks = new[] { "Strawberry", "Blueberry", "Raspberry" }.Select(name =>
		{
			var flavour = Obj(name);
			flavour.AddComponent<tk2dButton>().enabled = false;
			flavour.AddComponent<ScaleBtnEffect>().enabled = false;
			return Obj("Lock", flavour);
		}).ToArray();
		(menu.Lock1, menu.Lock2, menu.Lock3) = (locks[0], locks[1], locks[2]);
		menu.popup = Obj("Popup", on: false);
		menu.loading = Obj("Loading", on: false);
		Obj("Hand", null, 0, -1).AddComponent<HandMove>();
		return menu;
	}

	public static PouringObj Pouring()
	{
		var pour = Scene<PouringObj>();
		var milk = Item("Milk", pour, "OnMilkClick");
		Obj("Cap", milk);
		Obj("PourEffect", milk, on: false);
		Obj("Milk", Item("Bowl", pour, "BowlClick"));
		Item("Shovel");
		Placed();
		Obj("PMilk").transform.localScale = new Vector3(0, 0, 1);
		Obj("PourSound").AddComponent<AudioSource>();
		return pour;
	}

	public static FruitsObj Fruits()
	{
		var fruit = Scene<FruitsObj>();
		Kids(Item("Bowl", fruit, "BowlClick"), "Fruit", Flavours);
		Item("Shovel");
		Placed();
		return fruit;
	}

	public static RollObj Rolling()
	{
		var roll = Scene<RollObj>();
		Flavoured();
		Obj("PopUp");
		Kids(Item("Bowl", roll, "BowlClick"), "Dough", Flavours, true);
		roll.Shovelii = Item("Shovel");
		roll.Shovelii.SetActive(false);
		Placed();
		return roll;
	}

	public static JigsawObj Jigsaw()
	{
		var jigsaw = Scene<JigsawObj>();
		Flavoured();
		Item("Shovel");
		Placed();
		return jigsaw;
	}

	public static PackBatObj Packing()
	{
		var machine = Scene<PackBatObj>();
		toDrag.transform.localPosition = new Vector3(1.75f, 0, 0);
		for (int i = 1; i <= 2; i++)
		{
			Obj("Bar" + i, toDrag, 0, 1 - i);
			Obj("IBar" + i, null, 12, 1 - i).AddComponent<tk2dSprite>();
			Obj("PBar" + i, null, 16.15f, 1 - i).AddComponent<tk2dSprite>();
		}
		Kids(Obj("Indicators"), "Indicator", 2);
		Obj("tk2dCamera");
		Obj("Belt", Obj("LeftMach", null, -5)).AddComponent<tk2dSpriteAnimator>();
		Obj("Belt", Obj("RightMach", null, -2, 1)).AddComponent<tk2dSpriteAnimator>();
		var onButton = Obj("OnButton");
		onButton.AddComponent<tk2dSprite>().Collection = new tk2dSpriteCollectionData { spriteNames = new[] { "off (button)", "on liver", "off liver" } };
		Button(onButton, machine, "StartMachine");
		Obj("MachineSound").AddComponent<AudioSource>();
		machine.lightBulb = Kids(Obj("Bulbs"), "Bulb", 4);
		machine.fan = Obj("Fan");
		machine.fan2 = Obj("Fan2");
		return machine;
	}

	public static FinalObj Final()
	{
		var final = Scene<FinalObj>();
		Flavoured(10);
		Obj("Belt").AddComponent<tk2dSpriteAnimator>().Play();
		Item("Dessert");
		Button(Obj("Replay"), final, "OnReplayBtn");
		Button(Obj("RateUs"), final, "OnRateUsBtn");
		Button(Obj("Home"), final, "OnHomeBtn");
		var drop = Obj("Drop", null, 0, 2);
		drop.AddComponent<Rigidbody>().isKinematic = true;
		drop.AddComponent<ReadyGo>();
		return final;
	}
}

/// <summary>Plays each scene as a player would, and prints what came of each action.</summary>
public static class Play
{
	public static void Say(string line) { Console.WriteLine(line); }

	public static GameObject Item(int index) => GameObject.Find("ToDrag").transform.GetChild(index).gameObject;

	static Transform Find(string name) => GameObject.Find(name).transform;

	static string Shown(string parent) => string.Join(", ", Enumerable.Range(0, Scenes.Flavours).Select(i => Find(parent).GetChild(i).gameObject).Where(g => g.activeSelf).Select(g => g.name).DefaultIfEmpty("nothing"));

	static void Tap(GameObject go)
	{
		Say("  tap " + go.name);
		go.GetComponent<tk2dButton>().Press();
	}

	static void Drag(GameObject item, Vector3 to)
	{
		Frames.Drag(item, to);
		Say($"  drag {item.name} to {to}: it is at {item.transform.position}");
	}

	/// <summary>The last step of a scene: the next button comes in, and the player taps it.</summary>
	static void Next()
	{
		Frames.Run(3);
		Say($"  next button at {Find("NextBtn").localPosition}");
		Tap(GameObject.Find("NextBtn"));
	}

	static void Drop(GameObject shovel)
	{
		Drag(shovel, Find("ToPlaced").position);
		Next();
	}

	public static SelectionObj Menu()
	{
		Say("== Flavour menu");
		var menu = Scenes.Selection();
		var hand = Find("Hand");
		Frames.Run(0.5f);
		Say($"  stored Straw {PlayerPrefs.GetInt("Straw")}, Blue {PlayerPrefs.GetInt("Blue")}, Rasp {PlayerPrefs.GetInt("Rasp")}; locks shown: {menu.Lock1.activeSelf}, {menu.Lock2.activeSelf}, {menu.Lock3.activeSelf}");
		Say($"  hint hand y {hand.localPosition.y:0.##}");
		Say("  ask for locked Blueberry with no ad ready");
		menu.ShowRewardedAd(2);
		Say($"  popup shown: {menu.popup.activeSelf}");
		Frames.Run(1);
		Say($"  a second later popup shown: {menu.popup.activeSelf}; hint hand y {hand.localPosition.y:0.##}");
		Say("  pick flavour 2");
		menu.gameObject.SendMessage("OnNextGo", 2);
		Say($"  TouchSound played: {GameObject.Find("TouchSound").GetComponent<AudioSource>().isPlaying}, fruitSelect {GameManager.Instance.fruitSelect}, loading shown: {menu.loading.activeSelf}");
		return menu;
	}

	public static PouringObj Pouring()
	{
		Say("== Pouring (the loading screen's next level)");
		var pour = Scenes.Pouring();
		Frames.Run(2);
		var milk = Item(0).transform;
		Say($"  milk slid in to {milk.localPosition}");
		Tap(Item(0));
		Frames.Run(2.5f);
		Say($"  cap shown: {milk.GetChild(0).gameObject.activeSelf}, milk tilted to z {milk.localEulerAngles.z:0.##}, pouring: {milk.GetChild(1).gameObject.activeSelf}, PourSound playing: {Find("PourSound").GetComponent<AudioSource>().isPlaying}");
		Frames.Run(5);
		Say($"  PMilk scale {Find("PMilk").localScale}; bowl slid in to {Item(1).transform.localPosition}");
		Tap(Item(1));
		Frames.Run(4);
		Say($"  ToPlaced child 4 shown: {Find("ToPlaced").GetChild(4).gameObject.activeSelf}; Shovel has PouringDrag: {Item(2).GetComponent<PouringDrag>() != null}");
		Drag(Item(2), new Vector3(-4, -3, 0));
		Drop(Item(2));
		return pour;
	}

	public static FruitsObj Fruit()
	{
		Say("== Fruit");
		var fruit = Scenes.Fruits();
		Frames.Run(2);
		Say($"  bowl shows {Shown("Bowl")}");
		Tap(Item(0));
		Frames.Run(4);
		Say($"  bowl shows {Shown("Bowl")}; ToPlaced shows {Shown("ToPlaced")}");
		Drop(Item(1));
		return fruit;
	}

	public static RollObj Rolling()
	{
		Say("== Rolling");
		var roll = Scenes.Rolling();
		Frames.Run(3);
		Say($"  Flavoured shows {Shown("Flavoured")}; PopUp at {Find("PopUp").localPosition}; Shovel shown: {roll.Shovelii.activeSelf}");
		Say("  the scene calls Adding");
		roll.Adding();
		Frames.Run(2);
		Tap(Item(0));
		Frames.Run(4);
		Say($"  ToPlaced shows {Shown("ToPlaced")}");
		Drop(Item(1));
		return roll;
	}

	public static JigsawObj Jigsaw()
	{
		Say("== Jigsaw");
		var jigsaw = Scenes.Jigsaw();
		Frames.Run(0.1f);
		Say($"  Flavoured shows {Shown("Flavoured")}; ParSound played: {Find("ParSound").GetComponent<AudioSource>().isPlaying}");
		Say("  the scene calls Adding");
		jigsaw.Adding();
		Frames.Run(2);
		Drop(Item(0));
		return jigsaw;
	}

	public static PackBatObj Packing()
	{
		Say("== Packing machine");
		var machine = Scenes.Packing();
		Frames.Run(0.5f);
		Tap(GameObject.Find("OnButton"));
		Say("  bulbs every 0.3 s: " + string.Join(" ", Enumerable.Range(0, 6).Select(k => { Frames.Run(0.3f); return string.Concat(machine.lightBulb.Select(b => b.activeSelf ? '*' : '.')); })));
		for (int i = 0; i < 2; i++)
		{
			Frames.Run(i == 0 ? 1.4f : 2.2f);
			Say($"  fan at z {machine.fan.transform.localEulerAngles.z % 360:0}, camera x {Find("tk2dCamera").localPosition.x:0.##}, MachineSound playing: {Find("MachineSound").GetComponent<AudioSource>().isPlaying}");
			Say($"  the tray hands out {Item(i).name} to drag: {Item(i).GetComponent<PackBatDrag>() != null}");
			Drag(Item(i), Find("RightMach").position);
			Frames.Run(3.5f);
			Say($"  {Item(i).name} carried to {Item(i).transform.localPosition}; P{Item(i).name} shown: {Find("P" + Item(i).name).GetComponent<tk2dSprite>().color.a == 1}");
		}
		Frames.Run(2.5f);
		var sprite = Find("OnButton").GetComponent<tk2dSprite>();
		Say($"  machine on: {PackBatObj.OnStatus}, MachineSound playing: {Find("MachineSound").GetComponent<AudioSource>().isPlaying}, on button shows \"{sprite.Collection.spriteNames[sprite.spriteId]}\"");
		Next();
		Say($"  camera back at x {Find("tk2dCamera").localPosition.x}");
		return machine;
	}

	public static FinalObj Finish()
	{
		Say("== Finish screen");
		var final = Scenes.Final();
		var drop = Find("Drop");
		for (int i = 0; i < 5; i++)
		{
			Frames.Run(0.5f);
			Say($"  Flavoured at x {Find("Flavoured").localPosition.x:0.##}, Belt running: {Find("Belt").GetComponent<tk2dSpriteAnimator>().isPlaying}; drop at {drop.localPosition}, tilted to z {drop.localEulerAngles.z:0.##}");
		}
		Say("  the scene calls Adding");
		final.Adding();
		Frames.Run(2);
		Say($"  {Item(0).name} slid in to {Item(0).transform.localPosition}");
		Say("  next raised twice");
		FinalObj.next = true;
		Frames.Run(0.5f);
		FinalObj.next = true;
		Frames.Run(3);
		Say($"  next button at {Find("NextBtn").localPosition}");
		Tap(GameObject.Find("RateUs"));
		Tap(GameObject.Find("Replay"));
		Tap(GameObject.Find("Home"));
		return final;
	}
}
