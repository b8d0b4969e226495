/*
 * Builds the objects of each scene the game loads, for the console host. Program hands Build to
 * Host.SceneBuilder, so each scene load calls it with the scene name and then records the screen.
 * Each scene method adds a manager script to a new object and fills its public fields with fresh
 * objects made through Make, with Label and Picture adding a Text or Image. Levels and Spot turn
 * the string tables below into level objects and trigger spots. Ads is separate: Program.Start
 * calls it once, before the first scene load.
 */
using System;
using System.Linq;
using SickscoreGames.HUDNavigationSystem;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// The scenes as Unity would load them from the scene files that aren't in this repository: the
/// objects and fields the game's scripts need, with blank objects for the art.
/// </summary>
public static class Scenes
{
    // Each level's children from index 2 on (0 is the player spawn, 1 the car spawn), as
    // "name@tag/child/child"; a leading '-' makes an object start switched off.
    static readonly string[][] Episode1Levels =
    {
        new[] { "-dropPointBaby/-Placed/Marker", "-Target2", "baby/BabyModel" },
        new[] { "-dropPointBreakFast/-Placed/Marker", "-Target2", "CookPoint" },
        new[] { "-dropPointBag/-Placed/Marker", "-Target2", "Pickable/BagModel" },
        new[] { "-dropPointBreakFast/-Placed/Marker", "-Target2", "CookPoint2" },
        new[] { "ParkPoint@ParkPoint", "-Target2" },
        new[] { "-dropPointBag/-Placed/Marker", "-Target2", "Pickable/BagModel" },
        new[] { "-ObjectCount", "-ParkPoint@ParkPoint", "ObjectCount" },
        new[] { "-TaskPoint", "-Target2", "ReachPoint" },
        new[] { "-dropPointBaby/-Placed/Marker", "-Target2", "baby/BabyModel" },
        new[] { "-TaskPoint2", "-Target2", "ReachPoint" }
    };

    /// <summary>
    /// Ten tasks, one per row of Episode1Levels in the same order; GamePlay uses them both as the
    /// task names and, with a suffix added, as the task info.
    /// </summary>
    static readonly string[] Episode1Tasks =
    {
        "Put your baby girl to bed", "Make breakfast for your son", "Take the school bag to your son",
        "Feed your baby girl", "Drive to the office", "Take the bag to your son", "Go shopping",
        "Play the guitar", "Put your baby girl to bed", "Clean the house"
    };

    /// <summary>
    /// Same entry format as Episode1Levels; an empty row gives a level with only its Spawn and
    /// CarSpawn children.
    /// </summary>
    static readonly string[][] Episode2Levels =
    {
        new[] { "Hospital_Lvl1@Park" },
        new string[0],
        new[] { "Fridge", "Oven", "BabiesCry" },
        new[] { "Home@Park", "-Spare", "-Stop@Park", "-Fade2" },
        new[] { "Toys/Marker/Toy1/Toy2", "-Baby2", "-Baby1" },
        new[] { "BabiesInTub" },
        new[] { "-BabyClothes", "-Counter", "trali" },
        new[] { "Home@Park", "-CookFood", "Stop@Park" },
        new[] { "-BabiesFood", "-Tray/TrayModel", "Stop@Park" },
        new[] { "Fridge", "Oven", "BabiesCry" }
    };

    /// <summary>
    /// Ten tasks, matching the ten rows of Episode2Levels and the ten time limits set in Episode2.
    /// </summary>
    static readonly string[] Episode2Tasks =
    {
        "Go to the hospital", "Give birth", "Feed the crying babies", "Collect the vitamins",
        "Give the babies their toys", "Bath the babies", "Buy clothes for the babies",
        "Cook for the babies", "Feed the sick babies", "Feed the babies and put them to sleep"
    };

    /// <summary>
    /// Customization makes one camera point "&lt;slot&gt;Point" and one switched-off panel
    /// "&lt;slot&gt;Panel" for each entry, in this order.
    /// </summary>
    static readonly string[] Slots = { "Shirts", "Pents", "Hair", "Hats", "Shoes" };

    /// <summary>
    /// A name that matches none of the cases below makes no objects.
    /// </summary>
    public static void Build(string scene)
    {
        if (scene == "Game Play")
        {
            GamePlay();
        }
        else if (scene == "GameEpisode2")
        {
            Episode2();
        }
        else if (scene == "Customization")
        {
            Customization();
        }
        else if (scene == "Test")
        {
            // Both of the demo's ad objects start switched off, each carrying its own script.
            admobdemo demo = Make("AdmobDemo").AddComponent<admobdemo>();
            demo.ShowGameAds = Make("-ShowGameAds");
            demo.ShowGameAds.AddComponent<ShowGameAds>();
            demo.ShowIndieAds = Make("-ShowIndieAds");
            demo.ShowIndieAds.AddComponent<ShowIndieAds>();
        }
        else if (scene == "Dialogue")
        {
            Dialogue();
        }
    }

    /// <summary>
    /// The objects the game keeps across scenes: the ad networks, analytics, the ad calls of the
    /// menus and the "Big" panel, and Chartboost's helper on an object of its own.
    /// </summary>
    public static Adds Ads()
    {
        GameObject ads = Make("Ads");
        Adds adds = ads.AddComponent<Adds>();
        adds.SmartBanner = true;
        ads.AddComponent<AdmobScript>();
        ads.AddComponent<AddsCalling>();
        Make("Chartboost").AddComponent<CB_ChartboostScript>();
        ads.AddComponent<GoogleAnalytics>();
        ads.AddComponent<AdViewTest>();
        ads.AddComponent<InterstitialAdTest>();
        ads.AddComponent<RewardedVideoAdTest>();
        // Big gets Close at child index 0 and Panel, switched off, at index 1. Child(big, 1) then
        // puts Frame under Panel, with an Ad child that also starts off.
        GameObject big = Make("Big", ads, "Close", "-Panel");
        Make("Frame", Child(big, 1), "-Ad");
        return adds;
    }

    /// <summary>
    /// Makes a named object under parent with empty children; a name that starts with '-' makes
    /// the object start switched off.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, params string[] children)
    {
        // The '-' marker is stripped from the name, so "-Panel" makes an object named Panel.
        GameObject o = new GameObject(name.TrimStart('-'));
        // The active flag is set before parenting. An object made on under a switched-off parent
        // is active itself but not active in the hierarchy, and Program.Find ranks such objects
        // after active ones.
        o.SetActive(!name.StartsWith("-"));
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        // Each child is made with no children of its own, so deeper trees come only from nested
        // Make calls.
        foreach (string child in children)
        {
            Make(child, o);
        }
        return o;
    }

    static GameObject Child(GameObject o, int index)
    {
        return o.transform.GetChild(index).gameObject;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent, float fill = 1)
    {
        Image image = Make(name, parent).AddComponent<Image>();
        image.fillAmount = fill;
        return image;
    }

    /// <summary>
    /// A trigger from a level table entry.
    /// </summary>
    static GameObject Spot(string entry, GameObject parent)
    {
        // For "-dropPointBaby/-Placed/Marker", the spot is dropPointBaby, switched off. "-Placed"
        // and "Marker" both become direct children of the spot, so Marker is Placed's sibling, not
        // its child.
        string[] parts = entry.Split('/');
        // The '-' belongs to the name part. "-Stop@Park" therefore makes an object named Stop,
        // switched off and tagged Park.
        string[] nameAndTag = parts[0].Split('@');
        GameObject spot = Make(nameAndTag[0], parent, parts.Skip(1).ToArray());
        if (nameAndTag.Length > 1)
        {
            spot.tag = nameAndTag[1];
        }
        // Only the spot itself gets a collider, so the player's trigger handlers can fire on it;
        // its children get none.
        spot.AddComponent<BoxCollider>();
        return spot;
    }

    static Transform Levels(string[][] table)
    {
        GameObject levels = Make("Levels");
        for (int i = 0; i < table.Length; i++)
        {
            // Each level starts switched off and is named from 1, as Level1 to Level10. Spawn and
            // CarSpawn take child indexes 0 and 1, so table entries start at index 2.
            GameObject level = Make("-Level" + (i + 1), levels, "Spawn", "CarSpawn");
            // Levels are 100 apart on x; for example, Level3 sits at (200, 0, 0).
            level.transform.position = new Vector3(100 * i, 0, 0);
            foreach (string entry in table[i])
            {
                Spot(entry, level);
            }
            // Children sit 5 apart along local z. In Episode 1's Level1, Spawn is at 0, CarSpawn
            // 5, dropPointBaby 10, Target2 15 and baby 20. Grandchildren such as Marker are not
            // moved.
            for (int c = 0; c < level.transform.childCount; c++)
            {
                level.transform.GetChild(c).localPosition = new Vector3(0, 0, 5 * c);
            }
        }
        return levels.transform;
    }

    static GameObject Arrow(GameObject parent)
    {
        GameObject arrow = Make("Arrow", parent);
        arrow.AddComponent<ArrowLookAt>();
        return arrow;
    }

    static void GamePlay()
    {
        GameManager gm = Make("GameManager").AddComponent<GameManager>();
        gm.Env = Make("-Env");
        GameObject ui = Make("UI");
        gm.pauseDailog = Make("-PauseDialog", ui).transform;
        gm.gameOverDailog = Make("-GameOverDialog", ui).transform;
        GameObject win = Make("-GameWinDialog", ui);
        gm.gameWinDailog = win.transform;
        gm.nextbtn = Make("NextBtn", win);
        // The win dialog's earnings label starts with "$200".
        gm.Earnings = Label("Earnings", win, "$200");
        gm.controllsDailog = Make("-ControlsDialog", ui).transform;
        gm.skipSureDailog = Make("-SkipSureDialog", ui);
        gm.skipDailog = Make("-SkipDialog", ui);
        gm.loading = Make("-Loading", ui).transform;
        gm.CarControls = Make("-CarControls", ui);
        gm.skipBtn = Make("SkipBtn", ui);
        gm.ActionBtn = Make("-ActionBtn", ui);
        gm.DriveBtn = Make("-DriveBtn", ui);
        gm.ActionContinueBtn = Make("-ActionContinueBtn", ui);
        gm.Baloon1 = Make("-Baloon1", ui);
        gm.Baloon2 = Make("-Baloon2", ui);
        gm.Baloon3 = Make("-Baloon3", ui);
        gm.LeftRightBaloon = Make("-LeftRightBaloon", ui);
        gm.MissionBrief2 = Make("MissionBrief2", ui);
        gm.MissionBrief2.AddComponent<Animator>();
        Label("Info", gm.MissionBrief2);
        GameObject extraTime = Make("ExtraTimeBtn", ui);
        // The extra-time button starts with its Button disabled, and its MoreTime child starts
        // off.
        extraTime.AddComponent<Button>().enabled = false;
        gm.moretime = Make("-MoreTime", extraTime);
        gm.animatedtext = Make("AnimatedText", ui);
        gm.timerText = Label("Timer", ui, "120");
        gm.PlayerControls = new[] { Picture("Joystick", ui), Picture("JumpBtn", ui) };
        // Both fills start empty, unlike the two control images, which use Picture's default full
        // fill of 1.
        gm.ActionFill = Picture("-ActionFill", ui, 0);
        gm.ParkFill = Picture("-ParkFill", ui, 0);
        gm.GamePlayEarnings = Label("GamePlayEarnings", ui);
        gm.MissionBrief = Label("MissionBrief", ui);
        gm.Tasks = Episode1Tasks;
        // For example, "Play the guitar" becomes "Play the guitar, then come back home."
        gm.TaskInfo = Episode1Tasks.Select(t => t + ", then come back home.").ToArray();
        gm.carMat = new Material();
        gm.PlayerCam = Make("PlayerCam");
        gm.CarCam = Make("-CarCam");
        gm.CarCam.AddComponent<RCC_Camera>();

        GameObject player = Make("Player");
        player.AddComponent<Animator>();
        PlayerConditioner carrier = player.AddComponent<PlayerConditioner>();
        carrier.BreakFastPlate = Make("-BreakFastPlate", player);
        carrier.Feeder = Make("-Feeder", player);
        carrier.BabyChild = Make("-BabyChild", player);
        carrier.Bag = Make("-Bag", player);
        // The shopping bags hold Milk and Cookies, both switched off like the bags themselves.
        carrier.ShopingBags = Make("-ShopingBags", player, "-Milk", "-Cookies");
        carrier.Guitar = Make("-Guitar", player);
        carrier.arrow = Arrow(player);
        gm.player = player.transform;
        gm.levels = Levels(Episode1Levels);
        GameObject trails = Make("Trails");
        // Range(1, 10) gives Trail1 to Trail10, one per level. Each has three stages, all switched
        // off.
        gm.Trails = Enumerable.Range(1, 10).Select(i => Make("Trail" + i, trails, "-Stage1", "-Stage2", "-Stage3")).ToArray();

        // Car is active itself but sits under the switched-off Prefabs object, so it is not active
        // in the hierarchy until something activates Prefabs or moves the car.
        GameObject car = Make("Car", Make("-Prefabs"));
        car.AddComponent<CarConditioner>().arrow = Arrow(car);
        // PlayerConditioner maps a trigger named EnterPoint to the drive button, so this spot is
        // what lets the player enter the car.
        Spot("EnterPoint", car);
        gm.CarPrefab = car;

        Make("TrafficCar").AddComponent<CarMove>();
        Make("Smoke").AddComponent<DestroyThis>();
        Make("Sparks").AddComponent<DestroyThisObject>();
    }

    static void Episode2()
    {
        Episode2_Manager m = Make("Episode2_Manager").AddComponent<Episode2_Manager>();
        m.Env = Make("-Env");
        GameObject ui = Make("UI");
        m.pauseDailog = Make("-PauseDialog", ui).transform;
        m.dialougePanel = Make("-DialoguePanel", ui).transform;
        m.After3Months_Img = Make("-After3Months", ui).transform;
        m.gameOverDailog = Make("-GameOverDialog", ui).transform;
        GameObject win = Make("-GameWinDialog", ui);
        m.gameWinDailog = win.transform;
        m.nextbtn = Make("NextBtn", win);
        m.Earnings = Label("Earnings", win, "$200");
        m.EarnTextLevelUP = Label("EarnTextLevelUP", win, "$200");
        m.skipSureDailog = Make("-SkipSureDialog", ui);
        m.CarControls = Make("-CarControls", ui);
        m.skipDailog = Make("-SkipDialog", ui);
        m.loading = Make("-Loading", ui).transform;
        GameObject tasks = Make("MainTaskPanel", ui, "Panel");
        Label("MainTask", Child(tasks, 0));
        m.MainTaskPanel = tasks.transform;
        m.skipBtn = Make("SkipBtn", ui);
        m.ActionBtn = Make("-ActionBtn", ui);
        m.runBtn = Make("RunBtn", ui);
        // ExtraTime's children are MoreTime (off), Clock and TimeAdded (off); child 0 is MoreTime.
        m.moretime = Child(Make("ExtraTime", ui, "-MoreTime", "Clock", "-TimeAdded"), 0);
        m.timerText = Label("Timer", ui);
        m.PlayerControls = new[] { Picture("Joystick", ui), Picture("JumpBtn", ui) };
        m.GamePlayEarnings = Label("GamePlayEarnings", ui);
        GameObject brief = Make("MissionPanel", ui);
        brief.AddComponent<Animator>();
        m.MissionBrief = Label("MissionBrief", brief);
        // The same limit of 180 for each of the ten levels.
        m.times = Enumerable.Repeat(180f, 10).ToArray();
        m.MainTasks = Episode2Tasks;
        m.TaskInfo = Episode2Tasks.Select(t => t + " before the time runs out.").ToArray();
        m.momMat = new Material();
        m.momTexture1 = new Texture { name = "MomTexture1" };
        m.momTexture2 = new Texture { name = "MomTexture2" };
        // Each camera object gets a Rig child that carries the actual Camera component.
        m.PlayerCam = Make("PlayerCam", null, "Rig");
        Make("Camera", Child(m.PlayerCam, 0)).AddComponent<Camera>();
        m.CarCam = Make("-CarCam", null, "Rig");
        Make("Camera", Child(m.CarCam, 0)).AddComponent<Camera>();

        // Children 0 to 7 are the mom's renderers, with the rig at 6.
        GameObject player = Make("Player", null, "Body", "Face", "Hair", "Shirt", "Pents", "Shoes", "Rig", "Eyes");
        // Index 6 is skipped, so Rig has no SkinnedMeshRenderer and shows no blend shapes when
        // Program reads the screen.
        for (int i = 0; i < 8; i++)
        {
            if (i != 6)
            {
                Child(player, i).AddComponent<SkinnedMeshRenderer>();
            }
        }
        player.AddComponent<Animator>();
        player.AddComponent<HUDNavigationSystem>();
        Player_Ep2_Conditioner carrier = player.AddComponent<Player_Ep2_Conditioner>();
        // PramBaby1 and PramBaby2 are the pram's children 0 and 1, and each gets an Animator.
        carrier.pram = Make("-Pram", player, "PramBaby1", "PramBaby2");
        Child(carrier.pram, 0).AddComponent<Animator>();
        Child(carrier.pram, 1).AddComponent<Animator>();
        carrier.trali = Make("-TraliInHand", player, "-ClothesInTrali");
        carrier.tray = Make("-TrayInHand", player);
        carrier.toy1 = Make("-Toy1InHand", player);
        carrier.toy2 = Make("-Toy2InHand", player);
        m.player = player.transform;

        // Husband and Doctor start switched off.
        m.husband = Make("-Husband").transform;
        m.Doctor = Make("-Doctor").transform;
        m.bedBaby1 = Make("BedBaby1").transform;
        m.bedBaby1.gameObject.AddComponent<Animator>();
        m.bedBaby2 = Make("BedBaby2").transform;
        m.bedBaby2.gameObject.AddComponent<Animator>();
        m.tubBabies = Make("-TubBabies").transform;

        // The car's children are SitPoint (index 0), SitPoint2 (1) and CarBabies (2). The
        // Enter_Car spot added below becomes index 3.
        GameObject car = Make("Car", null, "SitPoint", "SitPoint2", "CarBabies");
        CarConditioner_Ep2 seats = car.AddComponent<CarConditioner_Ep2>();
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<Rigidbody>();
        seats.sitPoint = Child(car, 0).transform;
        seats.sitPoint2 = Child(car, 1).transform;
        seats.carBabies = Child(car, 2).transform;
        // The car's entry trigger starts switched off.
        seats.carEnterPoint = Spot("-Enter_Car", car).transform;
        m.PlayerCar = car.transform;

        GameObject timelines = Make("Timelines");
        m.timeline_Cntrler = timelines.AddComponent<TimelineController>();
        // Makes one director per Cutscene name, in enum order, named for example
        // "Starting_MomTimeline". TimelineController.Play indexes this array by (int)Cutscene, so
        // the two orders must stay the same.
        m.timeline_Cntrler.timelines = Enum.GetNames(typeof(Cutscene)).Select(n => Make(n + "Timeline", timelines).AddComponent<PlayableDirector>()).ToArray();
        m.levels = Levels(Episode2Levels);
        // Level index 4 is Level5, and its child 2 is the first table entry of that row, Toys,
        // which gets the navigation element.
        m.levels.GetChild(4).GetChild(2).gameObject.AddComponent<HUDNavigationElement>();

        GameObject fan = Make("CeilingFan");
        fan.AddComponent<Animation>();
        // The fan script is set to run its animation.
        fan.AddComponent<PlayCeilingFanAnimation>().TurnFanOn = true;
    }

    static void Customization()
    {
        CharacterCustomization room = Make("CharacterCustomization").AddComponent<CharacterCustomization>();
        room.Camera = Make("Camera").transform;
        room.CamInitialPoint = Make("CamInitialPoint").transform;
        // The camera's starting point is (0, 1, -3).
        room.CamInitialPoint.position = new Vector3(0, 1, -3);
        GameObject points = Make("CamMovePoints", null, Slots.Select(s => s + "Point").ToArray());
        for (int i = 0; i < Slots.Length; i++)
        {
            // The slot points run from (0, 1, -1) for Shirts to (4, 1, -1) for Shoes.
            points.transform.GetChild(i).position = new Vector3(i, 1, -1);
        }
        room.CamMovePoints = points.transform;
        GameObject ui = Make("UI");
        room.MainPanel = Make("MainPanel", ui).transform;
        // Every slot panel starts switched off; the main panel starts on.
        room.otherPanels = Make("OtherPanels", ui, Slots.Select(s => "-" + s + "Panel").ToArray()).transform;
        room.UnlockPanel = Make("-UnlockPanel", ui).transform;
        room.Loading = Make("-Loading", ui).transform;
        GameObject body = Make("Character");
        // Each slot gets five items numbered from 0, all switched off. For example, "Shirts" gets
        // Shirt0 to Shirt4.
        Func<string, string, Transform> slot = (name, item) => Make(name, body, Enumerable.Range(0, 5).Select(i => "-" + item + i).ToArray()).transform;
        room.Shirts = slot("Shirts", "Shirt");
        room.Pents = slot("Pents", "Pent");
        room.Hair = slot("Hair", "Hair");
        room.Hats = slot("Hats", "Hat");
        // Shoes are split into left and right slots, neither of which is built from Slots.
        room.Shoes1 = slot("Shoes1", "LeftShoe");
        room.Shoes2 = slot("Shoes2", "RightShoe");
    }

    static void Dialogue()
    {
        DialogueManager manager = Make("DialogueManager").AddComponent<DialogueManager>();
        GameObject box = Make("DialogueBox");
        manager.DialogueBoxAnimator = box.AddComponent<Animator>();
        manager.nameText = Make("Name", box).AddComponent<TextMeshProUGUI>();
        manager.dialogueText = Make("Line", box).AddComponent<TextMeshProUGUI>();
        GameObject mom = Make("Mom", null, "Head");
        GameObject gifts = Make("Gifts", null, "-Gift1", "-Gift2", "-Gift3");
        // Three sentences with three trigger events, but only two action animations.
        Dialogue dialogue = new Dialogue
        {
            name = "Mom",
            Actor = mom.AddComponent<Animator>(),
            Focus = Child(mom, 0).transform,
            ActionAnimation = new[] { Actions.Waving, Actions.Pointing },
            sentences = new[] { "Good morning!", "Here is your present.", "Open it!" },
            TriggerEvents = new UnityEvent[3]
        };
        // gift is declared inside the loop, so each listener captures its own object: event 0
        // turns on Gift1, event 1 Gift2 and event 2 Gift3.
        for (int i = 0; i < 3; i++)
        {
            GameObject gift = Child(gifts, i);
            dialogue.TriggerEvents[i] = new UnityEvent();
            dialogue.TriggerEvents[i].AddListener(() => gift.SetActive(true));
        }
        // The trigger object gets the dialogue built above, with the Mom actor and the gift
        // events.
        Make("DialogueTrigger").AddComponent<DialogueTrigger>().dialogue = dialogue;
    }
}
