/*
 * Plays episode one in the Game Play scene through the Play harness: the CurentLevel pref picks
 * the level, Do runs commands such as entering a trigger, calling a GameManager method or waiting
 * seconds, and results are read from active objects, UI text and the Points, UnlockedLevel and
 * CurentLevel prefs. Level numbers in prefs count from 0 while the level objects count from 1, so
 * CurentLevel 4 plays Level5 and the level after level 0 is Level2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Episode1Tests : Play
{
    [Fact]
    public void LevelIsPlayedToItsWinThenNext()
    {
        Start("Game Play");
        Assert.True(On("LeftRightBaloon"));
        Assert.Equal("Put your baby girl to bed", Get<Text>("MissionBrief").text);
        // Closing the brief, carrying the baby and dropping it wins, but the win dialog only opens
        // two seconds later, as the check before and after wait 2 shows.
        Do("GameManager Task_Ok_Press", "enter Player baby", "GameManager ActionBtnFun", "enter Player dropPointBaby", "GameManager ActionBtnFun");
        Assert.False(On("GameWinDialog"));
        Do("wait 2");
        Assert.True(On("GameWinDialog"));
        // A first win gives 400 points and unlocks level 1.
        Assert.Equal(400, Pref("Points"));
        Assert.Equal(1, Pref("UnlockedLevel"));
        // Waiting the full 120 seconds after the win must not end in game over, so the clock stops
        // on a win.
        Do("wait 120");
        Assert.False(On("GameOverDialog"));
        // Next loads level 1 after 2.5 seconds, and currentLevel and the Level2 object follow it.
        Do("GameManager Next", "wait 2.5");
        Assert.Equal(1, GameManager.instance.currentLevel);
        Assert.True(On("Level2"));
        Assert.False(On("GameWinDialog"));
    }

    /// <summary>
    /// Each row pairs a level with the '|'-separated commands that win it; the rows with
    /// ActionContinueFun wait 7 seconds for that action, and level 6 drives the spawned Car(Clone)
    /// into ParkPoint and waits for the park to fill.
    /// </summary>
    [Theory]
    [InlineData(1, "enter Player CookPoint|GameManager ActionContinueFun|wait 7|enter Player dropPointBreakFast|GameManager ActionBtnFun|wait 2")]
    [InlineData(2, "enter Player Pickable|GameManager ActionBtnFun|enter Player dropPointBag|GameManager ActionBtnFun|wait 2")]
    [InlineData(3, "enter Player CookPoint2|GameManager ActionContinueFun|wait 7|enter Player dropPointBreakFast|GameManager ActionBtnFun|wait 2")]
    [InlineData(6, "enter Player ObjectCount|GameManager ActionBtnFun|enter Player ObjectCount|GameManager ActionBtnFun|enter Player EnterPoint|GameManager DriveBtnFun|enter Car(Clone) ParkPoint|wait 4")]
    [InlineData(7, "enter Player ReachPoint|GameManager ActionBtnFun|enter Player TaskPoint|GameManager ActionContinueFun|wait 7")]
    [InlineData(9, "enter Player ReachPoint|GameManager ActionBtnFun|enter Player TaskPoint2|GameManager ActionContinueFun|wait 7")]
    public void EveryKindOfLevelCanBeWon(int level, string commands)
    {
        Start("Game Play", "CurentLevel", level);
        Do(commands.Split('|'));
        Assert.True(On("GameWinDialog"));
    }

    [Fact]
    public void WinsAddPointsAndUnlockOnlyFromTheNewestUnlockedLevel()
    {
        // Calling the win directly: from level 2 with UnlockedLevel 5 the unlock stays at 5, and
        // only from level 5, equal to the unlock, does it rise to 6; points reach 400 and then
        // 600.
        Start("Game Play", "CurentLevel", 2);
        PlayerPrefs.SetInt("UnlockedLevel", 5);
        GameManager.instance.LevelCompletefunction();
        Assert.Equal(400, Pref("Points"));
        Assert.Equal(5, Pref("UnlockedLevel"));
        PlayerPrefs.SetInt("CurentLevel", 5);
        GameManager.instance.LevelCompletefunction();
        Assert.Equal(600, Pref("Points"));
        Assert.Equal(6, Pref("UnlockedLevel"));
    }

    [Fact]
    public void TimerRefillsTo120OnExtraTimeAndEndsInGameOver()
    {
        Start("Game Play");
        Text timer = Get<Text>("Timer");
        // After the brief the clock starts at 120, so 100 seconds leave "20"; the extra time offer
        // and the red colour only come at 10 seconds left.
        Do("GameManager Task_Ok_Press", "wait 100");
        Assert.Equal("20", timer.text);
        Assert.False(On("MoreTime"));
        Do("wait 10");
        Assert.Equal("10", timer.text);
        Assert.Equal(Color.red, timer.color);
        Assert.True(On("MoreTime"));
        Assert.True(Find("ExtraTimeBtn").GetComponent<Button>().enabled);
        RewardedVideoAdTest.instance.LoadRewardedVideo();
        // The timer shows 119 two seconds after extratime, yet the rewarded video only shows three
        // seconds after that; from extratime, 2 + 3 + 115 = 120 seconds pass without game over and
        // one more shows "0" and the dialog.
        Do("GameManager extratime", "wait 2");
        Assert.Equal("119", timer.text);
        Assert.Equal(Color.white, timer.color);
        Assert.False(On("MoreTime"));
        Assert.DoesNotContain("rewarded video shown", Printed);
        Do("wait 3");
        Assert.Contains("Audience Network rewarded video shown", Printed);
        Assert.Contains("Analytics screen: EP 1 Level  1 Extra Time Clicked", Printed);
        Do("wait 115");
        Assert.False(On("GameOverDialog"));
        Do("wait 1");
        Assert.Equal("0", timer.text);
        Assert.True(On("GameOverDialog"));
    }

    [Fact]
    public void CarIsDrivenToThePark()
    {
        // Level index 4 plays Level5, whose child 1 is where the car is spawned; the spawned car
        // carries the "(Clone)" suffix.
        Start("Game Play", "CurentLevel", 4);
        GameObject car = Find("Car(Clone)");
        Assert.Equal(Find("Level5").transform.GetChild(1).position, car.transform.position);
        Do("enter Player EnterPoint");
        Assert.True(On("DriveBtn"));
        // Driving swaps the player camera and controls for the car ones, points CarCam at the car
        // and aims the car's arrow at Level5's child 2.
        Do("GameManager DriveBtnFun");
        Assert.True(On("CarCam"));
        Assert.False(On("Player"));
        Assert.False(On("DriveBtn"));
        Assert.True(On("CarControls"));
        Assert.Same(car.transform, Get<RCC_Camera>("CarCam").playerCar);
        Assert.Same(Find("Level5").transform.GetChild(2), car.transform.GetChild(0).GetComponent<ArrowLookAt>().Target);
        // Two seconds in the park zone fill about half, so it fills in four; leaving resets the
        // fill to 0 and hides it, and after re-entering the win comes between 3.5 and 4 seconds.
        Do("enter Car(Clone) ParkPoint", "wait 2");
        Image fill = Get<Image>("ParkFill");
        Assert.InRange(fill.fillAmount, 0.45f, 0.55f);
        Do("exit Car(Clone) ParkPoint");
        Assert.Equal(0, fill.fillAmount);
        Assert.False(fill.gameObject.activeSelf);
        Do("enter Car(Clone) ParkPoint", "wait 3.5");
        Assert.False(On("GameWinDialog"));
        Do("wait 0.5");
        Assert.True(On("GameWinDialog"));
    }

    [Fact]
    public void PauseControlsRestartMenuSkipAndRate()
    {
        Start("Game Play");
        // Pause and ControllsOn set the time scale to 0, Pause also mutes the listener, and Resume
        // restores both to 1.
        Do("GameManager Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(On("PauseDialog"));
        Do("GameManager Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(On("PauseDialog"));
        Do("GameManager ControllsOn");
        Assert.Equal(0, Time.timeScale);
        Assert.True(On("ControlsDialog"));
        Do("GameManager ControllsOff", "GameManager Rate");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", Printed);

        // Restart shows Loading and after 2.5 seconds the old GameManager is destroyed, so its
        // implicit bool is false, and Game Play is active again.
        Do("GameManager Pause", "GameManager Restart");
        Assert.True(On("Loading"));
        GameObject old = Find("GameManager");
        Do("wait 2.5");
        Assert.False(old);
        Assert.Equal("Game Play", SceneManager.GetActiveScene().name);

        // SkipOpen moves to level 1, unlocks it and logs the skip.
        Do("GameManager SkipOpen");
        Assert.Equal(1, Pref("CurentLevel"));
        Assert.Equal(1, Pref("UnlockedLevel"));
        Assert.Contains("Analytics screen: EP 1 Level  1 Skipped", Printed);
        Assert.True(On("Level2"));

        Do("GameManager Menu", "wait 2.5");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SkipNeedsAConnectionAndNextOrSkipPastTheLastLevel()
    {
        // Level 9 is the last and shows Level10: without a connection SkipYes prints a Skipped
        // line but changes no pref and loads nothing, and with one it still stays on level 9.
        Start("Game Play", "CurentLevel", 9);
        Application.internetReachability = NetworkReachability.NotReachable;
        Do("GameManager SkipYes");
        Assert.Contains("Skipped", Printed);
        Assert.Equal(9, Pref("CurentLevel"));
        Assert.Equal(0, Pref("UnlockedLevel"));
        Assert.False(On("Loading"));
        Assert.True(On("Level10"));

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Do("GameManager SkipYes");
        Assert.Equal(9, Pref("CurentLevel"));
        Assert.Equal(0, Pref("UnlockedLevel"));
        Assert.True(On("Level10"));
        // Next past the last level picks a level from 0 to 7 and logs "Rendom Levels".
        Do("GameManager Next");
        Assert.InRange(Pref("CurentLevel"), 0, 7);
        Assert.Contains("Analytics screen: Rendom Levels", Printed);
    }
}
