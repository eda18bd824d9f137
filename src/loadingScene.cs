/*
 * Loading screen that waits 2 seconds and then starts an async load. In gameplay mode the scene is
 * next_Scene; otherwise it is the ref_sceneList entry for the selected mission. A spinner image
 * turns every frame. For the mainUI type, the background sprite is chosen from the saved language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class loadingScene : MonoBehaviour {
    public GameObject ref_Loadig_Bar;

	private AsyncOperation ref_Loading_Sync;

	private bool canLoad;
	public bool isGamePlay;

	public string next_Scene;

	public string[] ref_sceneList;
	
	public GameObject ref_Image;
	public  enum SceneType
	{
		none,
		home,
		restart,
		mainUI
	}
	public SceneType ref_selectSceneType;
	public Image BG_Image;
	public Sprite[] Bg_Sprites;
	// Use this for initialization
	void Start () {
		int value = 0;
		// Scheduled before the language lookup; the load begins 2 seconds after Start whatever the
		// scene type.
		Invoke("startnextScene", 2);
		if (ref_selectSceneType.Equals (SceneType.mainUI)) {
			string language = PlayerPrefs.GetString ("setlanguage");
			// A missing or unrecognized language keeps value 0. "French" gives 5, and "Arabic"
			// gives 6, which needs at least seven Bg_Sprites.
			switch (language) {
			case "English":
				value = 0;
				break;
			case "Chinese":
				value = 1;
				break;
			case "Dutch":
				value = 2;
				break;
			case "Japanese":
				value = 3;
				break;
			case "Portuguese":
				value = 4;
				break;
			case "French":
				value = 5;
				break;
			case "Arabic":
				value = 6;
				break;
			}
			BG_Image.sprite = Bg_Sprites [value];
		}
	}
	
	void startnextScene()
	{
		if (isGamePlay) {
			ref_Loading_Sync = SceneManager.LoadSceneAsync (next_Scene);	
		} else {
			// selected_Mission is one-based, so mission 1 loads ref_sceneList[0].
			ref_Loading_Sync = SceneManager.LoadSceneAsync (ref_sceneList[Singleton<Game_Controller>.Instance.selected_Mission -1]);
		}
		canLoad = true;
	}
	// Update is called once per frame
	void Update () 
	{
		if (canLoad) {
		}
		// Scaling by deltaTime turns the spinner 50 degrees per second around z in the negative
		// direction, at any frame rate.
		ref_Image.transform.Rotate (0,0,(-50.0f  * Time.deltaTime));
	}
}
