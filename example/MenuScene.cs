// The start: does Unity's part. It builds the menu scene in code, then passes typed commands to the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
	// A button's Button component, when it has one, and what its onClick calls.
	static readonly Dictionary<string, (Button button, Action onClick)> buttons = new Dictionary<string, (Button, Action)>();
	/// <summary>
	/// screens holds the seven screen objects, indexed by the numbers ActionHandler.setUIScreen
	/// takes; shown lists, in a fixed order, every object whose activeSelf Shown reports.
	/// </summary>
	static GameObject[] screens, shown;

	static GameObject Make(string name, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>
	/// A sprite that carries only a name, so Shown can print which sprite an Image holds.
	/// </summary>
	static Sprite Blank(string name) => new Sprite { name = name };

	/// <summary>Loads the menu scene with screen 1, the main menu, active, and runs its first frame.</summary>
	public static Game_Controller Build()
	{
		// Clearing the engine and the button table lets Build run again, as each test does,
		// without the previous scene's scripts, invokes or buttons.
		Engine.Clear();
		buttons.Clear();
		screens = Enumerable.Range(0, 7).Select(i => Make("Screen" + i, false)).ToArray();

		GameObject controllerObject = Make("Game_Controller");
		// Its object is active, so AddComponent sends Awake at once and
		// Singleton<Game_Controller>.Instance is set before any other script looks it up.
		Game_Controller controller = controllerObject.AddComponent<Game_Controller>();
		controller.ref_soundController = controllerObject.AddComponent<SoundController>();
		controller.ref_soundController.ref_ClickSound = Make("click").AddComponent<AudioSource>();
		controller.ref_soundController.ref_BackgroundMusic = Make("music").AddComponent<AudioSource>();
		// setUIScreen finds the screens through the Game_Controller's own object, so ActionHandler
		// must sit on that object.
		controllerObject.AddComponent<ActionHandler>().UI_Screens = screens;
		controller.ref_TopBarUI = Make("TopBar").AddComponent<TopBarUI>();
		controller.ref_TopBarUI.MainMenu_Button = Make("MainMenu_Button");
		controller.ref_TopBarUI.Other_Button = Make("Other_Button", false);

		// Screen 1 is still inactive here, so MainMenuUI gets no Awake or OnEnable until it is
		// activated at the end of Build, after all its fields are set.
		MainMenuUI mainMenu = screens[1].AddComponent<MainMenuUI>();
		mainMenu.SettingDialouge = Make("Setting");
		mainMenu.ExitDialouge = Make("Exit");
		mainMenu.Video_Dialouge = Make("Video");
		mainMenu.Daily_Panel = Make("Daily", false);
		mainMenu.Language_Pannel = Make("Language");
		mainMenu.removeAdsButton = Make("removeAds");
		// Each foreach iteration has its own name variable, so each lambda passes its own button's
		// name. These buttons get no Button component, so Do never treats them as locked.
		foreach (string name in "Play MoreApps RateUs Setting FreeCoins Exit Daily_Reward Game_Featured Language".Split(' '))
			buttons[name] = (null, () => mainMenu.ButtonClicked(name));

		Level_SelectionUI levelSelection = screens[2].AddComponent<Level_SelectionUI>();
		screens[2].AddComponent<Animal_Selection_Handler>();
		levelSelection.NormalSprite = Blank("normal");
		levelSelection.ClickedSprite = Blank("clicked");
		levelSelection.LoadingScreen = Make("LoadingScreen");
		levelSelection.loadingPopup = Make("loadingPopup", false);
		levelSelection.Level_Gold_Reward = Make("Gold").AddComponent<Text>();
		levelSelection.Level_Cash_Reward = Make("Cash").AddComponent<Text>();
		levelSelection.Level_Reward_Description = Make("Description").AddComponent<Text>();
		levelSelection.ref_total_levels = new Level_SelectionUI.Levels_Meta[8];
		levelSelection.Rewarded_Texts = new Level_SelectionUI.Level_Reward_Texts[8];
		for (int i = 0; i < 8; i++)
		{
			// Copied on each pass because lambdas that used i would all share it and see its value
			// after the loop ends.
			int levelNO = i + 1;
			GameObject level = Make("Level" + levelNO);
			level.AddComponent<Image>().sprite = levelSelection.NormalSprite;
			// A real Button, so Do can refuse the click while its enabled is false, which marks
			// the level as locked.
			buttons[level.name] = (level.AddComponent<Button>(), () => levelSelection.ButtonClicked(levelNO));
			levelSelection.ref_total_levels[i] = new Level_SelectionUI.Levels_Meta { ref_level = level, ref_lockImg = Make("Lock" + levelNO) };
			// Rewards grow with the level number: Level3 gets "300 gold", "150 cash" and "Level 3
			// reward".
			levelSelection.Rewarded_Texts[i] = new Level_SelectionUI.Level_Reward_Texts
			{
				L_Gold_Reward = levelNO * 100 + " gold", L_Cash_Reward = levelNO * 50 + " cash", L_Reward_Description = "Level " + levelNO + " reward"
			};
		}
		buttons["Next"] = (null, () => levelSelection.BasicButtonClick("Next"));
		// A click on a key such as "Level5()" calls the public parameterless method of that name
		// on levelSelection through reflection.
		foreach (string method in "level1 level2 level3 level4 Level5 Level6 Level7 Level8".Split(' '))
			buttons[method + "()"] = (null, () => typeof(Level_SelectionUI).GetMethod(method).Invoke(levelSelection, null));

		loadingScene loading = screens[3].AddComponent<loadingScene>();
		loading.ref_selectSceneType = loadingScene.SceneType.mainUI;
		loading.ref_Image = Make("Spinner");
		loading.ref_sceneList = new[] { "Mission1", "Mission2", "Mission3" };
		loading.BG_Image = Make("Background").AddComponent<Image>();
		loading.Bg_Sprites = "English Chinese Dutch Japanese Portuguese French Arabic".Split(' ').Select(Blank).ToArray();

		shown = screens.Concat(new[] { controller.ref_TopBarUI.MainMenu_Button, controller.ref_TopBarUI.Other_Button, mainMenu.SettingDialouge, mainMenu.ExitDialouge,
			mainMenu.Video_Dialouge, mainMenu.Daily_Panel, mainMenu.Language_Pannel, mainMenu.removeAdsButton, levelSelection.LoadingScreen, levelSelection.loadingPopup })
			.Concat(levelSelection.ref_total_levels.Select(level => level.ref_lockImg)).ToArray();
		// Activated last, so MainMenuUI's Awake and OnEnable run with every reference in place;
		// Engine.Frame then sends the first Start and Update.
		screens[1].SetActive(true);
		Engine.Frame();
		return controller;
	}

	/// <summary>Carries out one typed command.</summary>
	public static void Do(string command)
	{
		// Commands are "wait seconds", "screen number" or "click name". Seconds are read with the
		// invariant culture, so a dot is the decimal sign in every locale; with Step 0.02, "wait
		// 0.06" runs three frames.
		string[] words = command.Split(' ');
		if (words[0] == "wait")
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words[0] == "screen")
			ActionHandler.setUIScreen(int.Parse(words[1]));
		else if (words[0] != "click" || !buttons.TryGetValue(words[1], out var button))
			Console.WriteLine("no such command or button: " + command);
		else if (button.button != null && !button.button.enabled)
			Console.WriteLine(words[1] + " is locked: the click is ignored");
		else
			button.onClick();
	}

	/// <summary>What a player would see: the objects shown, then the level screen and the loading screen.</summary>
	static string Shown()
	{
		Level_SelectionUI levelSelection = screens[2].GetComponent<Level_SelectionUI>();
		loadingScene loading = screens[3].GetComponent<loadingScene>();
		// BG_Image.sprite stays null until loadingScene sets one, hence the ?.; each level shows
		// its sprite's name, normal or clicked.
		return "shown: " + string.Join(" ", shown.Where(o => o.activeSelf).Select(o => o.name)) + "\nlevels: "
			+ string.Join(" ", levelSelection.ref_total_levels.Select(l => l.ref_level.GetComponent<Image>().sprite.name)) + " | selected " + Singleton<Game_Controller>.Instance.selected_Level
			+ " | rewards: " + levelSelection.Level_Gold_Reward.text + ", " + levelSelection.Level_Cash_Reward.text + ", " + levelSelection.Level_Reward_Description.text
			+ " | loading: " + loading.BG_Image.sprite?.name + ", spinner " + loading.ref_Image.transform.eulerAngles.z + "°";
	}

	public static void Main()
	{
		Build();
		Console.WriteLine(Shown());
		// Prints the state after every command and stops at the end of standard input.
		for (string command; (command = Console.ReadLine()) != null; Console.WriteLine(Shown()))
			Do(command);
	}
}
