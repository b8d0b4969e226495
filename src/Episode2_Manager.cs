/*
 * Runs one level of the episode-two scene. Start reads the saved level index, puts the player and
 * car at that level's spawn points, turns on the level's object and plays its opening cutscene.
 * Update counts down that level's entry in times and shows it. ActionBtnFunc checks the name of
 * the object the player is touching, then plays a timeline, swaps props or advances the mission
 * text. Winning, failing, skipping and moving on all write PlayerPrefs and then reload a scene.
 * Other code reaches this object through the static instance, which is only assigned once Start
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using SickscoreGames.HUDNavigationSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.AI;

public class Episode2_Manager : MonoBehaviour
{
    /// <summary>
    /// Gates the countdown in Update. Timer_Start and Player_Cntrls both write it, so whichever was
    /// called last decides.
    /// </summary>
    bool TimeCounter = true;
    bool notGameOver = true;
    /// <summary>
    /// Records only the value BriefInfoAnim last gave the brief panel's MissionAnim parameter. It
    /// starts true, so the first toggle sets the parameter to false.
    /// </summary>
    bool Briefanim = true;

    public static Episode2_Manager instance;
    public GameObject Env;
    public Transform pauseDailog, dialougePanel, After3Months_Img, gameOverDailog, gameWinDailog;
    public GameObject skipSureDailog, CarControls, PlayerCam, CarCam, skipDailog;
    public Transform loading,MainTaskPanel;
    public GameObject skipBtn, nextbtn, ActionBtn, runBtn,moretime;
    public bool timeup;
    public Text timerText;
    public Transform player,husband,Doctor,PlayerCar,bedBaby1,bedBaby2,tubBabies;
    /// <summary>
    /// Each child is one level, picked by currentLvl. Child 0 is the player spawn and child 1 the
    /// car spawn. Children 2 to 4 are objectives that get switched on during play.
    /// </summary>
    public Transform levels;
    public Image[] PlayerControls;
    public Text Earnings, GamePlayEarnings, MissionBrief;
    /// <summary>
    /// Seconds left per level, indexed by currentLvl. Update subtracts from the entry in place and
    /// AddMoreTime adds to it.
    /// </summary>
    public float[] times;

    /// <summary>
    /// Counts toy pickups in Player_Toys_Active: 0 hands out toy1, 1 hands out toy2. Later counts
    /// only hide and disable the box.
    /// </summary>
    int toys_Given=0;
    [HideInInspector]
    public int currentLvl;
    /// <summary>
    /// Both arrays are indexed by currentLvl, so each needs an entry for every level index that can
    /// be saved.
    /// </summary>
    public string[] MainTasks, TaskInfo;
    public Material momMat;
    public Texture momTexture1, momTexture2;
    public Text EarnTextLevelUP;
    Animator anim;
    GameObject colObj;
    public TimelineController timeline_Cntrler;
    /// <summary>
    /// Set by AddMoreTime so the extra-time button is not offered again during this scene load.
    /// </summary>
    private bool timeGained=false;
    void Start()
    {
        instance = this;
        Application.targetFrameRate = 60;

        anim = player.GetComponent<Animator>();

        
        // GetInt returns 0 when the key is missing, so a fresh save starts at the first level.
        currentLvl = PlayerPrefs.GetInt("Ep2_currentLvl");
        Env.SetActive(true);
        // TaskInfo, MainTasks, times and levels are all read at currentLvl. A saved index past any
        // of their ends throws here, and the rest of Start does not run.
        MissionBrief.text = TaskInfo[currentLvl];
        MainTaskPanel.GetChild(0).GetChild(0).GetComponent<Text>().text = MainTasks[currentLvl];
        timerText.text = times[currentLvl].ToString();

        player.position = levels.GetChild(currentLvl).GetChild(0).position;
        player.rotation = levels.GetChild(currentLvl).GetChild(0).rotation;
        levels.GetChild(currentLvl).gameObject.SetActive(true);

        // Level 0 leaves the car where the scene placed it. Later levels move it to the level's
        // child 1.
        if (currentLvl > 0)
        {
            PlayerCar.SetPositionAndRotation(levels.GetChild(PlayerPrefs.GetInt("Ep2_currentLvl")).GetChild(1).position, levels.GetChild(PlayerPrefs.GetInt("Ep2_currentLvl")).GetChild(1).rotation);

        }
        // From level index 2 on, the first two meshes get blend shape 0 at full weight and the
        // second texture. Both branches assign momMat, so the texture from a different level does
        // not carry over.
        if (currentLvl > 1)
        {
            player.GetChild(0).GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 100);
            player.GetChild(1).GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 100);
            momMat.mainTexture = momTexture2;
        }
        else
        {
            momMat.mainTexture = momTexture1;
        }





        // Indexes 2 and 9 share the crying-babies opening, but only 2 shows the After3Months
        // image. Index 3 plays no cutscene and just enables the car's enter point. Indexes 6 and 7
        // hide the bed babies, and 7 also gives the player the pram with the walker pose. An index
        // outside 0 to 9 matches no branch.
        if (currentLvl == 0)
        {
            husband.gameObject.SetActive(true);
            timeline_Cntrler.Cutscene = Cutscene.Starting_Mom;
            timeline_Cntrler.Play();
        }
        else if (currentLvl == 1)
        {
            husband.gameObject.SetActive(true);
            Doctor.gameObject.SetActive(true);
            timeline_Cntrler.Cutscene = Cutscene.MomLabour_Deleivery;
            timeline_Cntrler.Play();

        }
        else if (currentLvl == 2 || currentLvl== 9)
        {
            timeline_Cntrler.Cutscene = Cutscene.BabiesCry_Lvl3Start;
            timeline_Cntrler.Play();
            bedBaby1.GetComponent<Animator>().SetBool("Cry", true);
            bedBaby2.GetComponent<Animator>().SetBool("Cry", true);

            if (currentLvl == 2)
            {
                After3Months_Img.gameObject.SetActive(true);
            }
        }
        else if(currentLvl == 3)
        {
            PlayerCar.GetComponent<CarConditioner_Ep2>().carEnterPoint.gameObject.SetActive(true);


        }
        else if (currentLvl == 4)
        {
            timeline_Cntrler.Cutscene = Cutscene.BabyCry_Lvl5Start;
            timeline_Cntrler.Play();
            bedBaby2.GetComponent<Animator>().SetBool("Cry", true);
        }
        else if (currentLvl== 5)
        {
            tubBabies.gameObject.SetActive(true);
            bedBaby2.gameObject.SetActive(false);
            bedBaby1.gameObject.SetActive(false);
            timeline_Cntrler.Cutscene = Cutscene.BabiesBath_Lvl6Start;
            timeline_Cntrler.Play(); 

        }
        else if (currentLvl == 6 || currentLvl==7)
        {
            bedBaby2.gameObject.SetActive(false);
            bedBaby1.gameObject.SetActive(false);
            if (currentLvl == 7)
            {
                player.GetComponent<Player_Ep2_Conditioner>().pram.SetActive(true);
                anim.SetBool("isWalker", true);
            }
        }
        else if (currentLvl == 8)
        {
            bedBaby2.GetComponent<Animator>().SetBool("sick",true);
            bedBaby1.GetComponent<Animator>().SetBool("sick",true);
            timeline_Cntrler.Cutscene = Cutscene.Babies_Sick_Lvl9Start;
            timeline_Cntrler.Play();

        }
        GoogleAnalytics.instance.LogScreen("R-Mother android GamePlay, Level : " + (currentLvl + 1) + " Start");
    }




    /// <summary>
    /// Switches the skinned mesh renderers on children 0 to 5 and 7 together. Child 6 is left as it
    /// is.
    /// </summary>
    public void MomStuffOnOff(bool on)
    {
        if (on)
        {

            player.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled=true;
            player.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = true;
            player.GetChild(2).GetComponent<SkinnedMeshRenderer>().enabled = true;
            player.GetChild(3).GetComponent<SkinnedMeshRenderer>().enabled = true;
            player.GetChild(4).GetComponent<SkinnedMeshRenderer>().enabled = true;
            player.GetChild(5).GetComponent<SkinnedMeshRenderer>().enabled = true;
            player.GetChild(7).GetComponent<SkinnedMeshRenderer>().enabled = true;
        }
        else if (!on)
        {
            player.GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = false;
            player.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled = false;
            player.GetChild(2).GetComponent<SkinnedMeshRenderer>().enabled = false;
            player.GetChild(3).GetComponent<SkinnedMeshRenderer>().enabled = false;
            player.GetChild(4).GetComponent<SkinnedMeshRenderer>().enabled = false;
            player.GetChild(5).GetComponent<SkinnedMeshRenderer>().enabled = false;
            player.GetChild(7).GetComponent<SkinnedMeshRenderer>().enabled = false;
        }

    }
    /// <summary>
    /// With car true, the player is parented to the car's current sitPoint and snapped to it. The
    /// HUD camera becomes the car camera's grandchild and the car accepts input. With false, the
    /// player is unparented and the HUD goes back to the player camera, while canControl on the car
    /// is left as it was.
    /// </summary>
    public void Set_Player_Parent(bool car)
    {
        if (car)
        {
            player.SetParent(PlayerCar.GetComponent<CarConditioner_Ep2>().sitPoint);
            player.SetPositionAndRotation(PlayerCar.GetComponent<CarConditioner_Ep2>().sitPoint.position, PlayerCar.GetComponent<CarConditioner_Ep2>().sitPoint.rotation);
            player.GetComponent<HUDNavigationSystem>().PlayerCamera = CarCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>();
            PlayerCar.GetComponent<RCC_CarControllerV3>().canControl = true;




        }
        else
        {
            player.SetParent(null);
            player.GetComponent<HUDNavigationSystem>().PlayerCamera = PlayerCam.transform.GetChild(0).GetChild(0).GetComponent<Camera>();

        }
    }

    /// <summary>
    /// Only does anything on level index 8. It sets the sick flag on the animators of the pram's
    /// first two children.
    /// </summary>
    public void PramBabies_Sad()
    {
        if (currentLvl == 8)
        {
            player.GetComponent<Player_Ep2_Conditioner>().pram.transform.GetChild(0).GetComponent<Animator>().SetBool("sick",true);
            player.GetComponent<Player_Ep2_Conditioner>().pram.transform.GetChild(1).GetComponent<Animator>().SetBool("sick",true);

        }
    }

    public void PlayTimeline_delevery2()
    {
        timeline_Cntrler.Cutscene = Cutscene.Delevery2;
        timeline_Cntrler.Play();

    }
    public void SetPlayer_Position_Rotation( Transform t)
    {
        player.SetPositionAndRotation(t.position, t.rotation);


    }

    /// <summary>
    /// Lets timelines pause or resume the countdown without touching the control UI, unlike
    /// Player_Cntrls.
    /// </summary>
    public void Timer_Start(bool counting)
    {
        TimeCounter = counting;
    }



    void Update()
    {

        // The countdown stops after game over, while the win dialog is open or while TimeCounter
        // is off, so cutscenes that call Player_Cntrls(false) or Timer_Start(false) freeze the
        // clock.
        if (!gameWinDailog.gameObject.activeInHierarchy && TimeCounter && notGameOver)
        {
            // Time.deltaTime is scaled, so with timeScale at 0.001 from Pause or GameOver the
            // clock runs a thousand times slower instead of stopping.
            times[currentLvl] -= Time.deltaTime;
        }
        // Minutes and seconds are both whole, so 125.7 shows as "2:5" with no zero padding, and
        // 119.6 shows as "1:59".
        string minutes = ((int)times[currentLvl] / 60).ToString();
        string seconds = ((int)times[currentLvl] % 60).ToString();

        // notGameOver starts true and is cleared here, so GameOver() and the muting run at most
        // once per scene load even though times stays at 0 on every later frame.
        if (times[currentLvl] <= 0 && notGameOver)
        {
            timerText.text = "0:0";
            times[currentLvl] = 0;
            moretime.SetActive(false);
            GameOver();
            AudioListener.volume = 0;
            notGameOver = false;
        }
        else if (notGameOver)
        {
            // In the last ten seconds the text turns red and, unless the bonus was already taken
            // this load, the extra-time button appears. After game over the text and button stay
            // as GameOver left them.
            if (times[currentLvl] < 10)
            {
                timerText.color = Color.red;
                if (!timeGained)
                {
                    moretime.SetActive(true);
                }
            }
            timerText.text = minutes + ":" + seconds;
        }

        // Checked every frame, so the walker pose follows the pram whichever code showed it,
        // including level 7's Start branch.
        if (player.GetComponent<Player_Ep2_Conditioner>().pram.activeInHierarchy && !anim.GetBool("isWalker"))
        {

            anim.SetBool("isWalker", true);

        }

    }

    /// <summary>
    /// Worked example: with 8.4 s left the entry becomes 68.4 and shows as 1:8. The bonus is added
    /// straight away. The rewarded ad comes from ad_moreTime 3 scaled seconds later via Invoke.
    /// </summary>
    public void AddMoreTime()
    {
        moretime.SetActive(false);
        moretime.transform.parent.GetChild(2).gameObject.SetActive(true);
        times[currentLvl] += 60;
        Invoke("ad_moreTime", 3f);
        timeGained=true;
    }
    /// <summary>
    /// Turns the button parent's third child on again, then shows the rewarded ad and logs the
    /// extra-time event.
    /// </summary>
    void ad_moreTime()
    {
        moretime.transform.parent.GetChild(2).gameObject.SetActive(true);
        AddsCalling.Show_Rewarded_Ads();
        GoogleAnalytics.instance.LogScreen("R-Mother android  Level " + (currentLvl + 1) + " Extra Time Clicked");
    }

    /// <summary>
    /// PlayerControls needs at least two entries. The countdown follows the same flag, so hiding
    /// the controls also freezes the timer.
    /// </summary>
    public void Player_Cntrls(bool show)
    {

        PlayerControls[0].enabled = show;
        PlayerControls[1].enabled = show;
        runBtn.SetActive(show);
        MissionBrief.transform.parent.gameObject.SetActive(show);
        MissionBrief.transform.parent.GetComponent<Animator>().SetBool("MissionAnim", show);

        TimeCounter = show;
    }

    public void Player_Run(bool run)
    {
        if (run)
        {
            anim.SetBool("IsRun", true);

        }
        else if (!run)
        {
            anim.SetBool("IsRun", false);

        }
    }

    /// <summary>
    /// Flips the brief panel's MissionAnim parameter each call. Player_Cntrls sets the same
    /// parameter without updating Briefanim, so the two can drift apart.
    /// </summary>
    public void BriefInfoAnim()
    {
        if (Briefanim)
        {
            MissionBrief.transform.parent.gameObject.GetComponent<Animator>().SetBool("MissionAnim", false);
            Briefanim = false;
        }
        else
        {
            MissionBrief.transform.parent.gameObject.GetComponent<Animator>().SetBool("MissionAnim", true);
            Briefanim = true;
        }
    }

    /// <summary>
    /// colObj comes from Player_Ep2_Conditioner and the branch is chosen by exact, case-sensitive
    /// name. A null colObj throws on the name check. A name with no branch still hides ActionBtn
    /// and, outside level 4, deactivates the object.
    /// </summary>
    public void ActionBtnFunc()
    {
        colObj = player.GetComponent<Player_Ep2_Conditioner>().colObj;
        if(colObj.name == "Enter_Car")
        {


            // Same steps as Enter_Car. Swapping sitPoint for sitPoint2 means every later
            // Set_Player_Parent(true) seats the player at the second point. Level 3 also switches
            // on the level's child 4.
            timeline_Cntrler.Cutscene = Cutscene.EnterCar_Player;
            timeline_Cntrler.Play();



            PlayerCar.GetComponent<CarConditioner_Ep2>().carEnterPoint.gameObject.SetActive(false);
            PlayerCar.GetComponent<CarConditioner_Ep2>().sitPoint=PlayerCar.GetComponent<CarConditioner_Ep2>().sitPoint2;

            if (currentLvl == 3)
            {
                levels.GetChild(currentLvl).GetChild(4).gameObject.SetActive(true);

            }

        }
        else if (colObj.name == "Fridge")
        {
            timeline_Cntrler.Cutscene = Cutscene.Fridge;
            timeline_Cntrler.Play();



            MissionBrief.text = "now warm milk in the Oven!";
        }
        else if (colObj.name == "Oven")
        {

            timeline_Cntrler.Cutscene = Cutscene.Oven;
            timeline_Cntrler.Play();



            MissionBrief.text = "now take the milk to the Babies!";
        }
        else if (colObj.name == "BabiesCry")
        {
            // Level index 9 uses the milk-and-sleep variant. Every other level uses the plain milk
            // cutscene.
            if (currentLvl != 9)
            {
                timeline_Cntrler.Cutscene = Cutscene.BabiesMilk;
                timeline_Cntrler.Play();

            }
            else if(currentLvl == 9)
            {
                timeline_Cntrler.Cutscene = Cutscene.BabiesMilk_Sleep_Lvl9;
                timeline_Cntrler.Play();
            

            }

            
        }
        else if(colObj.name == "trali")
        {
            // Picking up the trolley shows the player's own copy and the walker pose, then turns
            // on the clothes objective, which is level child 2.
            colObj.SetActive(false);
            player.GetComponent<Player_Ep2_Conditioner>().trali.SetActive(true);
            anim.SetBool("isWalker", true);
            MissionBrief.text = "Go and collect the clothes for Babies.";
            levels.GetChild(currentLvl).GetChild(2).gameObject.SetActive(true);

        }
        else if(colObj.name == "BabyClothes"){
            // Shows the clothes on the trolley's first child and turns on the counter objective,
            // which is level child 3.
            colObj.SetActive(false);
            player.GetComponent<Player_Ep2_Conditioner>().trali.transform.GetChild(0).gameObject.SetActive(true);
            levels.GetChild(currentLvl).GetChild(3).gameObject.SetActive(true);
            MissionBrief.text = "Now take the Clothes to the Counter";

        }

        else if (colObj.name == "Counter")
        {
            // Player_Cntrls(false) stops the clock, so time cannot run out during the 2.5 s before
            // the win dialog.
            colObj.SetActive(false);


            Player_Cntrls(false);
            LevelCompleteAfterTime();

        }

        else if (colObj.name == "Toys")
        {
            // The toy appears one scaled second later, while useObj plays. Player_Toys_Active
            // reads colObj at that moment, not at the click.
            Invoke("Player_Toys_Active", 1f);

            anim.SetBool("useObj", true);
            MissionBrief.text = "Give the Toy to the Baby.";
        }
        else if (colObj.name == "Baby2")
        {
            timeline_Cntrler.Cutscene = Cutscene.BabyToys1;
            timeline_Cntrler.Play();

            MissionBrief.text = "Take another Toy and give it to the Other Baby.";
            bedBaby1.GetComponent<Animator>().SetBool("Cry", true);

        }
        else if (colObj.name == "Baby1")
        {
            timeline_Cntrler.Cutscene = Cutscene.BabyToys2_Lvl5End;
            timeline_Cntrler.Play();

        }
        else if (colObj.name == "BabiesInTub")
        {
            timeline_Cntrler.Cutscene = Cutscene.BabiesBath_Continue;
            timeline_Cntrler.Play();

        }
        else if(colObj.name == "CookFood")
        {
            timeline_Cntrler.Cutscene = Cutscene.Cooking;
            timeline_Cntrler.Play();

            MissionBrief.text = "now take the Baby food to the Babies.";

        }
        else if (colObj.name == "Tray")
        {
            // Hides the tray prop, which is child 0 of level child 3, and turns on level child 2
            // as the next target. The player then carries their own tray.
            levels.GetChild(currentLvl).GetChild(3).GetChild(0).gameObject.SetActive(false);
            levels.GetChild(currentLvl).GetChild(2).gameObject.SetActive(true);
            anim.SetBool("Holding", true);
            player.GetComponent<Player_Ep2_Conditioner>().tray.SetActive(true);

        }
        else if(colObj.name == "BabiesFood")
        {
            timeline_Cntrler.Cutscene = Cutscene.BabiesFood;
            timeline_Cntrler.Play();
            player.GetComponent<Player_Ep2_Conditioner>().tray.SetActive(false);
            anim.SetBool("Holding", false);
        }
        else if (colObj.name == "Fade2")
        {
            timeline_Cntrler.Cutscene = Cutscene.Fade2;
            timeline_Cntrler.Play();
      
        }

        ActionBtn.SetActive(false);
        // On level 4 the touched object stays active. Player_Toys_Active instead disables its
        // collider and navigation element after the delay.
        if (currentLvl!=4)
        {
            colObj.SetActive(false);
        }

    }
    /// <summary>
    /// Same car-entry steps as the Enter_Car branch of ActionBtnFunc, without its level 3
    /// objective.
    /// </summary>
    public void Enter_Car()
    {


        timeline_Cntrler.Cutscene = Cutscene.EnterCar_Player;
        timeline_Cntrler.Play();



        PlayerCar.GetComponent<CarConditioner_Ep2>().carEnterPoint.gameObject.SetActive(false);
        PlayerCar.GetComponent<CarConditioner_Ep2>().sitPoint = PlayerCar.GetComponent<CarConditioner_Ep2>().sitPoint2;
    }
    /// <summary>
    /// The first call gives toy1, hides the box's child 1, turns on level child 3 and makes
    /// bedBaby1 cry. The second gives toy2, hides child 2 and turns on level child 4. Every call
    /// hides child 0 and disables the box's collider and navigation element.
    /// </summary>
    void Player_Toys_Active()
    {
        if (toys_Given ==0)
        {
            player.GetComponent<Player_Ep2_Conditioner>().toy1.SetActive(true);
            colObj.transform.GetChild(1).gameObject.SetActive(false);
            levels.GetChild(currentLvl).GetChild(3).gameObject.SetActive(true);
            bedBaby1.GetComponent<Animator>().SetBool("Cry", true);
        }
        else if(toys_Given == 1)
        {
            player.GetComponent<Player_Ep2_Conditioner>().toy2.SetActive(true);
            colObj.transform.GetChild(2).gameObject.SetActive(false);
            levels.GetChild(currentLvl).GetChild(4).gameObject.SetActive(true);
        }
        colObj.transform.GetChild(0).gameObject.SetActive(false);
        colObj.GetComponent<BoxCollider>().enabled=false;
        colObj.GetComponent<HUDNavigationElement>().enabled=false;
        toys_Given ++;

    }
    /// <summary>
    /// Only 0 and 1 play a timeline. Any other value does nothing.
    /// </summary>
    public void Play_BabyBathTimelines(int i)
    {
        if (i == 0)
        {
            timeline_Cntrler.Cutscene = Cutscene.BabisBath_2;
            timeline_Cntrler.Play();
        }
        else if (i == 1)
        {
            timeline_Cntrler.Cutscene = Cutscene.BabiesBath3_Finished;
            timeline_Cntrler.Play();
        }

    }
    public void BedBaby_CryTrue()
    {
        bedBaby1.GetComponent<Animator>().SetBool("Cry", true);

    }
    /// <summary>
    /// On a fresh save Points is set to 200 and then raised to 400; an existing 1000 becomes 1200.
    /// A level is unlocked only when the saved index equals EP2_UnlockedLevel. Finishing index 3
    /// with 3 unlocked gives 4, while replaying index 1 with 5 unlocked changes nothing.
    /// </summary>
    public void LevelCompletefunction()
    {

        if (!PlayerPrefs.HasKey("Points"))
        {
            PlayerPrefs.SetInt("Points", 200);
        }
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 200);
        if (PlayerPrefs.GetInt("Ep2_currentLvl") == PlayerPrefs.GetInt("EP2_UnlockedLevel"))
        {
            PlayerPrefs.SetInt("EP2_UnlockedLevel", PlayerPrefs.GetInt("EP2_UnlockedLevel") + 1);
        }

        LevelCompleteStuff();

    }
    void LevelCompleteStuff()
    {
        // Showing the win dialog also stops the countdown, because Update checks whether this
        // dialog is active.
        gameWinDailog.gameObject.SetActive(true);
        Time.timeScale = 1;
        GoogleAnalytics.instance.LogScreen("R-Mother android  Level " + (currentLvl + 1) + " Completed");

    }
    public void LevelCompleteAfterTime()
    {
        // Invoke runs on scaled time, so a pause during these 2.5 s delays the win.
        Invoke("LevelCompletefunction", 2.5f);
  
    }

    public void Next()
    {
        // Below index 9 the saved level goes up by one. Otherwise Random.Range(0, 8) picks an int
        // from 0 to 7, so indexes 8 and 9 are never chosen. Restart reloads the scene and Start
        // reads the new index.
        if (PlayerPrefs.GetInt("Ep2_currentLvl") < 9)
        {


            PlayerPrefs.SetInt("Ep2_currentLvl", PlayerPrefs.GetInt("Ep2_currentLvl") + 1);

        }
        else
        {
            PlayerPrefs.SetInt("Ep2_currentLvl", Random.Range(0, 8));
            GoogleAnalytics.instance.LogScreen("R-Mother android Rendom Levels");
        }
        Restart();
    }

    /// <summary>
    /// A timeScale of 0.001 slows the countdown, Invokes and scaled waits a thousandfold rather
    /// than stopping them.
    /// </summary>
    public void Pause()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0.001f;
        pauseDailog.gameObject.SetActive(true);
        AddsCalling.Show_Ads();
    }

    public void Resume()
    {
        AudioListener.volume = 1;
        Time.timeScale = 1;
        pauseDailog.gameObject.SetActive(false);
    }

    public void Restart()
    {
        Time.timeScale = 1;

        // Loading sets timeScale to 1 itself as well, before its scaled wait.
        StartCoroutine(Loading("GameEpisode2"));

    }

    public void Menu()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        loading.gameObject.SetActive(true);
        StartCoroutine(Loading("Main Menu"));

    }

    /// <summary>
    /// GameOver does not mute the audio. Update mutes it right after calling this, and Menu or
    /// Loading turn it back on.
    /// </summary>
    public void GameOver()
    {
        Time.timeScale = 0.001f;
        gameOverDailog.gameObject.SetActive(true);
        GoogleAnalytics.instance.LogScreen("EP 2 Level " + (currentLvl + 1) + " Failed");

    }
    public void SkipOpen()
    {
        skipDailog.SetActive(true);

    }

    /// <summary>
    /// With no network reachable nothing happens and the skip dialog stays open. At index 9 or
    /// above, Random.Range(1, 8) picks a level from 1 to 7.
    /// </summary>
    public void SkipYes()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (PlayerPrefs.GetInt("Ep2_currentLvl") < 9)
            {
                PlayerPrefs.SetInt("Ep2_currentLvl", PlayerPrefs.GetInt("Ep2_currentLvl") + 1);
                // As with a win, only skipping the highest unlocked level unlocks another.
                if (currentLvl == PlayerPrefs.GetInt("EP2_UnlockedLevel"))
                {
                    PlayerPrefs.SetInt("EP2_UnlockedLevel", PlayerPrefs.GetInt("EP2_UnlockedLevel") + 1);
                }
            }
            else
            {
                PlayerPrefs.SetInt("Ep2_currentLvl", Random.Range(1, 8));
            }
            Time.timeScale = 1;
            loading.gameObject.SetActive(true);
            // LoadScene finishes on the next frame, so the ad call and the log below still run in
            // this frame.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            AddsCalling.Show_Rewarded_Ads();

            GoogleAnalytics.instance.LogScreen("RealMom android Level  " + (currentLvl + 1) + " Skipped");
        }
    }

    IEnumerator Loading(string levelName)
    {
        // WaitForSeconds uses scaled time, so timeScale is reset first to keep the wait at 2.5
        // seconds rather than far longer.
        Time.timeScale = 1;

        loading.gameObject.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Time.timeScale = 1;
        AudioListener.volume = 1;

        // Every branch calls LoadScene(levelName), so isAdsoff does not change which scene loads.
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            if (levelName != "Main Menu")
            {
                SceneManager.LoadScene(levelName);
            }
            else
            {
                SceneManager.LoadScene(levelName);
            }
        }
        else
        {
            SceneManager.LoadScene(levelName);

        }


    }

    public void Rate()
    {
        AddsCalling.Show_Rating();
    }

    /// <summary>
    /// Adds 200 on top of the 200 that LevelCompletefunction already gave, which matches the $400
    /// label. Nothing here stops it from being called again.
    /// </summary>
    public void TwoXReward()
    {

        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 200);
        EarnTextLevelUP.text = "$400";

        AddsCalling.Show_Rewarded_Ads();

    }
}
