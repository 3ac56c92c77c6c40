// The start: does Unity's part for the game's scripts with the stand-in in stubs/. It builds the
// objects of the "menu" and "game" scenes that the scripts reference, as the scene files would,
// runs frames and presses what a player presses.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The "menu" scene: a MenuManager with its panels and the locks of levels 0 to 9.</summary>
	public static MenuManager Menu()
	{
		MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
		menu.textLoading = Hidden("textLoading");
		menu.not = Hidden("not");
		menu.modes = new GameObject("modes");
		menu.lvls = Hidden("lvls");
		menu.locked = new GameObject[10];
		for (int i = 0; i < menu.locked.Length; i++) {
			menu.locked[i] = new GameObject("locked" + i);
		}
		return menu;
	}

	/// <summary>The "game" scene's "GameManager" object with its UI, the mission sound and the "Player".</summary>
	public static GameManager Game()
	{
		GameObject manager = new GameObject("GameManager");
		GameManager gm = manager.AddComponent<GameManager>();
		gm.CurrencyText = Ui<Text>("CurrencyText");
		manager.AddComponent<PlayerController>();
		UpgradeManager upgrades = manager.AddComponent<UpgradeManager>();
		upgrades.barHealthUpgrade = Ui<Image>("barHealthUpgrade");
		upgrades.barWaterUpgrade = Ui<Image>("barWaterUpgrade");
		upgrades.barAgilityUpgrade = Ui<Image>("barAgilityUpgrade");
		upgrades.barFoodUpgrade = Ui<Image>("barFoodUpgrade");
		upgrades.healthCountText = Ui<Text>("healthCountText");
		upgrades.waterCountText = Ui<Text>("waterCountText");
		upgrades.agilityCountText = Ui<Text>("agilityCountText");
		upgrades.foodCountText = Ui<Text>("foodCountText");
		upgrades.btnHeal = Hidden("btnHeal");
		upgrades.btnSwipe = Hidden("btnSwipe");
		upgrades.btnSearch = Hidden("btnSearch");
		upgrades.btnHornClose = new GameObject("btnHornClose");
		upgrades.btnHornOpen = new GameObject("btnHornOpen");
		upgrades.textCoin = new GameObject("textCoin");
		upgrades.HornObject = new GameObject("HornObject");
		upgrades.SkillsCostTexts = new[] { new GameObject("healCost"), new GameObject("swipeCost"), new GameObject("searchCost") };
		MissionManager missions = manager.AddComponent<MissionManager>();
		missions.misText = Ui<Text>("misText");
		missions.misProgress = Ui<Text>("misProgress");
		missions.misCountText = Ui<Text>("misCountText");
		missions.misWindow = new GameObject("misWindow");
		missions.misBtn = new GameObject("misBtn");
		Ui<AudioSource>("soundMissionActive");
		new GameObject("Player");
		return gm;
	}

	/// <summary>A horse with its animation, skin, colliders and the plane that marks a neutral one.</summary>
	public static allyScript Horse(string tag, Vector3 position)
	{
		GameObject body = new GameObject("horse") { tag = tag };
		body.transform.position = position;
		allyScript horse = body.AddComponent<allyScript>();
		horse.anim = body.AddComponent<Animation>();
		horse.mat = body.AddComponent<SkinnedMeshRenderer>();
		horse.mat.sharedMaterial = new Material();
		horse.horseTexture = new[] { new Texture(), new Texture() };
		horse.stayAnims = new[] { "Horse_Armature|horse_eat", "Horse_Armature|horse_stay" };
		horse.turnSpeed = 90f;
		horse.damage = 10f;
		horse.plane = new GameObject("plane");
		horse.plane.transform.parent = body.transform;
		body.AddComponent<SphereCollider>().enabled = false;
		body.AddComponent<CapsuleCollider>();
		body.AddComponent<Rigidbody>();
		return horse;
	}

	static GameObject Hidden(string name)
	{
		GameObject panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	static T Ui<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
}

public static class Program
{
	const float Frame = 0.02f;

	static void Main()
	{
		Scenes.Menu();
		Host.RunFrame(Frame);
		// The player presses level 1.
		Object.FindObjectOfType<MenuManager>().LoadLevel(1);
		if (Host.LevelAsked != "game") {
			return;
		}
		Scenes.Game();
		allyScript horse = Scenes.Horse("neutral", new Vector3(5f, 0f, 5f));
		for (int i = 0; i < 250; i++) {
			Host.RunFrame(Frame);
		}
		Vector3 p = horse.transform.position;
		string doing = horse.anim.IsPlaying("Horse_Armature|horse_walk") ? "walking" : "grazing";
		System.Console.WriteLine("After 5 s the horse is " + doing + " at (" + p.x.ToString("F2") + ", " + p.z.ToString("F2") + ")");
	}
}
