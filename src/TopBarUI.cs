using UnityEngine;

/// <summary>
/// The top bar shows one of two buttons: MainMenu_Button on the main menu, Other_Button on the other screens.
/// </summary>
public class TopBarUI : MonoBehaviour
{
	public GameObject MainMenu_Button;
	public GameObject Other_Button;

	public void ChangeButton()
	{
		MainMenu_Button.SetActive(!MainMenu_Button.activeSelf);
		Other_Button.SetActive(!Other_Button.activeSelf);
	}
}
