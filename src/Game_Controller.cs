using UnityEngine;

/// <summary>
/// Holds the references and the selection that the UI scripts share.
/// </summary>
public class Game_Controller : Singleton<Game_Controller>
{
	public MainMenuUI ref_MainMenuUI;
	public Level_SelectionUI ref_Level_SelectionUI;
	public TopBarUI ref_TopBarUI;
	public SoundController ref_soundController;

	// 1-based: loadingScene loads ref_sceneList[selected_Mission - 1].
	public int selected_Mission = 1;
	public int selected_Level;
	public int totalLevels;
}
