/*
 * Runs the start example's menu scene under xUnit and checks the scripts through typed commands
 * and console output. Open gives each test a fresh scene from MenuScene.Build over its own
 * PlayerPrefs file, redirects Console into output and runs the commands; Do sends more. Timing is
 * checked by waiting set numbers of 0.02-second frames. Assertions read activeSelf,
 * Button.enabled, sprites and texts on the built objects, and lines such as "play sound click" or
 * "load scene" in output.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	/// <summary>
	/// Console output is global, so output holds everything a test prints, which is why the
	/// assembly turns off parallel tests.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	Game_Controller controller;
	GameObject[] screens;

	// The start example's scene, over a PlayerPrefs file of the test's own.
	Game_Controller Open(string saved, params string[] commands)
	{
		// PlayerPrefs.file is static; a new temp file per test keeps saved values from reaching
		// other tests.
		PlayerPrefs.file = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.file, saved);
		Console.SetOut(output);
		controller = MenuScene.Build();
		screens = controller.GetComponent<ActionHandler>().UI_Screens;
		Do(commands);
		return controller;
	}

	void Do(params string[] commands) => Array.ForEach(commands, MenuScene.Do);

	[Theory]
	[InlineData("", 0)]
	[InlineData("removeAds 1", 1)]
	public void MainMenuOpens(string saved, int removeAds)
	{
		MainMenuUI mainMenu = Open(saved).ref_MainMenuUI;
		// The -1 default proves the value was written: an empty file ends with removeAds saved as
		// 0.
		Assert.Equal(removeAds, PlayerPrefs.GetInt("removeAds", -1));
		Assert.Equal(removeAds == 0, mainMenu.removeAdsButton.activeSelf);
		Assert.False(mainMenu.SettingDialouge.activeSelf || mainMenu.ExitDialouge.activeSelf || mainMenu.Video_Dialouge.activeSelf);
		Assert.Contains("play sound music", output.ToString());
	}

	[Theory]
	[InlineData("Play", 2)]
	[InlineData("Language", 6)]
	public void MainMenuShowsAScreenAfterTheClickSound(string button, int screen)
	{
		// Three frames after the click screen 1 still shows, and three more later the new screen
		// shows, so the switch lands between 0.06 and 0.12 seconds.
		Open("", "click " + button, "wait 0.06");
		Assert.True(screens[1].activeSelf);
		Do("wait 0.06");
		Assert.True(screens[screen].activeSelf && !screens[1].activeSelf);
		Assert.Contains("play sound click", output.ToString());
	}

	[Theory]
	[InlineData("Setting")]
	[InlineData("FreeCoins")]
	[InlineData("Daily_Reward")]
	[InlineData("Exit")]
	[InlineData("Game_Featured")]
	public void MainMenuButtonsOpenTheirDialogs(string button)
	{
		MainMenuUI mainMenu = Open("", "click " + button, "wait 0.12").ref_MainMenuUI;
		GameObject dialog = button == "Setting" ? mainMenu.SettingDialouge : button == "FreeCoins" ? mainMenu.Video_Dialouge
			: button == "Exit" ? mainMenu.ExitDialouge : button == "Daily_Reward" ? mainMenu.Daily_Panel : null;
		// Game_Featured has no dialog, so its check falls back on the URL printed by the stub.
		Assert.True(dialog?.activeSelf ?? output.ToString().Contains("open URL https://play.google.com/store/"));
		// Exit is the only one of these buttons that plays no click sound.
		Assert.Equal(button != "Exit", output.ToString().Contains("play sound click"));
	}

	[Fact]
	public void TopBarSwapsItsButtonWhenLeavingAndReturningToTheMainMenu()
	{
		TopBarUI topBar = Open("", "click Play", "wait 0.2").ref_TopBarUI;
		Assert.True(!topBar.MainMenu_Button.activeSelf && topBar.Other_Button.activeSelf);
		// Opened by hand so the return to screen 1 can show that it gets hidden.
		controller.ref_MainMenuUI.Language_Pannel.SetActive(true);
		Do("screen 1");
		Assert.True(topBar.MainMenu_Button.activeSelf && !topBar.Other_Button.activeSelf);
		Assert.False(controller.ref_MainMenuUI.Language_Pannel.activeSelf);
	}

	[Theory]
	[InlineData("Mission2Levels 3", 3)]
	[InlineData("", 1)]
	public void LevelSelectionUnlocksTheSavedLevels(string saved, int unlocked)
	{
		// Set before Play so the level screen reads Mission2Levels; with no saved key only the
		// first level is unlocked.
		Open(saved).selected_Mission = 2;
		Do("click Play", "wait 0.2");
		Level_SelectionUI.Levels_Meta[] levels = controller.ref_Level_SelectionUI.ref_total_levels;
		for (int i = 0; i < 8; i++)
			Assert.Equal((i < unlocked, i >= unlocked), (levels[i].ref_level.GetComponent<Button>().enabled, levels[i].ref_lockImg.activeSelf));
		Assert.Same(controller.ref_Level_SelectionUI.ClickedSprite, levels[0].ref_level.GetComponent<Image>().sprite);
		Assert.Equal(1, controller.selected_Level);
	}

	[Fact]
	public void PickingALevelShowsItsRewardsAndSelectsIt()
	{
		Level_SelectionUI levelSelection = Open("Mission1Levels 2", "click Play", "wait 0.2", "click Level2", "click Level3").ref_Level_SelectionUI;
		Assert.Equal("200 gold|100 cash|Level 2 reward", levelSelection.Level_Gold_Reward.text + "|" + levelSelection.Level_Cash_Reward.text + "|" + levelSelection.Level_Reward_Description.text);
		Assert.Contains("Level3 is locked", output.ToString());
		// The selection changes only after a delay: still 1 right after the click, 2 once 0.12
		// seconds have passed.
		Assert.Equal(1, controller.selected_Level);
		Do("wait 0.12");
		Assert.Equal(2, controller.selected_Level);
	}

	[Fact]
	public void NextShowsTheLoadingScreen()
	{
		Assert.True(Open("", "click Play", "wait 0.2", "click Next", "wait 0.12").ref_MainMenuUI.isplaypressed);
		Assert.True(screens[3].activeSelf && !screens[2].activeSelf);
	}

	[Theory]
	[InlineData("level1", "load scene Lake_Levels")]
	[InlineData("Level8", "load scene Lake_Levels8")]
	public void LevelButtonsLoadTheirScene(string method, string said)
	{
		Open("");
		// Drops what Build printed, so the output holds only the click's line.
		output.GetStringBuilder().Clear();
		Do("click " + method + "()");
		Assert.Equal(said, output.ToString().Trim());
		Assert.True(screens[2].GetComponent<Level_SelectionUI>().loadingPopup.activeSelf);
	}

	[Theory]
	[InlineData("setlanguage French", false, 5, "load scene Mission2")]
	[InlineData("setlanguage Klingon", true, 0, "load scene Lake_Levels")]
	public void LoadingScreenShowsTheLanguageSpinsAndLoadsAfterTwoSeconds(string saved, bool isGamePlay, int background, string said)
	{
		Open(saved).selected_Mission = 2;
		loadingScene loading = screens[3].GetComponent<loadingScene>();
		loading.isGamePlay = isGamePlay;
		loading.next_Scene = "Lake_Levels";
		Do("screen 3", "wait 0.02");
		Assert.Same(loading.Bg_Sprites[background], loading.BG_Image.sprite);
		float angle = loading.ref_Image.transform.eulerAngles.z;
		Do("wait 1.9");
		// The spinner turns -50 degrees a second: after 1.9 seconds it has moved -95 degrees.
		Assert.Equal(-50f * 1.9f, loading.ref_Image.transform.eulerAngles.z - angle, 0.01f);
		Assert.DoesNotContain("load scene", output.ToString());
		// The scene loads between 1.92 and 2.12 seconds after the screen opened; the tests expect
		// French with isGamePlay false to load Mission2, and the unknown language to give
		// background 0 and load next_Scene.
		Do("wait 0.2");
		Assert.Contains(said, output.ToString());
	}
}
