/*
 * Plays episode two in the GameEpisode2 scene, where the Ep2_currentLvl pref picks the level and
 * Episode2_Manager runs cutscene timelines, carried objects, the car and the clock. The helpers
 * sit on the Play harness: Level sets the pref and reloads the scene, Spot reads a child of that
 * level's root object, and Act touches each named object with the Player and presses the action
 * button. Results are read from the "Timeline:" lines in Printed, Animator bools, which objects
 * are on, the clock text and the Points and EP2_UnlockedLevel prefs.
 */
using SickscoreGames.HUDNavigationSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Episode2Tests : Play
{
    static void Level(int level)
    {
        // The pref is set before the load so that the reloaded scene starts on that level.
        Do("set Ep2_currentLvl " + level, "load GameEpisode2");
    }

    static GameObject Spot(int level, int child)
    {
        // Level roots are numbered from 1, so Spot(2, 1) is child 1 of Level3.
        return Find("Level" + (level + 1)).transform.GetChild(child).gameObject;
    }

    static void Act(params string[] names)
    {
        foreach (string name in names)
        {
            // Enter comes before the press so the action acts on the object just touched.
            Do("enter Player " + name, "Episode2_Manager ActionBtnFunc");
        }
    }

    [Fact]
    public void LevelStartSetsItsCutsceneBabiesAndTheMomsLook()
    {
        // Level 0 shows the husband but no doctor and the first mom texture.
        Start("GameEpisode2", "Ep2_currentLvl", 0);
        Assert.True(On("Husband"));
        Assert.False(On("Doctor"));
        Assert.Equal("MomTexture1", Episode2_Manager.instance.momMat.mainTexture.name);
        Assert.Equal("Go to the hospital", Get<Text>("MainTask").text);
        Level(1);
        Assert.Contains("Timeline: MomLabour_Deleivery", Printed);
        Assert.True(On("Doctor"));
        // Level 2 plays its start timeline, makes BedBaby1 cry, sets face blend shape 0 to 100,
        // swaps the mom texture and moves the car to Level3's child 1.
        Level(2);
        Assert.Contains("Timeline: BabiesCry_Lvl3Start", Printed);
        Assert.True(On("After3Months"));
        Assert.True(Get<Animator>("BedBaby1").GetBool("Cry"));
        Assert.Equal(100, Get<SkinnedMeshRenderer>("Face").blendShapes[0]);
        Assert.Equal("MomTexture2", Episode2_Manager.instance.momMat.mainTexture.name);
        Assert.Equal(Spot(2, 1).transform.position, Find("Car").transform.position);
        Level(3);
        Assert.True(On("Enter_Car"));
        // From level 4 the crying moves from BedBaby1 to BedBaby2.
        Level(4);
        Assert.Contains("Timeline: BabyCry_Lvl5Start", Printed);
        Assert.False(Get<Animator>("BedBaby1").GetBool("Cry"));
        Assert.True(Get<Animator>("BedBaby2").GetBool("Cry"));
        Level(5);
        Assert.Contains("Timeline: BabiesBath_Lvl6Start", Printed);
        Assert.True(On("TubBabies"));
        Assert.False(On("BedBaby1"));
        // Level 7 brings the pram and the walker flag, and level 8 makes BedBaby2 sick.
        Level(7);
        Assert.True(On("Pram"));
        Assert.True(Get<Animator>("Player").GetBool("isWalker"));
        Level(8);
        Assert.Contains("Timeline: Babies_Sick_Lvl9Start", Printed);
        Assert.True(Get<Animator>("BedBaby2").GetBool("sick"));
    }

    [Fact]
    public void ActionsFollowTheObjectTouched()
    {
        Start("GameEpisode2", "Ep2_currentLvl", 2);
        // Touching the Fridge shows the action button; pressing it plays the Fridge timeline, sets
        // the next brief, hides the button and turns off Level3's child 2.
        Do("enter Player Fridge");
        Assert.True(On("ActionBtn"));
        Do("Episode2_Manager ActionBtnFunc");
        Assert.Contains("Timeline: Fridge", Printed);
        Assert.Equal("now warm milk in the Oven!", Get<Text>("MissionBrief").text);
        Assert.False(On("ActionBtn"));
        Assert.False(Spot(2, 2).activeSelf);
        Act("Oven", "BabiesCry");
        Assert.Contains("Timeline: Oven", Printed);
        Assert.Contains("Timeline: BabiesMilkTimeline", Printed);
        Level(9);
        Act("BabiesCry");
        Assert.Contains("Timeline: BabiesMilk_Sleep_Lvl9", Printed);

        Level(4);
        // The toy appears in hand only one second after the action; the toys object stays on but
        // loses its collider, navigation marker and child 1 while the next spot, child 3, turns
        // on.
        Act("Toys");
        Assert.True(Get<Animator>("Player").GetBool("useObj"));
        Assert.False(On("Toy1InHand"));
        Do("wait 1");
        GameObject toys = Spot(4, 2);
        Assert.True(On("Toy1InHand"));
        Assert.True(toys.activeSelf);
        Assert.False(toys.GetComponent<BoxCollider>().enabled);
        Assert.False(toys.GetComponent<HUDNavigationElement>().enabled);
        Assert.False(toys.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Spot(4, 3).activeSelf);
        Act("Baby2");
        Assert.Contains("Timeline: BabyToys1", Printed);
        Assert.True(Get<Animator>("BedBaby1").GetBool("Cry"));
        // The second round repeats with Toy2InHand and spot 4, and giving it to Baby1 plays the
        // timeline that ends the level.
        Act("Toys");
        Do("wait 1");
        Assert.True(On("Toy2InHand"));
        Assert.True(Spot(4, 4).activeSelf);
        Act("Baby1");
        Assert.Contains("Timeline: BabyToys2_Lvl5End", Printed);
    }

    [Fact]
    public void CarriedObjectsAndTheCarAction()
    {
        Start("GameEpisode2", "Ep2_currentLvl", 3);
        // Entering the car makes sitPoint the same object as sitPoint2 and turns on Level4's child
        // 4.
        CarConditioner_Ep2 car = Get<CarConditioner_Ep2>("Car");
        Act("Enter_Car");
        Assert.Contains("Timeline: EnterCar_Player", Printed);
        Assert.False(On("Enter_Car"));
        Assert.Same(car.sitPoint2, car.sitPoint);
        Assert.True(Spot(3, 4).activeSelf);
        Act("Fade2");
        Assert.Contains("Timeline: Fade2", Printed);
        Level(5);
        Act("BabiesInTub");
        Assert.Contains("Timeline: BabiesBath_Continue", Printed);
        Level(7);
        Act("CookFood");
        Assert.Contains("Timeline: Cooking", Printed);
        Level(8);
        // Picking up the tray sets Holding, turns off child 0 of spot 3 and turns on spot 2;
        // serving the food clears the tray and Holding.
        Act("Tray");
        Assert.True(On("TrayInHand"));
        Assert.True(Get<Animator>("Player").GetBool("Holding"));
        Assert.False(Spot(8, 3).transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Spot(8, 2).activeSelf);
        Act("BabiesFood");
        Assert.Contains("Timeline: BabiesFood", Printed);
        Assert.False(On("TrayInHand"));
        Assert.False(Get<Animator>("Player").GetBool("Holding"));
    }

    [Fact]
    public void CarZonesStartTheHospitalWinAtHomeAndStop()
    {
        Start("GameEpisode2", "Ep2_currentLvl", 0);
        // The car is given speed first so that entering the hospital zone visibly stops it:
        // control is taken away and velocity becomes zero.
        Get<Rigidbody>("Car").velocity = new Vector3(0, 0, 5);
        Do("enter Car Hospital_Lvl1");
        Assert.Contains("Timeline: EnteringHospital", Printed);
        Assert.False(Get<RCC_CarControllerV3>("Car").canControl);
        Assert.Equal(Vector3.zero, Get<Rigidbody>("Car").velocity);
        Level(3);
        // Stopping on level 3 plays the exit timeline and swaps spot 4 for spot 5; reaching Home
        // wins with 400 points, prints "Level 4 Completed" for index 3 and leaves
        // EP2_UnlockedLevel at 0.
        Do("enter Car Stop");
        Assert.Contains("Timeline: ExitCar_Player", Printed);
        Assert.True(Spot(3, 5).activeSelf);
        Assert.False(Spot(3, 4).activeSelf);
        Assert.False(On("Enter_Car"));
        Do("enter Car Home");
        Assert.True(On("GameWinDialog"));
        Assert.Equal(400, Pref("Points"));
        Assert.Equal(0, Pref("EP2_UnlockedLevel"));
        Assert.Contains("Level 4 Completed", Printed);
        Level(8);
        // Stopping on level 8 turns on spot 3 and the pram and makes both pram babies sick.
        Do("enter Car Stop");
        Assert.True(Spot(8, 3).activeSelf);
        Assert.True(On("Pram"));
        Assert.True(Get<Animator>("PramBaby1").GetBool("sick"));
        Assert.True(Get<Animator>("PramBaby2").GetBool("sick"));
    }

    [Fact]
    public void ClockExtraTimeAndGameOver()
    {
        Start("GameEpisode2", "Ep2_currentLvl", 0);
        // times is the manager's own array, so writing times[0] sets the clock directly.
        float[] times = Episode2_Manager.instance.times;
        Text timer = Get<Text>("Timer");
        Do("wait 1");
        Assert.Equal("2:58", timer.text);
        // Adding Host.Step cancels the one frame that follows, leaving 119.6, which shows as 1:59,
        // so the display is not rounded to the nearest second.
        times[0] = 119.6f + Host.Step;
        Host.Frame();
        Assert.Equal("1:59", timer.text);
        times[0] = 59.7f + Host.Step;
        Host.Frame();
        Assert.Equal("0:59", timer.text);
        Assert.False(On("MoreTime"));
        // The red colour and the extra time offer come at 9 seconds left, not at 59.
        times[0] = 9;
        Host.Frame();
        Assert.Equal(Color.red, timer.color);
        Assert.True(On("MoreTime"));
        RewardedVideoAdTest.instance.LoadRewardedVideo();
        // 9 plus 60 seconds is 69; the range allows for time already spent.
        Do("Episode2_Manager AddMoreTime");
        Assert.InRange(times[0], 68.9f, 69f);
        Assert.False(On("MoreTime"));
        Assert.True(On("TimeAdded"));
        Do("wait 3");
        Assert.Contains("Audience Network rewarded video shown", Printed);
        Assert.Contains("Level 1 Extra Time Clicked", Printed);
        // A second drop to 5 seconds brings no new offer, and five seconds later the clock reads
        // "0:0", the game is over, time runs at 0.001 and sound is muted.
        times[0] = 5;
        Host.Frame();
        Assert.False(On("MoreTime"));
        Do("wait 5");
        Assert.Equal("0:0", timer.text);
        Assert.True(On("GameOverDialog"));
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("Analytics screen: EP 2 Level 1 Failed", Printed);

        // Starting the level with the clock already at 0 ends it within a second, offers no extra
        // time and keeps the clock at 0.
        Level(0);
        times = Episode2_Manager.instance.times;
        times[0] = 0;
        Do("wait 1");
        Assert.True(On("GameOverDialog"));
        Assert.False(On("MoreTime"));
        Assert.Equal(0, times[0]);
    }

    [Fact]
    public void WinNextRewardPauseSkipAndMenu()
    {
        Start("GameEpisode2", "Ep2_currentLvl", 6);
        // Pushing the trolley with the clothes to the counter wins after 2.5 seconds; TwoXReward
        // then adds 200 more points while the earn text still reads $400.
        Act("trali", "BabyClothes", "Counter");
        Assert.True(On("TraliInHand"));
        Assert.True(On("ClothesInTrali"));
        Assert.False(On("RunBtn"));
        Do("wait 2.4");
        Assert.False(On("GameWinDialog"));
        Do("wait 0.1");
        Assert.True(On("GameWinDialog"));
        Assert.Equal(400, Pref("Points"));
        Do("Episode2_Manager TwoXReward");
        Assert.Equal(600, Pref("Points"));
        Assert.Equal("$400", Get<Text>("EarnTextLevelUP").text);
        Do("Episode2_Manager Next", "wait 2.5");
        Assert.Equal(7, Pref("Ep2_currentLvl"));
        Assert.True(On("Level8"));

        // Episode two pauses with a time scale of 0.001, not 0.
        Do("Episode2_Manager Pause");
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(On("PauseDialog"));
        Do("Episode2_Manager Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(On("PauseDialog"));
        Do("Episode2_Manager SkipOpen");
        Assert.True(On("SkipDialog"));
        // SkipYes moves from level 7 to 8, leaves EP2_UnlockedLevel at 0 and shows Level9.
        Do("Episode2_Manager SkipYes");
        Assert.Equal(8, Pref("Ep2_currentLvl"));
        Assert.Equal(0, Pref("EP2_UnlockedLevel"));
        Assert.Contains("Level  8 Skipped", Printed);
        Assert.True(On("Level9"));
        Do("Episode2_Manager Rate", "Episode2_Manager Menu", "wait 2.5");
        Assert.Contains("Open URL: https://play.google.com", Printed);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SkipNeedsAConnectionAndNextOrSkipPastTheLastLevel()
    {
        // On the last level SkipYes does nothing without a connection; with one it jumps to a
        // level from 1 to 7, while Next past the end picks one from 0 to 7.
        Start("GameEpisode2", "Ep2_currentLvl", 9);
        Application.internetReachability = NetworkReachability.NotReachable;
        Do("Episode2_Manager SkipYes");
        Assert.Equal(9, Pref("Ep2_currentLvl"));
        Assert.False(On("Loading"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Do("Episode2_Manager SkipYes");
        Assert.InRange(Pref("Ep2_currentLvl"), 1, 7);
        Assert.Equal(0, Pref("EP2_UnlockedLevel"));
        Level(9);
        Do("Episode2_Manager Next");
        Assert.InRange(Pref("Ep2_currentLvl"), 0, 7);
        Assert.Contains("Rendom Levels", Printed);
    }

    [Fact]
    public void CutsceneHooks()
    {
        Start("GameEpisode2", "Ep2_currentLvl", 8);
        Transform player = Find("Player").transform;
        // With true the player rides at SitPoint, the HUD uses the car camera and the car can be
        // driven; false unparents the player and returns the HUD to the player camera.
        Do("Episode2_Manager Set_Player_Parent true");
        Assert.Same(Find("SitPoint").transform, player.parent);
        Assert.Same(Find("CarCam").transform.GetChild(0).GetChild(0).GetComponent<Camera>(), player.GetComponent<HUDNavigationSystem>().PlayerCamera);
        Assert.True(Get<RCC_CarControllerV3>("Car").canControl);
        Do("Episode2_Manager Set_Player_Parent false");
        Assert.Null(player.parent);
        Assert.Same(Find("PlayerCam").transform.GetChild(0).GetChild(0).GetComponent<Camera>(), player.GetComponent<HUDNavigationSystem>().PlayerCamera);
        Do("Episode2_Manager MomStuffOnOff false");
        Assert.False(Get<SkinnedMeshRenderer>("Eyes").enabled);
        Do("Episode2_Manager MomStuffOnOff true");
        Assert.True(Get<SkinnedMeshRenderer>("Body").enabled);

        // Player_Cntrls false hides the joystick and mission panel and stops the clock, which only
        // moves again after Timer_Start true.
        Do("Episode2_Manager Player_Cntrls false");
        Assert.False(Get<Image>("Joystick").enabled);
        Assert.False(On("MissionPanel"));
        string clock = Get<Text>("Timer").text;
        Do("wait 2");
        Assert.Equal(clock, Get<Text>("Timer").text);
        Do("Episode2_Manager Timer_Start true", "wait 2");
        Assert.NotEqual(clock, Get<Text>("Timer").text);

        // Spot 1 of level 8 is the CarSpawn point the player is moved to.
        Do("Episode2_Manager SetPlayer_Position_Rotation CarSpawn");
        Assert.Equal(Spot(8, 1).transform.position, player.position);
        Do("Episode2_Manager PlayTimeline_delevery2", "Episode2_Manager Play_BabyBathTimelines 0", "Episode2_Manager Play_BabyBathTimelines 1", "Episode2_Manager Enter_Car");
        // The four timelines must print in call order, one after another.
        Assert.Contains("Timeline: Delevery2Timeline\nTimeline: BabisBath_2Timeline\nTimeline: BabiesBath3_FinishedTimeline\nTimeline: EnterCar_PlayerTimeline", Printed);
        // "Car CarBabiesFalse" calls a method on the Car object rather than on the manager.
        Do("Episode2_Manager BedBaby_CryTrue", "Car CarBabiesFalse", "Episode2_Manager PramBabies_Sad", "Episode2_Manager Player_Run true", "Episode2_Manager BriefInfoAnim");
        Assert.True(Get<Animator>("BedBaby1").GetBool("Cry"));
        Assert.False(On("CarBabies"));
        Assert.True(Get<Animator>("PramBaby1").GetBool("sick"));
        Assert.True(Get<Animator>("Player").GetBool("IsRun"));
        Assert.False(Get<Animator>("MissionPanel").GetBool("MissionAnim"));
    }
}
