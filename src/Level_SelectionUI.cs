/*
 * Drives a level-select screen. On enable it reads how many levels the selected mission has
 * unlocked from PlayerPrefs, then enables or locks each level button to match. A level press
 * forwards a zero-based index to Animal_Selection_Handler and plays a sound. After 0.1 s it stores
 * the one-based level in Game_Controller. Start registers this screen and the level count with
 * Game_Controller. The "Next" button and the levelN methods move on to another UI screen or a
 * fixed scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class Level_SelectionUI : MonoBehaviour
{
    /// <summary>
    /// Inspector pairing of one level button with the lock overlay shown on it while that level is
    /// locked.
    /// </summary>
    [System.Serializable]
    public class Levels_Meta
    {
        public GameObject ref_level;

        public GameObject ref_lockImg;
    }
    public GameObject loadingPopup;
    
    public Sprite NormalSprite;

    public Sprite ClickedSprite;

    public GameObject LoadingScreen;

    public Levels_Meta[] ref_total_levels;

    public Level_Reward_Texts[] Rewarded_Texts;

    /// <summary>
    /// Count of unlocked levels for the selected mission; array entries with a zero-based index
    /// below it are open.
    /// </summary>
    int availableLevels;
    int selectedMission;
    int LevelClicked;

    /// <summary>
    /// One-based level numbers; changeSprite subtracts 1 to index ref_total_levels, so both must
    /// stay within 1..Length.
    /// </summary>
    int pre_level_Cliked, current_level_Cliked;
    public Text Level_Gold_Reward;
    public Text Level_Cash_Reward;
    public Text Level_Reward_Description;
    [System.Serializable]
    public class Level_Reward_Texts
    {
        public string Name;
        public string L_Gold_Reward;
        public string L_Cash_Reward;
        public string L_Reward_Description;
    }
    void Start()
    {

        LoadingScreen.SetActive(false);
        // Both start at 1, so changeSprite sets entry 0 to NormalSprite and then to ClickedSprite,
        // highlighting the first level; this needs a non-empty ref_total_levels.
        current_level_Cliked = pre_level_Cliked = 1;
        changeSprite(current_level_Cliked);
        Singleton<Game_Controller>.Instance.ref_Level_SelectionUI = this;
        Singleton<Game_Controller>.Instance.totalLevels = ref_total_levels.Length;
    }
    

    void OnEnable()
    {
        // Every time the screen is shown, the selection resets to level 1 and the lock state is
        // rebuilt from saved progress.
        current_level_Cliked = 1;
        Singleton<Game_Controller>.Instance.selected_Level = 1;
        selectedMission = Singleton<Game_Controller>.Instance.selected_Mission;
        availableLevels = getAvailableLevels(selectedMission);
        unlockedLevels();
    }
    /// <summary>
    /// With availableLevels = 3, entries 0–2 get enabled buttons, hidden locks and native-size
    /// images; entries 3 and up are disabled with their locks shown.
    /// </summary>
    void unlockedLevels()
    {
        for (int i = 0; i < ref_total_levels.Length; i++)
        {
            if (i < availableLevels)
            {
                ref_total_levels[i].ref_level.GetComponent<Button>().enabled = true;
                ref_total_levels[i].ref_lockImg.transform.gameObject.SetActive(false);

                print("NAME == " + ref_total_levels[i].ref_level.GetComponent<Image>().sprite.name);

                ref_total_levels[i].ref_level.GetComponent<Image>().SetNativeSize();

            }
            else
            {
                ref_total_levels[i].ref_level.GetComponent<Button>().enabled = false;
                ref_total_levels[i].ref_lockImg.transform.gameObject.SetActive(true);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
    private int getAvailableLevels(int selectedMission)
    {
        // The key is built from the mission number, so mission 2 reads "Mission2Levels"; with no
        // saved key the default 1 leaves only the first level open.
        return PlayerPrefs.GetInt("Mission" + selectedMission + "Levels", 1);
    }
    public void ButtonClicked(int levelNO)
    {
        // Animal_Selection_Handler must sit on the same GameObject and takes a zero-based index,
        // so level 1 becomes 0.
        gameObject.GetComponent<Animal_Selection_Handler>().Click_Animal(levelNO - 1);

        StartCoroutine(butttonClick(levelNO));
    }
    IEnumerator butttonClick(int level_NO)
    {
        Singleton<Game_Controller>.Instance.ref_soundController._BtnSound();
        // selected_Level is set 0.1 s after the sound, not at once, so anything reading it in the
        // same frame as the click still sees the previous level.
        yield return new WaitForSeconds(0.1f);
        LevelClicked = level_NO;
        
        Singleton<Game_Controller>.Instance.selected_Level = level_NO;
        
    }
    /// <summary>
    /// Example: with current_level_Cliked 1, changeSprite(3) resets entry 0 to NormalSprite, sets
    /// entry 2 to ClickedSprite, and leaves current at 3 and previous at 1.
    /// </summary>
    void changeSprite(int levelno)
    {
        pre_level_Cliked = current_level_Cliked;
        ref_total_levels[(pre_level_Cliked - 1)].ref_level.GetComponent<Image>().sprite = NormalSprite;
        current_level_Cliked = levelno;
        ref_total_levels[(current_level_Cliked - 1)].ref_level.GetComponent<Image>().sprite = ClickedSprite;
        ref_total_levels[(current_level_Cliked - 1)].ref_level.GetComponent<Image>().SetNativeSize();
    }

    public void BasicButtonClick(string name)
    {
        StartCoroutine(BasicButtonClicked(name));
    }

    void showInterstitail()
    {
       
    }
    
    /// <summary>
    /// Buttons are dispatched by name after the click sound and a 0.1 s wait. Only "Next" acts: it
    /// marks play as pressed on the main menu and switches to UI screen 3. Any other name does
    /// nothing.
    /// </summary>
    IEnumerator BasicButtonClicked(string name)
    {
        Singleton < Game_Controller>.Instance.ref_soundController._BtnSound();
        yield return new WaitForSeconds(0.1f);
        switch (name)
        {
            case "Next":
                Singleton<Game_Controller>.Instance.ref_MainMenuUI.isplaypressed = true;
                ActionHandler.setUIScreen(3);
                break;
        }
    }

    /// <summary>
    /// Each levelN method loads its own scene by name: level1 loads "Lake_Levels", the others add
    /// their number. loadingPopup is activated after the load request, since LoadScene switches
    /// scenes only on a later frame.
    /// </summary>
    public void level1()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lake_Levels");
        loadingPopup.SetActive(true);
    }

    public void level2()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lake_Levels2");
        loadingPopup.SetActive(true);
    }

    public void level3()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lake_Levels3");
        loadingPopup.SetActive(true);
    }
    public void level4()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lake_Levels4");
        loadingPopup.SetActive(true);
    }
    public void Level5()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lake_Levels5");
        loadingPopup.SetActive(true);
    }
    public void Level6()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lake_Levels6");
        loadingPopup.SetActive(true);
    }
    public void Level7()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lake_Levels7");
        loadingPopup.SetActive(true);
    }

    public void Level8()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lake_Levels8");
        loadingPopup.SetActive(true);
    }
}
