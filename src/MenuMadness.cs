/*
 * Runs the main menu scene. It slides the title, bow-selection, settings and store screens in and
 * out with Animator triggers and iTween moves. It changes coins and bow locks in GameData when a
 * bow is bought, a purchase is reported or a rewarded video ends, and then shows the matching
 * panel. Screen changes pair a DeTween of the current screen with a delayed Invoke of the next
 * screen's Tween. Platform actions go through JAllCalls.instance, which reports back through the
 * public CallBack methods. rewardType and atPanel carry a video request's context to its callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuMadness : MonoBehaviour
{
    public GameObject TitleObj;

    public GameObject playBtn_Menu;
    public GameObject signInBtn;

    public GameObject backBtn_bowSelection;
    public GameObject panelObj;
    public GameObject settingBtn_Bow;
    public GameObject moreGameBtn_Bow;

    public GameObject storeBtn_Bow;
    public GameObject backBtn_Settings;
    public GameObject panel_setting;
    public GameObject panel_Store;
    public GameObject backBtn_Store;
    public GameObject earnCoin_Store;
    public GameObject fadeObj;

    string signFrom;
    public Image signInRend_Setting;
    public Sprite signIn_Image, signOut_Image;

    public GameObject bow_Unlock_Panel;
    public Animator anim_Unlock_Panel;
    public GameObject bow_NotEnough_Panel;
    public Animator anim_NotEnough_Panel;
    public Text youHaveOnly_txt, youhaveOnly_border_txt;

    string backTo;
    /// <summary>
    /// True while the exit page is shown; CheckBackEvent reads it so Escape alternately opens and
    /// closes the page.
    /// </summary>
    bool isExitPage;
    public Animator anim_Exit_Page;


    public GameObject loadingPanel;
    public Text LoadingTxt;
    public Animator anim_success_item1_panel;
    public Animator anim_success_item2_panel;
    public Animator anim_success_item3_panel;
    public Animator anim_success_item4_panel;

    public GameObject succ_GetCoins_Panel;
    public Animator anim_succ_GetCoins_Panel;

    /// <summary>
    /// Bow prices indexed by bow number. There are six entries, so OnBowBuy needs a number from 0
    /// to 5, and bows 0 and 1 cost nothing.
    /// </summary>
    int[] price_bow = new int[] { 0,0,1000,1500,2200,3000 };

    /// <summary>
    /// These two are set by the WatchToGet methods and cleared when CallBackVideo handles the
    /// result.
    /// </summary>
    string rewardType = string.Empty;
    string atPanel = string.Empty;
   // ---------- Awakes ------------ //

    void Awake()
    {
        // Runs in Awake so the background exists before any Start method runs.
        LoadMenuBg();
    }

    // Use this for initialization
    void Start()
    {
        CheckFromWhereItCome();
    }

    void InvokeLogin()
    {
    }

    void CheckFromWhereItCome()
    {
        // Picks the entry animation from where GameData says the player came from. "Sel" fades out
        // the overlay and brings the menu in after one second, "Com" leaves the menu hidden, and
        // any other value brings it in at once.
        switch (GameData.GetComeFrom())
        {
            case "Sel":
                FadeOut();
                Invoke("TweenMenu", 1f);
                break;

            case "Com":
                
                break;

            default:

                TweenMenu();

                break;
        }
    }

    // ------------------------- Tween --------------

    void TweenMenu()
    {
        TitleObj.GetComponent<Animator>().SetTrigger("In");
        // Only the play button slides back in; with a 2 s delay and 1 s duration it settles 3 s
        // after the call.
        iTween.MoveTo(playBtn_Menu.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 2, "easetype", "spring"));
    }

    void DeTweenMenu()
    {
        TitleObj.GetComponent<Animator>().SetTrigger("Out");

        // Pushes the play button right and the sign-in button left to local x positions outside
        // the view.
        iTween.MoveTo(playBtn_Menu.gameObject, iTween.Hash("x", 1133, "islocal", true, "time", 1, "delay", 0.25, "easetype", "spring"));
        iTween.MoveTo(signInBtn.gameObject, iTween.Hash("x", -457, "islocal", true, "time", 1, "delay", 0.25, "easetype", "spring"));
    }

    void TweenBowSelection()
    {
        panelObj.GetComponent<Animator>().SetTrigger("In");
        // When reached through an Invoke 0.8 s after the previous screen starts leaving, the back
        // and settings buttons start moving at 1.8 s and the store and more-games buttons follow
        // at 1.95 s and 2.05 s, giving a staggered entrance.
        iTween.MoveTo(backBtn_bowSelection.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 1, "easetype", "spring"));
        iTween.MoveTo(settingBtn_Bow.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 1, "easetype", "spring"));
        iTween.MoveTo(storeBtn_Bow.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 1.15, "easetype", "spring"));
        iTween.MoveTo(moreGameBtn_Bow.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 1.25, "easetype", "spring"));
    }

    void DeTweenBowSelection()
    {
        panelObj.GetComponent<Animator>().SetTrigger("Out");

        // The buttons leave with staggered delays of 0.25 s to 0.45 s, the back button to local x
        // -1330 and the others to 1330.
        iTween.MoveTo(backBtn_bowSelection.gameObject, iTween.Hash("x", -1330, "islocal", true, "time", 1, "delay", 0.25, "easetype", "spring"));
        iTween.MoveTo(settingBtn_Bow.gameObject, iTween.Hash("x", 1330, "islocal", true, "time", 1, "delay", 0.45, "easetype", "spring"));
        iTween.MoveTo(storeBtn_Bow.gameObject, iTween.Hash("x", 1330, "islocal", true, "time", 1, "delay", 0.35, "easetype", "spring"));
        iTween.MoveTo(moreGameBtn_Bow.gameObject, iTween.Hash("x", 1330, "islocal", true, "time", 1, "delay", 0.25, "easetype", "spring"));
    }

    void TweenSettings()
    {
        panel_setting.GetComponent<Animator>().SetTrigger("In");
        iTween.MoveTo(backBtn_Settings.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 1, "easetype", "spring"));
    }

    void DeTweenSettings()
    {
        panel_setting.GetComponent<Animator>().SetTrigger("Out");
        iTween.MoveTo(backBtn_Settings.gameObject, iTween.Hash("x", -1330, "islocal", true, "time", 1, "delay", 0.25, "easetype", "spring"));
    }

    void TweenStore()
    {
        panel_Store.GetComponent<Animator>().SetTrigger("In");
        iTween.MoveTo(backBtn_Store.gameObject, iTween.Hash("x", 0, "islocal", true, "time", 1, "delay", 1, "easetype", "spring"));
        // The earn-coins button moves on y, rising from the -330 where DeTweenStore parks it.
        iTween.MoveTo(earnCoin_Store.gameObject, iTween.Hash("y", 0, "islocal", true, "time", 1, "delay", 1, "easetype", "spring"));
    }

    void DeTweenStore()
    {
        panel_Store.GetComponent<Animator>().SetTrigger("Out");
        iTween.MoveTo(backBtn_Store.gameObject, iTween.Hash("x", -1330, "islocal", true, "time", 1, "delay", 0.25, "easetype", "spring"));
        iTween.MoveTo(earnCoin_Store.gameObject, iTween.Hash("y", -330, "islocal", true, "time", 1, "delay", 0.25, "easetype", "spring"));
    }

    /// <summary>
    /// LoadLevelSelection calls FadeIn one second before changing scene, and CheckFromWhereItCome
    /// calls FadeOut when entering from "Sel".
    /// </summary>
    public void FadeIn()
    {
        fadeObj.GetComponent<Animator>().SetTrigger("In");
    }

    public void FadeOut()
    {
        fadeObj.GetComponent<Animator>().SetTrigger("Out");
    }

    // ------------------------- Buttons --------------

    public void OnPlay()
    {
        // The click prefab spawns first. The 0.8 s Invoke lets the menu begin leaving before bow
        // selection comes in. Invoke looks methods up by name, so renaming a target breaks this
        // without a compile error.
        OnClick();
        DeTweenMenu();
        Invoke("TweenBowSelection", 0.8f);
    }

    public void OnSignIn()
    {
        // Does nothing without a JAllCalls instance; otherwise it signs out if connected to Google
        // and signs in if not.
        if (JAllCalls.instance)
        {
            if (JAllCalls.instance.IsConnectedWithGoogle())
            {
                JAllCalls.instance.SignOutGoogle();
            }
            else
            {
                JAllCalls.instance.SignInGoogle();
            }
        }
    }

    public void ApplySpecificSignOption()
    {
        signFrom = string.Empty;
    }

    public void CallBackSignInSucc()
    {
        if (JAllCalls.instance)
        {
            // Shows the sign-out sprite while connected and the sign-in sprite otherwise.
            signInRend_Setting.sprite = JAllCalls.instance.IsConnectedWithGoogle() ? signOut_Image : signIn_Image;
        }
    }

    public void OnBackBowSel()
    {
        OnClick();
        DeTweenBowSelection();
        Invoke("TweenMenu", 0.8f);
    }

    public void OnSelectBow(int currentBow)
    {
        OnClick();
        // The chosen bow is stored in GameData before the scene change starts.
        GameData.SetPlayerBow(currentBow);
        DeTweenBowSelection();
        LoadLoading();
    }

    public void OnBowBuy(int currentBow)
    {
        OnClick();
        // Example: buying bow 3 with 2000 coins passes 2000 >= 1500, leaves 500 and unlocks the
        // bow. With 1200 coins the check fails and the pop-up shows 1200.
        if (GameData.GetCoins() >= price_bow[currentBow])
        {
            GameData.SetCoins(GameData.GetCoins() - price_bow[currentBow]);
            GameData.UnLockBow(currentBow);
            CallBackSuccessUnlockBow();
        }
        else
        {
            CallBackNotEnoughkBow();
            Debug.Log("Not Enough Coins" + GameData.GetCoins());
        }
    }

    void CallBackSuccessUnlockBow()
    {
        Debug.Log("is It here");
        // Each BowButton re-reads its lock state so the newly unlocked bow shows as open when the
        // panel appears.
        BowButton[] B_ = FindObjectsOfType<BowButton>();
        foreach(BowButton B in B_)
        {
            B.CheckLock();
        }
        anim_Unlock_Panel.SetTrigger("In");
    }

    public void OnClose_Unlock_Panel_bow()
    {
        OnClick();
        anim_Unlock_Panel.SetTrigger("Out");
    }

    void CallBackNotEnoughkBow()
    {
        // Both the text and its border copy show the current coin count; joining with an empty
        // string turns the int into text.
        youhaveOnly_border_txt.text = youHaveOnly_txt.text = string.Empty + GameData.GetCoins();
        anim_NotEnough_Panel.SetTrigger("In");
    }

    public void OnClose_NotEnough_Panel_bow()
    {
        OnClick();
        anim_NotEnough_Panel.SetTrigger("Out");
    }

    /// <summary>
    /// Closes the not-enough pop-up and switches from bow selection to the store with the usual 0.8
    /// s gap.
    /// </summary>
    public void OnStore_At_NotEnough()
    {
        OnClick();
        anim_NotEnough_Panel.SetTrigger("Out");
        DeTweenBowSelection();
        Invoke("TweenStore", 0.8f);
    }

    public void OnSettings()
    {
        OnClick();
        DeTweenBowSelection();
        Invoke("TweenSettings", 0.8f);
    }

    public void OnBackSetting()
    {
        OnClick();
        DeTweenSettings();
        Invoke("TweenBowSelection", 0.8f);
    }

    public void OnStoreEnter()
    {
        OnClick();
        DeTweenBowSelection();
        Invoke("TweenStore", 0.8f);
    }

    public void OnBackStore()
    {
        OnClick();
        DeTweenStore();
        Invoke("TweenBowSelection", 0.8f);
    }

    public void OnExit_Yes()
    {
        Application.Quit();
    }

    public void OnNo_Exit()
    {
        isExitPage = false;
        anim_Exit_Page.SetTrigger("Out");
    }

    /// <summary>
    /// Escape shows this page, and a second Escape or the No button hides it again, with isExitPage
    /// tracking which.
    /// </summary>
    public void OnExitShow()
    {
        isExitPage = true;
        anim_Exit_Page.SetTrigger("In");
    }

    void OnExitHide()
    {
        isExitPage = false;
        anim_Exit_Page.SetTrigger("Out");
    }

    // --------

    void LoadLoading()
    {
        // The loading panel appears at once; the coroutine then fades and loads the next scene.
        loadingPanel.SetActive(true);
        StartCoroutine(LoadLevelSelection());
    }

    IEnumerator LoadLevelSelection()
    {
        FadeIn();
        yield return new WaitForSeconds(1);
        // Loaded by name, so the scene must be listed in the build settings.
        SceneManager.LoadScene("LevelSelection");
    }

    // ----- Sucess screens ----//

    public void OnPurcaseItem(int no)
    {
        if (JAllCalls.instance) JAllCalls.instance.PurchaseItem(no);
    }

    public void OnCallBackPurchasedItem(int no)
    {
        // Item 1 only shows its panel. Item 2 unlocks bows 0 to 5, matching price_bow's six
        // entries, and refreshes the bow buttons. Item 3 adds 30000 coins and item 4 adds 60000.
        // Any other number does nothing.
        switch (no)
        {
            case 1:
                OnShow_Item1_PanelSucc();
                break;

            case 2:
                for(int i = 0; i < 6; i++)
                {
                    GameData.UnLockBow(i);
                }
                BowButton[] B_ = FindObjectsOfType<BowButton>();
                foreach (BowButton B in B_)
                {
                    B.CheckLock();
                }
                OnShow_Item2_PanelSucc();
                break;

            case 3:
                GameData.SetCoins(GameData.GetCoins() + 30000);
                OnShow_Item3_PanelSucc();
                break;

            case 4:
                GameData.SetCoins(GameData.GetCoins() + 60000);
                OnShow_Item4_PanelSucc();
                break;
        }
    }


    public void OnShow_Item1_PanelSucc()
    {
        anim_success_item1_panel.SetTrigger("In");
    }

    public void OnClose_Item1_PanelSucc()
    {
        anim_success_item1_panel.SetTrigger("Out");
    }

    public void OnShow_Item2_PanelSucc()
    {
        anim_success_item2_panel.SetTrigger("In");
    }

    public void OnClose_Item2_PanelSucc()
    {
        anim_success_item2_panel.SetTrigger("Out");
    }

    public void OnShow_Item3_PanelSucc()
    {
        anim_success_item3_panel.SetTrigger("In");
    }

    public void OnClose_Item3_PanelSucc()
    {
        anim_success_item3_panel.SetTrigger("Out");
    }

    public void OnShow_Item4_PanelSucc()
    {
        anim_success_item4_panel.SetTrigger("In");
    }

    public void OnClose_Item4_PanelSucc()
    {
        anim_success_item4_panel.SetTrigger("Out");
    }

    public void Share()
    {
        if (JAllCalls.instance) JAllCalls.instance.Share();
    }

    public void RateTheGame()
    {
        Application.OpenURL("market://details?id=com.example.archerygame");
    }

    public void WatchToGet_Coins_At_NotEnough()
    {
        // These record what the watched video should grant and which pop-up to close, then start
        // the video; CallBackVideo pays out when it ends.
        rewardType = "Coins";
        atPanel = "NotEnough";
        if (JAllCalls.instance) JAllCalls.instance.GiveRewards();
    }

    public void WatchToGet_Coins_At_Unlock()
    {
        rewardType = "Coins";
        atPanel = "UnlockBow";
        if (JAllCalls.instance) JAllCalls.instance.GiveRewards();
    }

    public void WatchToGet_Coins_At_Store()
    {
        rewardType = "Coins";
        atPanel = "Store";
        if (JAllCalls.instance) JAllCalls.instance.GiveRewards();
    }   

    /// <summary>
    /// Only the Coins reward is handled: it adds 500 coins, so 1200 becomes 1700. Clearing
    /// rewardType means a repeated callback pays nothing until the next WatchToGet call; any other
    /// rewardType is ignored.
    /// </summary>
    public void CallBackVideo()
    {
        switch (rewardType)
        {
            case "Coins":
                GameData.SetCoins(GameData.GetCoins() + 500);
                rewardType = string.Empty;
                CheckOtherPanelToDisable();
                CallBackSuccessGetCoins();

                break;
                
         }
    }

    void CheckOtherPanelToDisable()
    {
        // Closes whichever pop-up started the video; a video started from the store leaves the
        // store open. atPanel is cleared afterwards.
        switch (atPanel)
        {
            case "NotEnough":
                anim_NotEnough_Panel.SetTrigger("Out");
                break;

            case "UnlockBow":
                anim_Unlock_Panel.SetTrigger("Out");
                break;

            case "Store":

                break;
        }
        atPanel = string.Empty;
    }

    void CallBackSuccessGetCoins()
    {
        anim_succ_GetCoins_Panel.SetTrigger("In");
    }

    public void OnClose_GetCoins_Panel()
    {
        anim_succ_GetCoins_Panel.SetTrigger("Out");
    }

    public void OnMoreGame()
    {
        if (JAllCalls.instance) JAllCalls.instance.ShowMoreGames();
    }

    // ------ Update ----- //

    void Update()
    {
        CheckBackEvent();
    }

    void CheckBackEvent()
    {
        // Unity also reports the Android back key as Escape, so the back key toggles the exit page
        // too.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isExitPage)
            {
                OnExitHide();
            }
            else
            {
                OnExitShow();
            }
        }
    }

    // -------------- Click -------------- //

    void OnClick()
    {
        // Spawns the ClickClip prefab from Resources at the main camera; without a main camera it
        // keeps the prefab's own position.
        GameObject clickRefInstance = Instantiate(Resources.Load("ClickClip")) as GameObject;
        if (Camera.main)
        {
            clickRefInstance.transform.position = Camera.main.transform.position;
        }
    }

    void LoadMenuBg()
    {
        // Returns early if a MenuClipBg already exists, so coming back to this scene keeps a
        // single background instead of adding another.
        if(FindObjectOfType<MenuClipBg>()) { return; }
        GameObject BgRefInstance = Instantiate(Resources.Load("MenuBg")) as GameObject;
        if (Camera.main)
        {
            BgRefInstance.transform.position = Camera.main.transform.position;
        }
    }
}
