/*
 * Builds each scene's objects for Engine.Load. Register adds the five builders in build order, so
 * MainMenu is index 0, Wave 1, LoadingScene5 2, GamePlay 3 and TimerLevel 4. Each builder creates
 * its objects through the helpers at the end and links the scripts' fields to the objects, sounds
 * and buttons they use. It also wires each button to a script method. Objects created inactive,
 * and their scripts, only wake once something activates them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the scene files would hold them. Art is blank, named
/// placeholders; a button's or a toggle's handler is what the scene wires to it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order is the animal numbering: index i is animal i+1 in SelectAnimal and names the
	/// herds, maps and attack clips, so animal 2 is Bear, with Bear1 to Bear8, BearMap and
	/// BearAttack.
	/// </summary>
	static readonly string[] animals = { "Stag", "Bear", "Boar", "Wolf", "Fox", "Rhino" };

	public static void Register()
	{
		Engine.scenes.Clear();
		Engine.scenes.Add(("MainMenu", MainMenu));
		Engine.scenes.Add(("Wave", Wave));
		Engine.scenes.Add(("LoadingScene5", LoadingScene5));
		Engine.scenes.Add(("GamePlay", GamePlay));
		Engine.scenes.Add(("TimerLevel", TimerLevel));
	}

	static void MainMenu()
	{
		UIController ui = Add<UIController>("UIController");
		ui.btnSound = Sound(ui.gameObject, "click");
		SoundController sound = Add<SoundController>("SoundController");
		sound.Musix = Sound(sound.gameObject, "music");
		// One click source, on the UIController object, is shared by the sound controller and both
		// selection panels.
		sound.btnSound = ui.btnSound;
		Add<GameManagerS>("GameManager");
		Add<GoogleMobileAdsDemoScript>("Admob");
		GameObject main = Menu("MainMenu", true, ui.BtnControl, "Play", "Rate", "More");
		sound.music = Add<Toggle>("Music", main);
		sound.music.onValueChanged = sound.ToggleMusic;
		sound.sound = Add<Toggle>("Sound", main);
		sound.sound.onValueChanged = sound.ToggleSound;

		AnimalSelection selectAnimal = Add<AnimalSelection>("SelectAnimal", null, false);
		selectAnimal.btnSound = ui.btnSound;
		// Select passes each index into its own lambda, so button 0, Stag, calls SelectAnimal(1)
		// and button 5, Rhino, calls SelectAnimal(6).
		selectAnimal.animalBtn = animals.Select((name, i) => Button(name, selectAnimal.gameObject, () => selectAnimal.SelectAnimal(i + 1))).ToArray();

		LevelSelection selectLevel = Add<LevelSelection>("SelectLevel", null, false);
		selectLevel.gameObject.AddComponent<Image>();
		selectLevel.gameObject.AddComponent<Mapbg>().bgtexture = animals.Select(name => new Sprite { name = name + "Map" }).ToArray();
		selectLevel.btnSound = ui.btnSound;
		// Fifteen buttons named 0 to 14, each calling LevelLoad with its own number: button "2"
		// calls LevelLoad(2).
		selectLevel.levelBtn = Enumerable.Range(0, 15).Select(i => Button(i.ToString(), selectLevel.gameObject, () => selectLevel.LevelLoad(i))).ToArray();
		Button("Back", selectLevel.gameObject, selectLevel.BtnBack);
		selectLevel.loading = Object("Loading", null, false);

		// AnimalSelection.SelectAnimal hides entries 1 and 2 and shows 3 and 4 by position, so the
		// order main, SelectAnimal, AnimalPanel, SelectLevel, LevelPanel must hold.
		Add<MenuManager>("MenuManager").menu = new[] { main, selectAnimal.gameObject, Object("AnimalPanel", null, false), selectLevel.gameObject, Object("LevelPanel", null, false) };
	}

	static void Wave()
	{
		GameManagerS manager = Add<GameManagerS>("GameManager");
		GameUIController gameUI = manager.gameObject.AddComponent<GameUIController>();
		gameUI.btnSound = Sound(manager.gameObject, "click");
		manager.total_kill_text = Add<Text>("Kills");
		manager.PlayerHealth = Add<Slider>("PlayerHealth");
		manager.PlayerHealth.value = 300;
		manager.EnemyHealth = Add<Slider>("EnemyHealth");
		// Button names repeat across these menus; Program.Find takes the first active one in
		// creation order, so only a showing menu's buttons can be clicked.
		manager.menues = new[]
		{
			Menu("HUD", true, gameUI.BtnControl, "Pause"),
			Menu("PauseMenu", false, gameUI.BtnControl, "Resume", "Retry", "Main"),
			Menu("GameOver", false, gameUI.BtnControl, "Retry", "Main"),
			Menu("LevelUp", false, gameUI.BtnControl, "Next", "Main", "Retrys"),
		};
		Sound(Add<BulletFlySound>("Bullet").gameObject, "bullet");
	}

	static void LoadingScene5()
	{
		Add<MenuManager>("MenuManager").menu = new GameObject[0];
		UIController ui = Add<UIController>("UIController");
		ui.btnSound = Sound(ui.gameObject, "click");
		HintController hint = Add<HintController>("HintController");
		hint.Typingsound = Sound(hint.gameObject, "typing");
		GameObject[] pictures = animals.Select(name => Object(name, null, false)).ToArray();
		hint.Stag = pictures[0];
		hint.Bear = pictures[1];
		hint.Boar = pictures[2];
		hint.Wolf = pictures[3];
		hint.Fox = pictures[4];
		hint.Rhino = pictures[5];
		hint.obj = Add<Text>("Objective");
		// LetsPlay sends "Start" to the UIController, the same path a menu button takes.
		hint.btnLetsPlay = Button("LetsPlay", null, () => ui.BtnControl("Start"));
	}

	static void GamePlay()
	{
		UIController ui = Add<UIController>("UIController");
		ui.btnSound = Sound(ui.gameObject, "click");
		GameController game = Add<GameController>("GameController");
		Sound(game.gameObject, "attack");
		game.TimerSound = Sound(Object("TimerSound"), "tick");
		GameObject hud = Menu("HUD", true, ui.BtnControl, "Pause");
		// Timer, Target and Hint are children of HUD, so hiding HUD hides them too.
		game.timer = Add<Text>("Timer", hud);
		game.target = Add<Text>("Target", hud);
		game.hint = Add<Text>("Hint", hud);
		game.hitText = Object("HitText", null, false);
		game.hit = Add<Image>("Hit");
		// Disabled rather than inactive, so Describe lists it as [hidden] until it is enabled.
		game.hit.enabled = false;
		// Eight hidden objects per animal, Stag1 to Stag8 and so on, in the animals order.
		GameObject[][] herds = animals.Select(name => Enumerable.Range(1, 8).Select(i => Object(name + i, null, false)).ToArray()).ToArray();
		game.Stag = herds[0];
		game.Bear = herds[1];
		game.Boar = herds[2];
		game.Wolf = herds[3];
		game.Fox = herds[4];
		game.Rhino = herds[5];
		game.attack = animals.Select(name => new AudioClip { name = name + "Attack" }).ToArray();
		game.actionPreset = Object("ActionPreset");
		game.player = Object("Player");
		game.player.AddComponent<DamageManager>();
		// Menu positions: 0 Pause_Menu, 1 LevelFail_Menu, 2 LevelComplete_Menu, 3 HUD.
		Add<MenuManager>("MenuManager").menu = new[]
		{
			Menu("Pause_Menu", false, ui.BtnControl, "Resume", "Retry", "Main"),
			Menu("LevelFail_Menu", false, ui.BtnControl, "Retry", "Main"),
			Menu("LevelComplete_Menu", false, ui.BtnControl, "Next", "Main", "Retry"),
			hud,
		};
		Add<GoogleMobileAdsDemoScript>("Admob");
		SoundController sound = Add<SoundController>("SoundController");
		sound.Musix = Sound(sound.gameObject, "music");
	}

	static void TimerLevel()
	{
		Timer timer = Add<Timer>("Timer");
		timer.attack = Sound(timer.gameObject, "attack").clip;
		timer.hint = Object("Hint");
		// LevelHint is a child of Hint, while Time, Target and Pause are children of the inactive
		// HUD and stay hidden until HUD is activated.
		timer.lvlhint = Add<GUIText>("LevelHint", timer.hint);
		timer.hud = Object("HUD", null, false);
		timer.time = Add<GUIText>("Time", timer.hud);
		timer.target = Add<GUIText>("Target", timer.hud);
		timer.pause = Add<GUITexture>("Pause", timer.hud);
		timer.hit = Add<GUITexture>("Hit");
		timer.hit.enabled = false;
		timer.gameover = Object("GameOver", null, false);
		timer.levelcomplete = Object("LevelComplete", null, false);
	}

	static GameObject Object(string name, GameObject parent = null, bool active = true)
	{
		// The constructor adds the object to Engine.objects, which Find, Show and the frames all
		// go through.
		GameObject o = new GameObject(name, parent);
		o.activeSelf = active;
		return o;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		// Every call makes a separate object; components share one only when AddComponent is
		// called on it, as the scenes do for sounds.
		return Object(name, parent, active).AddComponent<T>();
	}

	static AudioSource Sound(GameObject o, string clip)
	{
		AudioSource source = o.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	static Button Button(string name, GameObject parent, Action onClick)
	{
		Button button = Add<Button>(name, parent);
		button.onClick = onClick;
		return button;
	}

	static GameObject Menu(string name, bool active, Action<string> control, params string[] buttons)
	{
		GameObject menu = Object(name, null, active);
		foreach (string button in buttons)
			Button(button, menu, () => control(button));
		return menu;
	}
}
