// The scenes, built in code as Unity would load them: scene 0 is the main menu, scenes 1 to 10
// are the levels, all of one layout with every feature on.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Utility;

public static class Scenes
{
	/// <summary>
	/// Called by Engine.Load after the scene lists were cleared. Every scene gets the camera,
	/// analytics and UnityAds objects first. Level does not receive the number, so each nonzero
	/// level builds the same layout and differs only in its returned name, e.g. 4 gives "Level 4".
	/// </summary>
	public static string Build(int level)
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<AudioListener>();
		new GameObject("GAv4").AddComponent<GoogleAnalyticsV4>();
		GameObject ads = new GameObject("UnityAds");
		ads.AddComponent<UnityAdsSample>();
		if (level == 0) {
			MainMenu();
			return "MainMenu";
		}
		Level(ads);
		return "Level " + level;
	}

	/// <summary>
	/// The GameObject constructor registers the object with Engine. The parent is set before
	/// SetActive. Inactive objects can still be found by Engine.Find for commands, but not by
	/// GameObject.Find.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject Obj(string name, Vector3 position)
	{
		GameObject o = Obj(name);
		o.transform.position = position;
		return o;
	}

	/// <summary>
	/// The plain Collider lets the object be passed as the other object of the enter and exit
	/// commands.
	/// </summary>
	static GameObject Solid(string name, Vector3 position)
	{
		GameObject o = Obj(name, position);
		o.AddComponent<Collider>();
		return o;
	}

	static void MainMenu()
	{
		GameObject menuObject = Obj("Menu");
		menuObject.AddComponent<AudioSource>();
		MainMenuController menu = menuObject.AddComponent<MainMenuController>();
		// The main panel starts inactive, and Loading's activepanel refers to that same object.
		menu.MainPanel = Obj("MainPanel", null, false);
		Obj("Loading").AddComponent<loading>().activepanel = menu.MainPanel;
		menu.LevelSelectionPanel = Obj("LevelSelectionPanel", null, false);
		menu.LevelsButton = new GameObject[10];
		menu.LockSprites = new GameObject[10];
		// Index i holds LevelButton(i + 1): ten buttons under the selection panel, each starting
		// non-interactable, with a LockSprite child of the same number.
		for (int i = 0; i < 10; i++) {
			menu.LevelsButton[i] = Obj("LevelButton" + (i + 1), menu.LevelSelectionPanel);
			menu.LevelsButton[i].AddComponent<Button>().interactable = false;
			menu.LockSprites[i] = Obj("LockSprite" + (i + 1), menu.LevelsButton[i]);
		}
		menu.LoadingSplash = Obj("LoadingSplash");
		menu.loadingbar = Obj("LoadingBar", menu.LoadingSplash).AddComponent<Slider>();
		menu.LoadingSplash_levelselection = Obj("LevelLoadingSplash", null, false);
		menu.loadingbar_levelselction = Obj("LevelLoadingBar", menu.LoadingSplash_levelselection).AddComponent<Slider>();
		menu.logo = Obj("Logo", null, false);
		menu.logo.AddComponent<EasyTween>();
	}

	static void Level(GameObject ads)
	{
		// The name "GameManager" matters: EnemyAI and HealthManager look it up with
		// GameObject.Find, which skips inactive objects, so it must stay active and keep this
		// name.
		GameManager gm = Obj("GameManager").AddComponent<GameManager>();
		GameObject uiObject = Obj("UIController");
		UIController ui = uiObject.AddComponent<UIController>();
		ui.gameManager = gm;
		ui.unityads = ads;
		ui.setTimeScale = 0;
		ui.InGameUI = Obj("InGameUI", null, false);
		ui.PausePanel = Obj("PausePanel", null, false);
		ui.LevelCompleteP = Obj("LevelCompleteP", null, false);
		ui.LevelFailedP = Obj("LevelFailedP", null, false);
		ui.briefPanel = Obj("BriefPanel");
		ui.levelStartPanel = Obj("LevelStartPanel");
		ui.loading = Obj("LoadingPanel", null, false);
		ui.loadingslider = Obj("LoadingSlider", ui.loading).AddComponent<Slider>();
		// One object serves both as the UI's TD_HUD and the manager's ThirdpersonHud, under
		// InGameUI, so it is hidden while InGameUI is inactive.
		ui.TD_HUD = gm.ThirdpersonHud = Obj("ThirdPersonHUD", ui.InGameUI);
		ui.car_HUD = Obj("CarHUD", ui.InGameUI, false);
		gm.Firstpersonhud = Obj("FirstPersonHUD", ui.InGameUI, false);

		gm.UIController = uiObject;
		gm.timerText = Obj("TimerText", ui.InGameUI).AddComponent<Text>();
		gm.Level_clockTime = 60;
		gm.allowTimer = true;
		gm.explode = true;
		gm.explosion = Obj("Explosion", null, false);
		gm.timerTickSound = Obj("TimerTickSound", null, false);
		gm.TimerParticle = Obj("TimerParticle", null, false);
		gm.alarmSound = Obj("AlarmSound", null, false);
		gm.alarmLights = Obj("AlarmLights", null, false);
		gm.detectedSplash = Obj("DetectedSplash", null, false);
		gm.rain = true;
		gm.isEnemies = true;
		gm.completeIfEnemiesDefeated = true;
		// Two, matching the two guards; HealthManager writes the count as defeated over this, e.g.
		// "1 / 2" after the first guard falls.
		gm.levelEnemies = 2;
		gm.Currentenemydeath = Obj("EnemyCount", ui.InGameUI).AddComponent<Text>();
		gm.itemCollectionLevel = true;
		// Two, matching the two trees built below.
		gm.totalItemsToCollect = 2;

		// The player stands at the origin with no follow target. The "Player" tag is what EnemyAI
		// checks when its trigger is entered.
		GameObject player = Character("ThirdPersonController", new Vector3(0, 0, 0), null);
		player.tag = "Player";
		player.AddComponent<ThirdPersonUserControl>();
		player.AddComponent<WeaponManagerScript>();
		player.AddComponent<PlayerScript>();
		CharacterManager characters = Obj("CharacterManager").AddComponent<CharacterManager>();
		characters.firstCharacter = gm.ThirdPersonPlayer = player;
		// The other two characters follow the player with a stopping distance of 3. From (-2, 0,
		// -2) the distance is about 2.83, under 3, so they stay put until the player moves away.
		characters.secondCharacter = Character("Character2", new Vector3(-2, 0, -2), player);
		characters.thirdCharacter = Character("Character3", new Vector3(2, 0, -2), player);
		// The UI's AudioSource is added here; the player's comes from Character.
		gm.audioToDisable = new[] { uiObject.AddComponent<AudioSource>(), player.GetComponent<AudioSource>() };
		gm.ThirdCamera = Obj("ThirdPersonCamera");
		gm.firspersonplayer = gm.Firstpersonwhole = Obj("FirstPersonRig");
		gm.wp = gm.Firstpersonwhole.AddComponent<PlayerWeapons>();
		gm.wp.pistol = Obj("Pistol", gm.Firstpersonwhole, false);

		GameObject brokenTree = Obj("BrokenTree", null, false);
		GameObject woodPopup = Obj("WoodPopup", null, false);
		Text woodText = Obj("WoodText", woodPopup).AddComponent<Text>();
		AudioClip treeCut = new AudioClip { name = "TreeCut" };
		// Two trees at (10, 0, 0) and (0, 0, 10) share one broken-tree object, popup, text and
		// clip. The same array, in this order, becomes the arrow's targets.
		Transform[] trees = { Solid("Tree1", new Vector3(10, 0, 0)).transform, Solid("Tree2", new Vector3(0, 0, 10)).transform };
		foreach (Transform t in trees) {
			t.gameObject.AddComponent<AudioSource>();
			TreeScript tree = t.gameObject.AddComponent<TreeScript>();
			tree.gameManager = gm;
			tree.brokenTreeObject = brokenTree;
			tree.treeCutSound = treeCut;
			tree.woodPoppup = woodPopup;
			tree.woodText = woodText;
		}
		gm.arrow = Obj("Arrow").AddComponent<LookAt>();
		gm.arrow.targets = trees;

		Transform[] waypoints = { Obj("Waypoint1", new Vector3(20, 0, 0)).transform, Obj("Waypoint2", new Vector3(20, 0, 10)).transform };
		// Guard1 starts at (20, 0, 10), 10 units from Waypoint1, its first target. At speed 0.5
		// with stopping distance 0, it comes within 1 unit after 9 / 0.5 = 18 seconds and then
		// heads for Waypoint2.
		GameObject[] guards = { Guard("Guard1", new Vector3(20, 0, 10), waypoints), Guard("Guard2", new Vector3(22, 0, 10), waypoints) };
		stop_police police = Obj("PoliceStop").AddComponent<stop_police>();
		police.policestop = guards;
		police.active = new[] { Obj("StopHint1", null, false), Obj("StopHint2", null, false) };
		Obj("Image (1)").AddComponent<TweenScale>().enabled = false;

		GameObject car = Obj("Car", new Vector3(-10, 0, 0));
		car.tag = "Car";
		// Tagged "Car", with its extra behaviour and the passenger door collider starting
		// disabled.
		car.AddComponent<Rigidbody>().drag = 1;
		car.AddComponent<MonoBehaviour>().enabled = false;
		Obj("PassengerDoor", car).AddComponent<BoxCollider>().enabled = false;
		ui.car = car;

		// Without a position the bonus zone sits at the origin, where the player starts.
		PointOfInterest bonus = Obj("TimeBonusZone").AddComponent<PointOfInterest>();
		bonus.timeincrease = true;
		// The finish zone at (30, 0, 30) is also the target of the 2D arrow, which measures its
		// angle from the current character.
		PointOfInterest finish = Obj("FinishZone", new Vector3(30, 0, 30)).AddComponent<PointOfInterest>();
		finish.completecall = true;
		gm.arrow2D = Obj("Arrow2D").AddComponent<LookAt2D>();
		gm.arrow2D.target = finish.transform;
		finish.active_object = new[] { Obj("FinishFlag", null, false), Obj("FinishLights", null, false) };
		finish.deactivate_object = new[] { bonus.gameObject, gm.arrow2D.gameObject };

		// The cutscene object starts inactive, so its Start and Update do not run until it is
		// activated. InGameUI and TD_HUD are in both its disable-before and enable-after lists.
		EndCutscene cutscene = Obj("EndCutscene", null, false).AddComponent<EndCutscene>();
		cutscene.cutsceneTime = 5;
		cutscene.setTimeScale = 1;
		cutscene.DisableBeforeCutscene = new[] { ui.InGameUI, ui.TD_HUD };
		cutscene.EnableAfterCutscene = new[] { ui.InGameUI, ui.TD_HUD };
		cutscene.DisableAfterCutscene = new[] { cutscene.gameObject, ui.briefPanel };
	}

	static GameObject Character(string name, Vector3 position, GameObject follow)
	{
		GameObject c = Solid(name, position);
		c.AddComponent<Animator>();
		c.AddComponent<AudioSource>();
		c.AddComponent<NavMeshAgent>().stoppingDistance = 3;
		AICharacterControl ai = c.AddComponent<AICharacterControl>();
		if (follow) ai.target = follow.transform;
		return c;
	}

	static GameObject Guard(string name, Vector3 position, Transform[] waypoints)
	{
		GameObject g = Solid(name, position);
		g.AddComponent<Animator>();
		g.AddComponent<NavMeshAgent>().speed = 0.5f;
		g.AddComponent<AICharacterControl>();
		g.AddComponent<EnemyAI>();
		// Health 1000 takes 100 punches at PlayerScript's default 10, or 10 shots at
		// WeaponManagerScript's default 100.
		g.AddComponent<HealthManager>().health = 1000;
		g.AddComponent<RunCirclesNavMesh>().waypoint = waypoints;
		return g;
	}
}
