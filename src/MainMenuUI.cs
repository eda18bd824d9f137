/*
 * Runs the main menu. Awake makes sure a "removeAds" preference exists and hides the remove-ads
 * button when it is 1. Start registers the menu with Game_Controller, closes its dialogs and
 * starts background music. Menu buttons are dispatched by name after a 0.1 s delay, either opening
 * a dialog or switching UI screens through ActionHandler. OnDisable and OnEnable each call
 * ChangeButton on the top bar, using a flag so the first enable skips it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MainMenuUI : MonoBehaviour
{
	public GameObject SettingDialouge;
	public GameObject ExitDialouge;
	public GameObject removeAdsButton;
	public GameObject Daily_Panel;
	/// <summary>
	/// Set only by OnDisable, so ChangeButton runs on re-enable after a disable and not on the
	/// first enable.
	/// </summary>
	bool enable;
	public GameObject Video_Dialouge;
	public GameObject Language_Pannel;

	public bool isplaypressed;
	void OnEnable(){

		if (enable)
		{
            Singleton<Game_Controller>.Instance.ref_TopBarUI.ChangeButton();
			enable = false;
			Debug.Log ("OnEnalbe called ");
		}
		// Cleared on every enable; the level-select "Next" button sets it true again.
		isplaypressed = false;
		Language_Pannel.SetActive (false);
	}

	void OnDisable(){		Singleton<Game_Controller> .Instance.ref_TopBarUI.ChangeButton();
		enable = true;}
	void Awake(){
		if (PlayerPrefs.HasKey("removeAds"))
		{
			// The stored value is written back unchanged; the button is hidden only for 1 and
			// keeps its scene state for any other value.
			PlayerPrefs.SetInt("removeAds", PlayerPrefs.GetInt ("removeAds"));
			if (PlayerPrefs.GetInt ("removeAds") == 1)
			{
				removeAdsButton.SetActive (false);
			}
		}
		else
		{
			PlayerPrefs.SetInt("removeAds", 0);
			removeAdsButton.SetActive (true);
		}
	}
	void Start ()
	{ 
		Singleton<Game_Controller> .Instance.ref_MainMenuUI = this;
		Video_Dialouge.SetActive (false);
		SettingDialouge.SetActive (false);
		ExitDialouge.SetActive (false);
		Singleton<Game_Controller>.Instance.ref_soundController.Play_backGroundMusic();
	}


	void ShowChart()
	{
		Debug.Log("showing chart boost ");
	}
	public void ButtonClicked(string name)
	{
		StartCoroutine(butttonClick(name));
	}	

	void showInterstitail(){
	}
	IEnumerator butttonClick(string name)
	{
		// "Exit" is the only name that skips the click sound.
		if (name != "Exit")
		{
			Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
		}
		yield return new WaitForSeconds(0.1f);
		// "MoreApps", "RateUs" and unrecognized names do nothing; "Play" goes to UI screen 2 and
		// "Language" to screen 6.
		switch (name)
		{
			case "Play":
				ActionHandler.setUIScreen(2);
				break;
			case "MoreApps":
				
				break;
			case "RateUs":
				
				break;

			case "Setting":
				SettingDialouge.SetActive (true);
				break;

			case "FreeCoins":
				Video_Dialouge.SetActive (true);
				break;

			case "Exit":
				ExitDialouge.SetActive (true);
				break;
			case "Daily_Reward":
				Daily_Panel.SetActive (true);
				break;
			case "Game_Featured":
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenleren.stunts.bike.fighting.race");
				break;
			case "Language":
				ActionHandler.setUIScreen(6);//Language Screen
				break;
		}
	}
	IEnumerator CheckForConnection()
	{
		Ping png = new Ping("8.8.8.8");
		float startTime = Time.time;
		// Waits the full 8 seconds in 0.1 s steps whatever the ping does, then reports only
		// whether it had finished by then.
		while (Time.time < (startTime + 8))
		{
			yield return new WaitForSeconds(0.1f);
		}
		if(png.isDone)
		{
			print("Connected!");
		}
		else
		{
			print("Not Connected!");
		}
	}
}
