/*
 * Plays each scene end to end on top of the Play base, which resets the engine and PlayerPrefs
 * before every test. Each test starts a scene and sends typed commands such as "Component Method
 * args", "wait seconds" or "load Scene". It then checks active flags, animator parameters, text,
 * saved prefs and captured console output. Worn reads a slot's children as a bool array, so a
 * whole outfit can be compared in one assertion.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : Play
{
    /// <summary>
    /// Returns one activeSelf flag per child in sibling order, so index i is item i of that slot;
    /// for example, {false,true,false,false,false} means only the second shirt shows.
    /// </summary>
    static bool[] Worn(string slot)
    {
        Transform items = Find(slot).transform;
        return Enumerable.Range(0, items.childCount).Select(i => items.GetChild(i).gameObject.activeSelf).ToArray();
    }

    [Fact]
    public void DressingRoomPreviewsUnlocksAndCancelsItems()
    {
        // ShirtNo is set before Start so the scene finds it on load; Start itself writes only the
        // level key.
        PlayerPrefs.SetInt("ShirtNo", 1);
        Start("Customization");
        Assert.Equal(new[] { false, true, false, false, false }, Worn("Shirts"));
        Assert.DoesNotContain(true, Worn("Hats"));
        Do("CharacterCustomization MainPanelFunction 0");
        Assert.True(On("ShirtsPanel"));
        Assert.False(On("MainPanel"));
        Assert.Equal(Find("ShirtsPoint").transform.position, Find("Camera").transform.position);

        // Choosing shirt 3 before it is owned shows it as a preview and opens the unlock panel;
        // going back restores the saved shirt 1, so the preview never reaches ShirtNo.
        Do("CharacterCustomization ShirtsBtnFun 3");
        Assert.True(On("UnlockPanel"));
        Assert.Equal(new[] { false, false, false, true, false }, Worn("Shirts"));
        Do("CharacterCustomization BackToMainFun");
        Assert.Equal(new[] { false, true, false, false, false }, Worn("Shirts"));
        Assert.Equal(Find("CamInitialPoint").transform.position, Find("Camera").transform.position);

        // Once ShirtOwn3 is 1, choosing shirt 3 again saves it at once and no unlock panel opens.
        Do("CharacterCustomization ShirtsBtnFun 3", "CharacterCustomization UnlockYesFunction");
        Assert.Equal(1, Pref("ShirtOwn3"));
        Assert.Equal(3, Pref("ShirtNo"));
        Assert.False(On("UnlockPanel"));
        Assert.Contains("Analytics screen: 3 Shirts", Printed);
        Do("CharacterCustomization ShirtsBtnFun 0");
        Assert.Equal(0, Pref("ShirtNo"));
        Do("CharacterCustomization ShirtsBtnFun 3");
        Assert.Equal(3, Pref("ShirtNo"));
        Assert.False(On("UnlockPanel"));

        Do("CharacterCustomization BackToMainFun", "ShirtsPanel SetActive false", "CharacterCustomization MainPanelFunction 3", "CharacterCustomization HatsBtnFun 0");
        Assert.True(On("UnlockPanel"));
        // A locked hat writes no HatNo until the unlock is accepted.
        Assert.False(PlayerPrefs.HasKey("HatNo"));
        Do("CharacterCustomization UnlockYesFunction");
        Assert.Equal(1, Pref("HatOwn0"));
        Assert.True(PlayerPrefs.HasKey("HatNo"));
        Do("HatsPanel SetActive false", "CharacterCustomization MainPanelFunction 4", "CharacterCustomization ShoesBtnFun 2", "CharacterCustomization UnlockYesFunction");
        // Shoes are shown through two slots, and both switch on the same index.
        Assert.True(Worn("Shoes1")[2] && Worn("Shoes2")[2]);
        Assert.Equal(2, Pref("ShoeNo"));
        Do("CharacterCustomization PentsBtnFun 0", "CharacterCustomization HairBtnFun 4");
        Assert.True(Worn("Pents")[0] && Worn("Hair")[4]);

        Do("CharacterCustomization NextBtnFun");
        // NextBtnFun moves on to LevelSelection, while BackBtnFun from a reloaded Customization
        // goes to Mode Selection.
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
        Do("load Customization", "CharacterCustomization BackBtnFun");
        Assert.Equal("Mode Selection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DialogueIsPlayedToItsEndWithOneEventPerAdvance()
    {
        Start("Dialogue");
        Animator mom = Get<Animator>("Mom");
        // Each "wait 1" lets time pass before the box, the text and Mom's animator are read.
        Do("DialogueTrigger TriggerDialogue", "wait 1");
        Assert.True(Get<Animator>("DialogueBox").GetBool("IsOpen"));
        Assert.Equal("Mom", Get<TextMeshProUGUI>("Name").text);
        Assert.Equal("Good morning!", Get<TextMeshProUGUI>("Line").text);
        Assert.True(mom.GetBool("Action"));
        Assert.Equal((int)Actions.Waving, mom.GetInteger("ActionType"));
        // Each advance shows one line and fires only that line's event, so Gift1 is on but Gift2
        // is not yet.
        Do("DialogueManager DisplayNextSentence true", "wait 1");
        Assert.Equal("Here is your present.", Get<TextMeshProUGUI>("Line").text);
        Assert.True(On("Gift1"));
        Assert.False(On("Gift2"));
        Do("DialogueManager DisplayNextSentence true", "wait 1");
        Assert.Equal((int)Actions.Talking, mom.GetInteger("ActionType"));
        // Advancing past the last line fires Gift3, closes the box and clears Mom's Action flag,
        // with no wait needed.
        Do("DialogueManager DisplayNextSentence true");
        Assert.True(On("Gift3"));
        Assert.False(Get<Animator>("DialogueBox").GetBool("IsOpen"));
        Assert.False(mom.GetBool("Action"));
    }

    [Fact]
    public void SkippingFiresEveryEventAndNoFocusIsRefused()
    {
        Start("Dialogue");
        // Skipping fires every remaining event at once, turning all three gifts on, and closes the
        // box.
        Do("DialogueTrigger TriggerDialogue", "DialogueManager SkipDialogue");
        Assert.True(On("Gift1") && On("Gift2") && On("Gift3"));
        Assert.False(Get<Animator>("DialogueBox").GetBool("IsOpen"));

        // Focus is cleared on the live trigger, and Forget drops earlier output so only the new
        // error is searched.
        Get<DialogueTrigger>("DialogueTrigger").dialogue.Focus = null;
        Forget();
        Do("DialogueTrigger TriggerDialogue");
        Assert.Contains("Error: There is No Focus For Dialogue", Printed);
        Assert.False(Get<Animator>("DialogueBox").GetBool("IsOpen"));
    }

    [Fact]
    public void PropsMoveAndRemoveThemselves()
    {
        Start("Game Play");
        GameObject traffic = Find("TrafficCar");
        Do("wait 1");
        // The test accepts a small window for z after one second rather than an exact value.
        Assert.InRange(traffic.transform.position.z, -5.2f, -4.9f);
        Do("wait 3.1");
        // By 4.1 seconds Sparks has removed itself while Smoke is still active; by 7.1 both are
        // gone.
        Assert.DoesNotContain(Host.Objects, o => o.name == "Sparks");
        Assert.True(On("Smoke"));
        Do("wait 3");
        Assert.DoesNotContain(Host.Objects, o => o.name == "Smoke" || o.name == "Sparks");
        // A destroyed GameObject converts to false, so true at 7.1 seconds and false at 10.1 shows
        // the car removes itself in between.
        Assert.True(traffic);
        Do("wait 3");
        Assert.False(traffic);
        // The second Start replaces the scene and sets the episode-two level key instead.
        Start("GameEpisode2", "Ep2_currentLvl", 0);
        Assert.Equal("CeilingFanRotate", Get<Animation>("CeilingFan").playing);
    }

    [Fact]
    public void NativeDialogShowsItsTextsAndKeepsTheLink()
    {
        // The two-argument dialog prints Yes and No buttons, the four-argument one prints its own
        // labels, and the set link stays readable through urlString.
        NativeDialog dialog = new NativeDialog("Rate us", "Do you like the game?");
        dialog.SetUrlString("https://example.com");
        dialog.init();
        new NativeDialog("Quit", "Leave now?", "Leave", "Stay").init();
        Assert.Contains("Dialog: Rate us - Do you like the game? [Yes] [No]", Printed);
        Assert.Contains("Dialog: Quit - Leave now? [Leave] [Stay]", Printed);
        Assert.Equal("https://example.com", dialog.urlString);
    }
}
