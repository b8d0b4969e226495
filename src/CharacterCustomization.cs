/*
 * Drives an outfit screen where each clothing group is a Transform whose children are the items,
 * and showing an item means activating its child. There are five categories (shirts, pents, hair,
 * hats and shoes), and the shoes are two groups switched together. PlayerPrefs holds the state: a
 * "<Category>No" int holds the equipped index, and "<Category>Own<index>" = 1 marks an item as
 * owned. Start restores the saved look. The category buttons preview an item and save it if it is
 * owned, or else open the unlock panel; UnlockYesFunction grants the previewed item.
 * UnlockNoBtnFun and BackToMainFun redraw the look stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CharacterCustomization : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start rather than Awake, so it is null until this component's Start has run.
    /// </summary>
    public static CharacterCustomization instance;
    public Transform Camera;
    /// <summary>
    /// Child i is the camera pose for category i, so its child order must match otherPanels.
    /// </summary>
    public Transform CamMovePoints;
    public Transform CamInitialPoint;
    /// <summary>
    /// Children 0 to 4 are taken as the shirt, pent, hair, hat and shoe panels; UnlockYesFunction
    /// depends on this order to pick the category.
    /// </summary>
    public Transform otherPanels;
    public Transform MainPanel;
    public Transform UnlockPanel;
    public Transform Loading;


    public Transform Shirts;
    public Transform Pents;
    public Transform Hair;
    public Transform Hats;
    /// <summary>
    /// Shoes1 and Shoes2 are always driven with the same index, so both need the same child order
    /// and count.
    /// </summary>
    public Transform Shoes1;
    public Transform Shoes2;

    /// <summary>
    /// Saved indices read once in Start, only to show the stored look.
    /// </summary>
    int shirtno;
    int pentno;
    int hairno;
    int hatno;
    int shoeno;

    /// <summary>
    /// Last index previewed in each category, kept so UnlockYesFunction knows which item to grant
    /// once the unlock panel has been shown.
    /// </summary>
    [HideInInspector]
    public int ShirtIndex;
    [HideInInspector]
    public int PentIndex;
    [HideInInspector]
    public int HairIndex;
    [HideInInspector]
    public int HatIndex;
    [HideInInspector]
    public int ShoeIndex;

    public void Start()
    {
        // Restores normal time in case a previous scene left timeScale at another value.
        Time.timeScale = 1;
        instance = this;
        // GetInt returns 0 for a missing key, so a new player starts on child 0 in each category.
        shirtno = PlayerPrefs.GetInt("ShirtNo");
        pentno = PlayerPrefs.GetInt("PentNo");
        hairno = PlayerPrefs.GetInt("HairNo");
        // Hats are optional: without a saved HatNo, hatno stays 0 and no hat child is activated
        // below.
        if (PlayerPrefs.HasKey("HatNo"))
        {
            hatno = PlayerPrefs.GetInt("HatNo");
        }
        shoeno = PlayerPrefs.GetInt("ShoeNo");
        print("shirt no is :" + shirtno);
        print("pent no is :" + pentno);
        print("hair no is :" + hairno);
        print("hat no is :" + hatno);
        print("shoe no is :" + shoeno);
        // Only turns the saved child on, so the other children must already be inactive in the
        // scene; an index at or above childCount throws.
        Shirts.GetChild(shirtno).gameObject.SetActive(true);
        Pents.GetChild(pentno).gameObject.SetActive(true);
        Hair.GetChild(hairno).gameObject.SetActive(true);
        if (PlayerPrefs.HasKey("HatNo"))
        {
            Hats.GetChild(hatno).gameObject.SetActive(true);
        }
        Shoes1.GetChild(shoeno).gameObject.SetActive(true);
        Shoes2.GetChild(shoeno).gameObject.SetActive(true);
        GoogleAnalytics.instance.LogScreen("Customization");
    }

    /// <summary>
    /// Index i picks both the panel and the camera pose; for example i = 3 opens otherPanels child
    /// 3 and moves the camera to CamMovePoints child 3.
    /// </summary>
    public void MainPanelFunction(int i)
    {
        otherPanels.GetChild(i).gameObject.SetActive(true);
        MainPanel.gameObject.SetActive(false);
        Camera.position = CamMovePoints.GetChild(i).position;
        Camera.rotation = CamMovePoints.GetChild(i).rotation;
    }

    /// <summary>
    /// Puts the camera back and drops any unsaved preview by reapplying the saved look; panel
    /// visibility is left as it is.
    /// </summary>
    public void BackToMainFun()
    {
        Camera.position = CamInitialPoint.position;
        Camera.rotation = CamInitialPoint.rotation;
        UnlockNoBtnFun();
    }

    /// <summary>
    /// Previews shirt i and saves it only if owned. Index 0 is free: it is marked owned and saved
    /// without any check. For i &gt; 0 the ShirtOwn&lt;i&gt; flag decides: if it is unset the
    /// unlock panel opens and the preview stays; if it is set, ShirtNo is saved. Example: i = 2
    /// with ShirtOwn2 = 1 saves ShirtNo = 2 and hides the panel.
    /// </summary>
    public void ShirtsBtnFun(int i)
    {
        ShirtIndex = i;
        // Clears only the first five children, so the group needs at least five; the chosen child
        // is switched back on at the end.
        for (int a = 0; a < 5; a++)
        {
            Shirts.GetChild(a).gameObject.SetActive(false);
        }
        if (i > 0)
        {
            if (PlayerPrefs.GetInt("ShirtOwn" + i) != 1)
            {
                UnlockPanel.gameObject.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("ShirtOwn" + i, 1);
                PlayerPrefs.SetInt("ShirtNo", i);
                print("shirt no is :" + PlayerPrefs.GetInt("ShirtNo"));
                UnlockPanel.gameObject.SetActive(false);
            }
        }
        else if (i == 0)
        {
            PlayerPrefs.SetInt("ShirtOwn" + i, 1);
            PlayerPrefs.SetInt("ShirtNo", i);
            print("shirt no is :" + PlayerPrefs.GetInt("ShirtNo"));
            UnlockPanel.gameObject.SetActive(false);
        }
        // Reached in both branches, so a locked item stays visible as a preview until
        // UnlockNoBtnFun restores the saved one.
        Shirts.GetChild(i).gameObject.SetActive(true);
    }

    /// <summary>
    /// Same flow as ShirtsBtnFun, using PentOwn&lt;i&gt; and PentNo.
    /// </summary>
    public void PentsBtnFun(int i)
    {
        PentIndex = i;
        for (int a = 0; a < 5; a++)
        {
            Pents.GetChild(a).gameObject.SetActive(false);
        }
        if (i > 0)
        {
            if (PlayerPrefs.GetInt("PentOwn" + i) != 1)
            {
               UnlockPanel.gameObject.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("PentOwn" + i, 1);
                PlayerPrefs.SetInt("PentNo", i);
                print("pent no is :" + PlayerPrefs.GetInt("PentNo"));
                UnlockPanel.gameObject.SetActive(false);
            }
        }
        else if (i == 0)
        {
            PlayerPrefs.SetInt("PentOwn" + i, 1);
            PlayerPrefs.SetInt("PentNo", i);
            print("pent no is :" + PlayerPrefs.GetInt("PentNo"));
            UnlockPanel.gameObject.SetActive(false);
        }
        Pents.GetChild(i).gameObject.SetActive(true);
    }

    /// <summary>
    /// Same flow as ShirtsBtnFun, using HairOwn&lt;i&gt; and HairNo.
    /// </summary>
    public void HairBtnFun(int i)
    {
        HairIndex = i;
        for (int a = 0; a < 5; a++)
        {
            Hair.GetChild(a).gameObject.SetActive(false);
        }
        if (i > 0)
        {
            if (PlayerPrefs.GetInt("HairOwn" + i) != 1)
            {
                UnlockPanel.gameObject.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("HairOwn" + i, 1);
                PlayerPrefs.SetInt("HairNo", i);
                print("hair no is :" + PlayerPrefs.GetInt("HairNo"));
                UnlockPanel.gameObject.SetActive(false);
            }
        }
        else if (i == 0)
        {
            PlayerPrefs.SetInt("HairOwn" + i, 1);
            PlayerPrefs.SetInt("HairNo", i);
            print("hair no is :" + PlayerPrefs.GetInt("HairNo"));
            UnlockPanel.gameObject.SetActive(false);
        }
        Hair.GetChild(i).gameObject.SetActive(true);
    }

    /// <summary>
    /// Unlike the other categories there is no free index 0: every hat, including hat 0, needs
    /// HatOwn&lt;i&gt; = 1 before HatNo is saved.
    /// </summary>
    public void HatsBtnFun(int i)
    {
        HatIndex = i;
        for (int a = 0; a < 5; a++)
        {
            Hats.GetChild(a).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("HatOwn" + i) != 1)
        {
            UnlockPanel.gameObject.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("HatOwn" + i, 1);
            PlayerPrefs.SetInt("HatNo", i);
            print("hat no is :" + PlayerPrefs.GetInt("HatNo"));
            UnlockPanel.gameObject.SetActive(false);
        }
        Hats.GetChild(i).gameObject.SetActive(true);
    }

    /// <summary>
    /// Same flow as shirts, using ShoesOwn&lt;i&gt; and ShoeNo, applied to both shoe groups at
    /// once.
    /// </summary>
    public void ShoesBtnFun(int i)
    {
        ShoeIndex = i;
        for (int a = 0; a < 5; a++)
        {
            Shoes1.GetChild(a).gameObject.SetActive(false);
            Shoes2.GetChild(a).gameObject.SetActive(false);
        }
        if (i > 0)
        {
            if (PlayerPrefs.GetInt("ShoesOwn" + i) != 1)
            {
                UnlockPanel.gameObject.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("ShoesOwn" + i, 1);
                PlayerPrefs.SetInt("ShoeNo", i);
                print("shoe no is :" + PlayerPrefs.GetInt("ShoeNo"));
                UnlockPanel.gameObject.SetActive(false);
            }
        }
        else if (i == 0)
        {
            PlayerPrefs.SetInt("ShoesOwn" + i, 1);
            PlayerPrefs.SetInt("ShoeNo", i);
            print("shoe no is :" + PlayerPrefs.GetInt("ShoeNo"));
            UnlockPanel.gameObject.SetActive(false);
        }
        Shoes1.GetChild(i).gameObject.SetActive(true);
        Shoes2.GetChild(i).gameObject.SetActive(true);
    }

    /// <summary>
    /// Finds the category from the first active child among otherPanels 0 to 4, checked in that
    /// order. It then marks that category's last previewed index as owned and equipped, and logs a
    /// name such as "3 Hats". If no category panel is active, nothing is saved but the unlock panel
    /// is still hidden.
    /// </summary>
    public void UnlockYesFunction()
    {
        if (otherPanels.GetChild(0).gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("ShirtOwn" + ShirtIndex, 1);
            PlayerPrefs.SetInt("ShirtNo", ShirtIndex);
            GoogleAnalytics.instance.LogScreen(ShirtIndex.ToString() + " Shirts");
        }
        else if(otherPanels.GetChild(1).gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("PentOwn" + PentIndex, 1);
            PlayerPrefs.SetInt("PentNo", PentIndex);
            GoogleAnalytics.instance.LogScreen(PentIndex.ToString() + " Pents");
        }
        else if(otherPanels.GetChild(2).gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("HairOwn" + HairIndex, 1);
            PlayerPrefs.SetInt("HairNo", HairIndex);
            GoogleAnalytics.instance.LogScreen(HairIndex.ToString() + " Hairs");
        }
        else if(otherPanels.GetChild(3).gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("HatOwn" + HatIndex, 1);
            PlayerPrefs.SetInt("HatNo", HatIndex);
            GoogleAnalytics.instance.LogScreen(HatIndex.ToString() + " Hats");
        }
        else if(otherPanels.GetChild(4).gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("ShoesOwn" + ShoeIndex, 1);
            PlayerPrefs.SetInt("ShoeNo", ShoeIndex);
            GoogleAnalytics.instance.LogScreen(ShoeIndex.ToString() + " Shoes");
        }
        
        UnlockPanel.gameObject.SetActive(false);

        AddsCalling.Show_Rewarded_Ads();

    }

    /// <summary>
    /// Discards a preview. It hides every child in all six groups, looping to childCount rather
    /// than a fixed five, then re-shows the indices saved in PlayerPrefs; a hat is shown only when
    /// HatNo exists.
    /// </summary>
    public void UnlockNoBtnFun()
    {
        for (int a = 0; a < Shirts.childCount; a++)
        {
            Shirts.GetChild(a).gameObject.SetActive(false);
        }
        for (int b = 0; b < Pents.childCount; b++)
        {
            Pents.GetChild(b).gameObject.SetActive(false);
        }
        for (int c = 0; c < Hair.childCount; c++)
        {
            Hair.GetChild(c).gameObject.SetActive(false);
        }
        for (int d = 0; d < Hats.childCount; d++)
        {
            Hats.GetChild(d).gameObject.SetActive(false);
        }
        for (int e = 0; e < Shoes1.childCount; e++)
        {
            Shoes1.GetChild(e).gameObject.SetActive(false);
        }
        for (int f = 0; f < Shoes2.childCount; f++)
        {
            Shoes2.GetChild(f).gameObject.SetActive(false);
        }
        Shirts.GetChild(PlayerPrefs.GetInt("ShirtNo")).gameObject.SetActive(true);
        Pents.GetChild(PlayerPrefs.GetInt("PentNo")).gameObject.SetActive(true);
        Hair.GetChild(PlayerPrefs.GetInt("HairNo")).gameObject.SetActive(true);
        if (PlayerPrefs.HasKey("HatNo"))
        {
            Hats.GetChild(PlayerPrefs.GetInt("HatNo")).gameObject.SetActive(true);
        }
        Shoes1.GetChild(PlayerPrefs.GetInt("ShoeNo")).gameObject.SetActive(true);
        Shoes2.GetChild(PlayerPrefs.GetInt("ShoeNo")).gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the loading overlay, then switches to the LevelSelection scene, whose name must match
    /// a scene in the build.
    /// </summary>
    public void NextBtnFun()
    {
        Loading.gameObject.SetActive(true);
        SceneManager.LoadScene("LevelSelection");
    }

    /// <summary>
    /// Same as NextBtnFun but returns to the "Mode Selection" scene.
    /// </summary>
    public void BackBtnFun()
    {
        Loading.gameObject.SetActive(true);
        SceneManager.LoadScene("Mode Selection");
    }
}
