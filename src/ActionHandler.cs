using UnityEngine;

/// <summary>
/// Switches UI screens: 1 main menu, 2 level selection, 3 loading, 6 language.
/// </summary>
public class ActionHandler : MonoBehaviour
{
	public GameObject[] UI_Screens;

	public static void setUIScreen(int screen)
	{
		GameObject[] screens = Singleton<Game_Controller>.Instance.GetComponent<ActionHandler>().UI_Screens;
		for (int i = 0; i < screens.Length; i++)
		{
			screens[i].SetActive(i == screen);
		}
	}
}
