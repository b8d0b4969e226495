/*
 * Runs one level of a task game: Awake and Start read the saved "CurentLevel" index from
 * PlayerPrefs, place the player at that level's spawn, turn on the level and its first trail
 * stage, and show the mission text from Tasks and TaskInfo. The button handlers branch on the name
 * of the object held in the player's PlayerConditioner.CollInfo, then swap carried props, arrow
 * targets, mission text and trail stages. A fill bar advanced in Update finishes timed actions,
 * and the Timer coroutine ends in a game-over dialog unless the win dialog opens first. Winning,
 * skipping and Next write the level and unlock keys, then reload a scene so Start reads them
 * again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the GameManager that woke most recently.
    /// </summary>
    public static GameManager instance;
    public GameObject Env;

    public Transform pauseDailog; // hold pause menu ui element
    public Transform gameOverDailog; //hold gameover menu ui element
    public Transform gameWinDailog; // hold gamewin menu ui element
    public Transform controllsDailog;
    public GameObject skipSureDailog;
    public GameObject CarControls;
    public GameObject PlayerCam;
    public GameObject CarCam;
    public GameObject CarPrefab;
    public GameObject CarClone;
    public GameObject skipDailog;
    public Transform loading;// if you have loading ui element attach it here

    public GameObject skipBtn;
    public GameObject nextbtn;
    public GameObject ActionBtn;
    public GameObject DriveBtn;
    public GameObject ActionContinueBtn;
    public GameObject Baloon1;
    public GameObject Baloon2;
    public GameObject Baloon3;
    public GameObject MissionBrief2;
    public GameObject LeftRightBaloon;
    public GameObject moretime;
    public GameObject animatedtext;
    /// <summary>
    /// Set by extratime. The Timer loop reads it at the top of its next pass, restarts the count
    /// and then clears it.
    /// </summary>
    public bool timeup;

    public Text timerText; // hold timer tex element
    public Transform player; // hold player's position
    public Transform levels; // holds level's 
    public Material carMat; // hold normal car material
    /// <summary>
    /// Index 0 is turned off both when entering the car and at a ReachPoint. Index 1 is turned off
    /// only when entering the car.
    /// </summary>
    public Image[] PlayerControls;
    public Image ActionFill;
    public Image ParkFill;
    [HideInInspector]
    public bool holding;
    [HideInInspector]
    public bool ActionFilling;

    public Text Earnings;
    public Text GamePlayEarnings;

    public Text MissionBrief;
    public int currentLevel;   // current level index from saved prefs
    public string[] Tasks;
    public string[] TaskInfo;

    /// <summary>
    /// Indexed by the saved level. Each entry's children are trail stages, and each finished step
    /// turns one stage off and the next one on (0 to 1, and 1 to 2 for the second shopping step).
    /// </summary>
    public GameObject[] Trails;
    private Animator anim;
    private Animator MissionAnim;
    private int PlantPlaced;
    /// <summary>
    /// Counts "ObjectCount" interactions. The first one (count 0) takes the buy-first branch and
    /// every later one takes the return-to-car branch.
    /// </summary>
    private int ShopingCount;

    private bool GameOverOnce = true;
    private AsyncOperation asynLoading;

    //initial setup of the level.
    public void Awake()
    {
        instance = this;
        // GetInt returns 0 when the key is missing, so a first run starts at level 0.
        currentLevel = PlayerPrefs.GetInt("CurentLevel");

        Env.SetActive(true);

    }
    public void Start()
    {
        // timeScale is global and stays set across scene loads, so a reload after a pause or skip
        // would otherwise start frozen.
        Time.timeScale = 1;
        // Under "levels", child N is level N, and that level's child 0 is the spawn whose position
        // and rotation the player copies.
        player.position = levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(0).position;
        player.rotation = levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(0).rotation;
        levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).gameObject.SetActive(true);
        // Stage 0 of this level's trail is the first guide shown.
        Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(0).gameObject.SetActive(true);
        if (currentLevel == 0)
        {
            LeftRightBaloon.SetActive(true);
        }
        anim = player.GetComponent<Animator>();
        MissionAnim = MissionBrief2.GetComponent<Animator>();
        MissionAnim.SetBool("MissionAnim", true);
        MissionBrief.text = Tasks[currentLevel];
        MissionBrief2.transform.GetChild(0).GetComponent<Text>().text = TaskInfo[currentLevel];

        // Only levels 4 and 6 spawn a car, at the level's child 1. DriveBtnFun uses CarClone, so
        // on other levels it keeps its Inspector value.
        if (currentLevel == 4 || currentLevel == 6)
        {
            CarClone = Instantiate(CarPrefab, levels.GetChild(currentLevel).GetChild(1).position, levels.GetChild(currentLevel).GetChild(1).rotation);
        }
        // The logged number is one-based: currentLevel 0 logs "Level : 1".
        GoogleAnalytics.instance.LogScreen("Ep 1, Level : " + (currentLevel + 1) + " Start");
    }

    public void Task_Ok_Press()
    {
        // The countdown starts only once the mission brief is confirmed, not in Start.
        StartCoroutine(Timer());
    }

    /// <summary>
    /// Counts down whole seconds from 120, until a win. WaitForSeconds runs on scaled time, so the
    /// count stops while timeScale is 0.
    /// </summary>
    private IEnumerator Timer()
    {
        // From 120, each pass waits one scaled second and subtracts one. The warning state first
        // appears when time reaches 14, after 106 seconds, and the loop exits at 0 after 120
        // seconds.
        int time = 120;
        int starttime = time;

        while (time > 0)
        {
            // An extra-time grant resets the count to 120 and undoes the red warning. The button
            // is disabled again until the count drops below 15 once more, so extra time can be
            // granted more than once per level.
            if(timeup == true)
            {
                time = starttime;
                timerText.color = Color.white;
                moretime.SetActive(false);
                moretime.transform.parent.GetComponent<Button>().enabled = false;
                animatedtext.SetActive(true);
                timeup = false;
            }
            yield return new WaitForSeconds(1);
            // A win stops the count, so the game-over dialog never opens over the win dialog.
            if (gameWinDailog.gameObject.activeSelf)
            {
                yield break;
            }
            time--;

            // This runs on every tick below 15, applying the same warning state each second.
            if(time < 15)
            {
                moretime.SetActive(true);
                timerText.color = Color.red;
                moretime.transform.parent.GetComponent<Button>().enabled = true;
                animatedtext.SetActive(false);
            }
            timerText.text = time.ToString();

        }

        // Reached only when the count hits 0 with no win in between.
        gameOverDailog.gameObject.SetActive(true);
        moretime.SetActive(false);
    }
    
    public void extratime()
    {
        timeup = true;
        // The count reset is requested at once. The rewarded ad is called 4.5 seconds later by
        // method name, and Invoke uses scaled time, so a pause delays it.
        Invoke("ads", 4.5f);
        
        GoogleAnalytics.instance.LogScreen("EP 1 Level  " + (currentLevel + 1) + " Extra Time Clicked");
    }
    public void ads()
    {
        AddsCalling.Show_Rewarded_Ads();
    }

    private void Update()
    {
        if (ActionFilling)
        {
            // At 0.15 per second a fill from 0 takes about 6.7 seconds. deltaTime is 0 while
            // paused, so a pause freezes the fill.
            ActionFill.fillAmount += 0.15f * Time.deltaTime;
            // fillAmount is clamped to 1, so this fires on the first frame it fills. A CookPoint
            // gives the breakfast plate, a CookPoint2 gives the feeder, and other points such as
            // TaskPoint run only the shared steps below.
            if (ActionFill.fillAmount >= 1)
            {
                if (player.GetComponent<PlayerConditioner>().CollInfo.name == "CookPoint")
                {
                    player.GetComponent<PlayerConditioner>().BreakFastPlate.SetActive(true);
                    ActionContinueBtn.SetActive(false);
                    anim.SetInteger("ActivityNo", 0);
                    MissionBrief2.transform.GetChild(0).GetComponent<Text>().text = "Now Take it and give to your son!";
                    player.GetComponent<PlayerConditioner>().arrow.GetComponent<ArrowLookAt>().Target = levels.GetChild(currentLevel).GetChild(2);
                    levels.GetChild(currentLevel).GetChild(2).gameObject.SetActive(true);
                    player.GetComponent<PlayerConditioner>().CollInfo.SetActive(false);
                    ActionFill.gameObject.SetActive(false);

                }
                else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "CookPoint2")
                {
                    player.GetComponent<PlayerConditioner>().Feeder.SetActive(true);
                    ActionContinueBtn.SetActive(false);

                    anim.SetInteger("ActivityNo", 2);
                    MissionBrief2.transform.GetChild(0).GetComponent<Text>().text = "Now Take the Feeder to you baby girl";
                    player.GetComponent<PlayerConditioner>().arrow.GetComponent<ArrowLookAt>().Target = levels.GetChild(currentLevel).GetChild(2);
                    levels.GetChild(currentLevel).GetChild(2).gameObject.SetActive(true);
                    player.GetComponent<PlayerConditioner>().CollInfo.SetActive(false);
                    ActionFill.gameObject.SetActive(false);
                }

                // On levels 7 and 9 the filled action is the final task, so the level completes
                // here.
                if (currentLevel == 7 || currentLevel == 9)
                {
                    LevelCompletefunction();
                }
                Baloon2.SetActive(false);
                // Clearing the flag makes this block run once. fillAmount stays at 1, and the != 1
                // checks in ActionContinueFun and ActionContinueCancleFun read that as already
                // done.
                ActionFilling = false;
                Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(0).gameObject.SetActive(false);
                Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        if (asynLoading != null)
        {
        }
    }

    public void ControllsOn()
    {
        // A timeScale of 0 also freezes the Timer coroutine, the action fill and pending Invokes
        // until ControllsOff.
        Time.timeScale = 0;// to set the passage of time
        controllsDailog.gameObject.SetActive(true);
    }

    public void ControllsOff()
    {
        Time.timeScale = 1;
        controllsDailog.gameObject.SetActive(false);
    }


    // when the level is complete
    public void LevelCompletefunction()
    {
        // On a first win with no key, Points is set to 200 and then 200 is added, so the stored
        // value becomes 400. Later wins add 200 each.
        if (!PlayerPrefs.HasKey("Points"))
        {
            PlayerPrefs.SetInt("Points", 200);
        }
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 200);
        // Unlocks only when the level just played is the highest unlocked one. For example,
        // CurentLevel 3 with UnlockedLevel 3 gives 4, but replaying level 1 changes nothing.
        if (PlayerPrefs.GetInt("CurentLevel") == PlayerPrefs.GetInt("UnlockedLevel"))
        {
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        }
        LevelCompleteStuff();
    }

    private void LevelCompleteStuff()
    {
        gameWinDailog.gameObject.SetActive(true);
    }

    // if the next button is pressed on the victory screen
    public void Next()
    {
        CancelInvoke("Next");
        // Levels run 0 to 9. After level 9, Random.Range with int bounds excludes the maximum, so
        // the next level is one of 0 to 7.
        if (PlayerPrefs.GetInt("CurentLevel") < 9)
        {
            PlayerPrefs.SetInt("CurentLevel", PlayerPrefs.GetInt("CurentLevel") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("CurentLevel", UnityEngine.Random.Range(0, 8));
            GoogleAnalytics.instance.LogScreen("Rendom Levels");
        }
        // The reloaded scene's Awake and Start read the new "CurentLevel", which is how the next
        // level loads.
        Restart();
    }

    // pause menu stuff
    public void Pause() // called when pause button is clicked
    {
        // Muting here is undone by Resume and Menu, and by the Loading coroutine after a restart.
        AudioListener.volume = 0;
        Time.timeScale = 0;// to set the passage of time
        pauseDailog.gameObject.SetActive(true);// to show pause menu ui element
        AddsCalling.Show_Ads();
    }

    public void Resume() // called when resume button is clicked
    {
        AudioListener.volume = 1;
        Time.timeScale = 1;
        pauseDailog.gameObject.SetActive(false);
    }

    public void Restart() // called when restart button is clicked
    {
        Time.timeScale = 1;
        // Loads the scene named "Game Play" after the 2.5 second loading screen in Loading.
        StartCoroutine(Loading("Game Play"));
    }

    // called when menu button is pressed
    public void Menu()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        loading.gameObject.SetActive(true);
        StartCoroutine(Loading("Main Menu"));
    }

    #region skip level functions

    /// <summary>
    /// No confirmation is shown: timeScale is zeroed and SkipYes sets it straight back to 1.
    /// </summary>
    public void SkipOpen()
    {
        Time.timeScale = 0;
        SkipYes();
    }
    public void SkipClose() // called when skipping is cancelled
    {
        Time.timeScale = 1;
        skipSureDailog.SetActive(false);
    }
    public void NoVideoOK() // when no video is available
    {
        Time.timeScale = 1;
        skipDailog.SetActive(false);
    }

    public void SkipYes()
    {
        Time.timeScale = 1;

        // Without a network connection the level is neither advanced nor reloaded, and only the ad
        // call and the log below run.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // At level 9 the skip reloads the same level without advancing it.
            if (PlayerPrefs.GetInt("CurentLevel") < 9)
            {
                // As with a win, only skipping the newest unlocked level unlocks another.
                PlayerPrefs.SetInt("CurentLevel", PlayerPrefs.GetInt("CurentLevel") + 1);
                // currentLevel still holds the level played, because the saved key was already
                // incremented on the line above.
                if (currentLevel == PlayerPrefs.GetInt("UnlockedLevel"))
                {
                    PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
                }
            }
            loading.gameObject.SetActive(true);
            // This reloads the active scene at once, with no loading delay. LoadScene takes effect
            // on the next frame, so the ad and log calls below still run.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        AddsCalling.Show_Rewarded_Ads();
        GoogleAnalytics.instance.LogScreen("EP 1 Level  " + (currentLevel + 1) + " Skipped");
    }
    #endregion
    private void callAd()
    {
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
        }

    }
    /// <summary>
    /// Shows the loading UI, waits, restores time and audio, then loads the named scene.
    /// </summary>
    private IEnumerator Loading(string levelName)
    {
        // timeScale must be 1 before the wait, or WaitForSeconds (scaled time) would never finish
        // after a pause.
        Time.timeScale = 1;
        loading.gameObject.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        if (PlayerPrefs.GetInt("isAdsoff") == 0 && levelName != "Main Menu")
        {
            try
            {
            }
            catch
            {
                print("abcd");
            }
            SceneManager.LoadScene(levelName);
        }
        else
        {
            SceneManager.LoadScene(levelName);
        }
    }

    /// <summary>
    /// Dispatches on the touched object's name. Pick-ups show the carried prop, aim the arrow at
    /// the level's child 2 and turn it on, then hide the touched object. Drop-offs hide the prop,
    /// disable the drop point's collider and complete the level two seconds later.
    /// </summary>
    public void ActionBtnFun()
    {
        if (player.GetComponent<PlayerConditioner>().CollInfo.name == "baby")
        {
            player.GetComponent<PlayerConditioner>().BabyChild.SetActive(true);
            anim.SetBool("Activity", true);
            player.GetComponent<PlayerConditioner>().arrow.GetComponent<ArrowLookAt>().Target = levels.GetChild(currentLevel).GetChild(2);
            MissionBrief2.transform.GetChild(0).GetComponent<Text>().text = "Now take your baby Girl to the baby Cot";
            player.GetComponent<PlayerConditioner>().CollInfo.transform.GetChild(0).gameObject.SetActive(false);
            levels.GetChild(currentLevel).GetChild(2).gameObject.SetActive(true);
            player.GetComponent<PlayerConditioner>().CollInfo.SetActive(false);

            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(0).gameObject.SetActive(false);
            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "dropPointBaby" || player.GetComponent<PlayerConditioner>().CollInfo.name == "dropPointBreakFast" || player.GetComponent<PlayerConditioner>().CollInfo.name == "dropPointBag")
        {
            if (player.GetComponent<PlayerConditioner>().CollInfo.name == "dropPointBaby")
            {
                player.GetComponent<PlayerConditioner>().BabyChild.SetActive(false);
                // The level's child 2, child 1 is the marker object at the drop target.
                levels.GetChild(currentLevel).GetChild(2).GetChild(1).gameObject.SetActive(false);
            }
            else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "dropPointBreakFast")
            {
                player.GetComponent<PlayerConditioner>().BreakFastPlate.SetActive(false);
                // The breakfast drop point also takes the feeder from CookPoint2, so both carried
                // items are hidden here.
                player.GetComponent<PlayerConditioner>().Feeder.SetActive(false);
                // Destroy takes effect at the end of the frame, after the SetActive calls above.
                Destroy(PlayerConditioner.instance.BreakFastPlate);
                levels.GetChild(currentLevel).GetChild(2).GetChild(1).gameObject.SetActive(false);
            }
            else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "dropPointBag")
            {
                player.GetComponent<PlayerConditioner>().Bag.SetActive(false);
                Destroy(PlayerConditioner.instance.Bag);
                levels.GetChild(currentLevel).GetChild(2).GetChild(1).gameObject.SetActive(false);
            }

            player.GetComponent<PlayerConditioner>().CollInfo.transform.GetChild(0).gameObject.SetActive(true);

            anim.SetBool("Activity", false);
            // With the collider off, the drop point can't be triggered again during the two second
            // wait before completion.
            player.GetComponent<PlayerConditioner>().CollInfo.GetComponent<BoxCollider>().enabled = false;

            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(0).gameObject.SetActive(false);
            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(1).gameObject.SetActive(true);

            // Invoke uses scaled time, so a pause during these two seconds delays the win.
            Invoke("LevelCompletefunction", 2);
        }
        else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "Pickable")
        {
            player.GetComponent<PlayerConditioner>().Bag.SetActive(true);
            anim.SetInteger("ActivityNo", 2);

            anim.SetBool("Activity", true);
            player.GetComponent<PlayerConditioner>().arrow.GetComponent<ArrowLookAt>().Target = levels.GetChild(currentLevel).GetChild(2);
            MissionBrief2.transform.GetChild(0).GetComponent<Text>().text = "Now take this bag and give it to your son";
            player.GetComponent<PlayerConditioner>().CollInfo.transform.GetChild(0).gameObject.SetActive(false);
            levels.GetChild(currentLevel).GetChild(2).gameObject.SetActive(true);
            player.GetComponent<PlayerConditioner>().CollInfo.SetActive(false);
            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(0).gameObject.SetActive(false);
            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(1).gameObject.SetActive(true);

        }
        else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "ObjectCount")
        {
            if (ShopingCount < 1)
            {
                // First shopping step: show the bags with the first item and guide the player to
                // the level's child 2.
                levels.GetChild(currentLevel).GetChild(2).gameObject.SetActive(true);
                player.GetComponent<PlayerConditioner>().arrow.GetComponent<ArrowLookAt>().Target = levels.GetChild(currentLevel).GetChild(2);
                player.GetComponent<PlayerConditioner>().ShopingBags.SetActive(true);
                player.GetComponent<PlayerConditioner>().ShopingBags.transform.GetChild(0).gameObject.SetActive(true);
                MissionBrief2.transform.GetChild(0).GetComponent<Text>().text = "Now Buy some cookies";
                ShopingCount++;

                Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(0).gameObject.SetActive(false);
                Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(1).gameObject.SetActive(true);
            }

            else
            {
                // Later steps guide to the level's child 3 and move the trail from stage 1 to
                // stage 2.
                player.GetComponent<PlayerConditioner>().arrow.GetComponent<ArrowLookAt>().Target = levels.GetChild(currentLevel).GetChild(3);
                player.GetComponent<PlayerConditioner>().ShopingBags.transform.GetChild(1).gameObject.SetActive(true);
                MissionBrief2.transform.GetChild(0).GetComponent<Text>().text = "Now Return Back to your Car";
                levels.GetChild(currentLevel).GetChild(3).gameObject.SetActive(true);

                Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(1).gameObject.SetActive(false);
                Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(2).gameObject.SetActive(true);
            }
            // Hiding each touched ObjectCount object means each one counts only once toward
            // ShopingCount.
            player.GetComponent<PlayerConditioner>().CollInfo.SetActive(false);
        }
        else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "ReachPoint")
        {
            // At a ReachPoint the player is turned to face the point's rotation and given the
            // continue button. The follow-up action then runs through ActionContinueFun and the
            // fill in Update.
            ActionContinueBtn.SetActive(true);
            PlayerCam.SetActive(false);
            PlayerControls[0].enabled = false;
            player.transform.rotation = player.GetComponent<PlayerConditioner>().CollInfo.transform.rotation;

            levels.GetChild(currentLevel).GetChild(2).gameObject.SetActive(true);
            // Level 7 also shows the guitar; its fill completion in Update then finishes that
            // level.
            if (currentLevel == 7)
            {
                player.GetComponent<PlayerConditioner>().Guitar.SetActive(true);
            }
            player.GetComponent<PlayerConditioner>().CollInfo.SetActive(false);

            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(0).gameObject.SetActive(false);
            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(1).gameObject.SetActive(true);
        }
        // The action button is hidden after every press, even when no name matched.
        ActionBtn.SetActive(false);
    }

    public void DriveBtnFun()
    {
        // Only an "EnterPoint" starts driving: the player is hidden, its controls are turned off
        // and the car camera and controls take over.
        if (player.GetComponent<PlayerConditioner>().CollInfo.name == "EnterPoint")
        {
            CarCam.SetActive(true);
            PlayerCam.SetActive(false);
            player.gameObject.SetActive(false);
            PlayerControls[0].enabled = false;
            PlayerControls[1].enabled = false;
            CarControls.SetActive(true);
            // This uses the car spawned in Start on levels 4 and 6.
            CarCam.GetComponent<RCC_Camera>().playerCar = CarClone.transform;
            CarClone.GetComponent<CarConditioner>().arrow.GetComponent<ArrowLookAt>().Target = levels.GetChild(currentLevel).GetChild(2);
            DriveBtn.SetActive(false);

            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(0).gameObject.SetActive(false);
            Trails[PlayerPrefs.GetInt("CurentLevel")].transform.GetChild(1).gameObject.SetActive(true);
        }

    }

    public void ActionContinueFun()
    {
        // The fill starts for any touched point. The name checks below only choose the animation:
        // 1 for cooking, 3 for TaskPoint and 4 for TaskPoint2.
        ActionFill.gameObject.SetActive(true);
        ActionFilling = true;
        if (player.GetComponent<PlayerConditioner>().CollInfo.name == "CookPoint" || player.GetComponent<PlayerConditioner>().CollInfo.name == "CookPoint2")
        {
            // A fill already at 1 means the action finished, so the animation is not started
            // again.
            if (ActionFill.fillAmount != 1)
            {
                anim.SetInteger("ActivityNo", 1);
                anim.SetBool("Activity", true);
            }
        }
        else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "TaskPoint")
        {
            if (ActionFill.fillAmount != 1)
            {
                anim.SetInteger("ActivityNo", 3);
                anim.SetBool("Activity", true);
            }
        }
        else if (player.GetComponent<PlayerConditioner>().CollInfo.name == "TaskPoint2")
        {
            if (ActionFill.fillAmount != 1)
            {
                anim.SetInteger("ActivityNo", 4);
                anim.SetBool("Activity", true);
            }
        }
    }
    public void ActionContinueCancleFun()
    {
        ActionFilling = false;
        ActionFill.gameObject.SetActive(false);
        // Partial progress goes back to 0, so a stopped action restarts from empty. A finished
        // fill stays at 1.
        if (ActionFill.fillAmount != 1)
        {
            ActionFill.fillAmount = 0;
            anim.SetBool("Activity", false);
        }
    }
    public void Rate()
    {
        // Hands the rating prompt to AddsCalling.
        AddsCalling.Show_Rating();
    }
}
