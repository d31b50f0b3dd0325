// The four scenes, built in code: only the objects that the scripts look up or bind, as the
// editor's scenes would hold them, with the buttons wired to their handlers.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Array order is the build index that Engine.Load passes to OnLevelWasLoaded: SplashScene 0,
	/// MainMenu 1, LevelSelection 2, GamePlay 3.
	/// </summary>
	public static readonly (string name, Action build) [] all = {
		("SplashScene", SplashScene), ("MainMenu", MainMenu), ("LevelSelection", LevelSelection), ("GamePlay", GamePlay)
	};

	/// <summary>
	/// The GameObject constructor registers the object with the engine. An object created inactive
	/// therefore still exists for the engine's own lookups.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
		var g = new GameObject (name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Each component gets an object of its own, and the component takes that object's name.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, string tag = "Untagged", bool active = true) where T : Component, new () {
		return Make (name, parent, tag, active).AddComponent<T> ();
	}

	static Button Press (string name, Action press, GameObject parent = null, bool active = true) {
		var button = Add<Button> (name, parent, active: active);
		button.onClick = press;
		return button;
	}

	// A hidden HUD image holding one text.
	static GameObject Panel (string name, string text) {
		// The text child stays activeSelf but is not active in the hierarchy until the panel is
		// shown, so GameObject.Find misses it until then.
		var panel = Make (name, active: false);
		panel.AddComponent<Image> ();
		Add<Text> (text, panel);
		return panel;
	}

	static void SplashScene () {
		var sound = Add<SoundManager> ("SoundManager");
		// These clip names are what AudioSource prints, as in the "sound LevelComplete" line the
		// tests look for.
		sound.BgSound = sound.gameObject.AddComponent<AudioSource> ();
		sound.BgSound.clip = new AudioClip ("BgMusic");
		sound.ButtonClickedSound = new AudioClip ("ButtonClicked");
		sound.LevelCOmpleteSound = new AudioClip ("LevelComplete");
		sound.LevelFailSound = new AudioClip ("LevelFail");
		Add<AdsManager> ("AdsManager");
		Add<PluginManager> ("PluginManager");
		// The first product is the one RestorePurchases delivers; once paid, it sets showAds to 0.
		Add<IAPManager> ("IAPManager").nonConsumableProduct = new [] { "noads" };
	}

	static void MainMenu () {
		var menu = Add<MainMenuManager> ("MainMenuManager");
		menu.LoadingImage = Add<Image> ("LoadingImage", active: false);
		Add<KTGameCenter> ("KTGameCenter");
		Press ("Play", menu.PlayButtonPressed);
		Press ("RateUs", menu.Rateus);
		Press ("MoreGames", menu.MoreGames);
		Press ("NoAds", menu.NoAds);
		Press ("Restore", menu.RestorePurcase);
		Press ("LeaderBoard", menu.LeaderBoard);
		Press ("RewardVideo", menu.RewardVideo);
	}

	static void LevelSelection () {
		var selection = Add<LevelSelectionManager> ("LevelSelectionManager");
		selection.loadingImage = Add<Image> ("LoadingImage", active: false);
		// All seven level buttons start locked, and Command ignores presses on them while
		// interactable is false.
		for (int level = 1; level <= 7; level++) {
			// Each lambda needs its own copy of the number. The for variable is shared, so
			// capturing level directly would make every button pass 8.
			int n = level;
			Press ("Level_" + n, () => selection.Level_Selection (n)).interactable = false;
		}
		Press ("Back", selection.BackPressed);
	}

	static void GamePlay () {
		var manager = Add<GamePlayManager> ("GamePlayManager");
		var ui = Add<GamePlayUi> ("GamePlayUi");
		manager.RccCamera = Add<RCC_Camera> ("RccCamera").gameObject;
		manager.RevolvingCamera = Make ("RevolvingCamera", tag: "RevolvingCamera");
		manager.Rcc_Controls = Make ("RccControls", active: false);
		manager.TPC_Controls = Make ("TpcControls", active: false);
		// The fire button sits under the hidden TPC controls, so it can be found only while they
		// are shown. Its release is wired apart, so the button can be held.
		Press ("FireButton", ui.FirePressed, manager.TPC_Controls).onRelease = ui.FireReleased;
		manager.FireParticles = Make ("FireParticles");
		Add<ParticleSystem> ("BulletParticle");

		Press ("Pause", ui.PausePressed);
		var pause = Add<Image> ("PauseImage", active: false).gameObject;
		Press ("Resume", ui.ResumePressed, pause);
		Press ("Restart", ui.RestartPressed, pause);
		Press ("Home", ui.HomePressed, pause);
		var complete = Add<Image> ("LevelCompleteImage", active: false).gameObject;
		// The pause, complete and fail panels each hold their own Restart or Home. GameObject.Find
		// returns the one under the shown panel, because children of hidden panels are not active
		// in the hierarchy.
		Press ("Next", ui.NextPressed, complete);
		Press ("Home", ui.HomePressed, complete);
		var fail = Add<Image> ("LevelFailImage", active: false).gameObject;
		Press ("Restart", ui.RestartPressed, fail);
		Press ("Home", ui.HomePressed, fail);
		Press ("Ok", ui.OkPressed, Panel ("ObjectiveImage", "ObjectiveText"));
		Add<Image> ("LoadingImage", active: false);
		var bar = Add<Image> ("TaskCompleteBAR", active: false).gameObject;
		bar.AddComponent<TaskCompleteAnimation> ();
		var animation = bar.AddComponent<Animation> ();
		// With length 3, the bar calls TaskCompleted on its behaviours after 3 seconds of scaled
		// time shown in one stretch: 180 frames at timeScale 1.
		animation.length = 3;
		animation.functionName = "TaskCompleted";
		Panel ("TimerImage", "TimerText").AddComponent<TimeManager> ();
		Panel ("NumberOf_Fires", "NoofFiresText");
		Panel ("NumberOfZombies", "NoOfZombiesText");
		Panel ("HealthImage", "HealthText");
		Press ("DoorTOEnter", ui.CarEnterButtonPressed, active: false).gameObject.AddComponent<Image> ();
		Add<Image> ("WaterBarInner", Add<Image> ("WaterBar", active: false).gameObject);
		Press ("WaterButton", ui.WaterPressed, active: false).onRelease = ui.WaterReleased;
		Press ("RespawnButton", manager.CarReset, active: false);
		// Indexed by level: the tests see the third text on level 3 and the fourth on level 4.
		ui.ObjectiveTexts = new [] {
			"Reach the car, get in and drive it to the target.",
			"Ram the enemy car until its damage bar is empty.",
			"Crush 8 zombies before the time runs out.",
			"Put out the 5 fires before the water runs out.",
			"Take the truck and ram the enemy until its damage bar is empty.",
			"Crush 12 zombies before the time runs out.",
			"Ram the enemy car until its damage bar is empty before the time runs out."
		};

		// Level n is Levels[n - 1], and every level starts hidden.
		manager.Levels = Enumerable.Range (1, 7).Select (n => Make ("Level" + n, active: false)).ToArray ();
		var level1 = manager.Levels [0];
		manager.TpcObject = Make ("Tpc", level1, "Player");
		manager.TpcObject.AddComponent<CharacterCollision> ();
		manager.Lvl1_Car_Without_RCC = Make ("Car1", level1);
		manager.Lvl1_Car_with_RCC = Car ("RccCar1", level1, false);
		Add<OnTrigger> ("CarZone", level1);
		Add<OnTrigger> ("TargetZone", level1);
		var points = Add<PointsHighlighted> ("Points", level1);
		// Only Point0 is shown at first.
		points.Points = new [] { Make ("Point0", points.gameObject), Make ("Point1", points.gameObject, active: false) };
		Zombies (level1, 2);
		// Enemies exist only in levels 2, 5 and 7, each with a damage bar tagged EnemyDamageBar in
		// the same level.
		foreach (int n in new [] { 2, 5, 7 }) {
			var enemy = Make ("Enemy" + n, manager.Levels [n - 1], "Enemy");
			enemy.AddComponent<Rigidbody> ();
			enemy.AddComponent<CarHitEnemy> ();
			Add<Image> ("DamageBar" + n, manager.Levels [n - 1], "EnemyDamageBar");
		}
		Car ("RccCar2", manager.Levels [1]);
		Car ("RccCar3", manager.Levels [2]);
		Zombies (manager.Levels [2], 8);
		// The water particle is a child of level 4's car and starts stopped, so spray from it does
		// nothing until it plays.
		Add<WaterCollision> ("WaterParticle", Car ("Car4", manager.Levels [3])).gameObject.AddComponent<ParticleSystem> ();
		for (int i = 1; i <= 5; i++) {
			var fire = Add<ParticleSystem> ("Fire4_" + i, manager.Levels [3], "Particle");
			fire.startLifetime = 1;
			fire.Play ();
		}
		manager.Lvl5_Truck_without_RCC = Make ("Truck5", manager.Levels [4]);
		manager.Lvl5_RCC_Truck = Car ("RccTruck5", manager.Levels [4], false);
		Car ("RccCar6", manager.Levels [5]);
		Zombies (manager.Levels [5], 12);
		Car ("RccCar7", manager.Levels [6]);
		// Checkpoints sit at (0, 0, 100), away from the origin where the cars stand, so a respawn
		// onto one shows as a moved car.
		for (int n = 2; n <= 7; n++)
			Add<SpawnTrigger> ("Checkpoint" + n, manager.Levels [n - 1]).transform.position = new Vector3 (0, 0, 100);

		// As the editor binds GamePlayUi's public fields: each to the component of the object
		// that carries the field's name.
		foreach (var field in typeof (GamePlayUi).GetFields ().Where (f => f.FieldType.IsSubclassOf (typeof (Component)))) {
			// Searches every engine object, hidden ones included, in creation order and ignoring
			// case. First throws if no object has the field's name, so every Component field of
			// GamePlayUi needs a matching object.
			var holder = Engine.objects.First (g => string.Equals (g.name, field.Name, StringComparison.OrdinalIgnoreCase));
			// The field's own type picks the component: a Text field takes that object's Text, not
			// its Transform.
			field.SetValue (ui, holder.components.First (field.FieldType.IsInstanceOfType));
		}
	}

	// A player car: tagged Player, driven by the car asset, and it crushes zombies.
	static GameObject Car (string name, GameObject level, bool active = true) {
		var car = Make (name, level, "Player", active);
		car.AddComponent<RCC_CarControllerV3> ();
		car.AddComponent<Rigidbody> ();
		car.AddComponent<OnTrigger> ();
		return car;
	}

	static void Zombies (GameObject level, int count) {
		for (int i = 1; i <= count; i++)
			Add<DamageManager> ("Zombie" + level.name.Substring (5) + "_" + i, level, "Flesh");
	}
}
