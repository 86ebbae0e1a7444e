/*
 * Drives one shared message pop-up. The public SetMessage shows one button set, fills four text
 * fields and a Yes or Retry action for the chosen TypeOfMessage, then scales the pop-up up with
 * iTween, and OnClosePopUP scales it back to zero. Other scripts reach it through the static
 * instance set in Awake. Button actions call Menu.instance and JAllCalls.instance only when those
 * exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; if several PopUpManagers wake, the last one is kept.
    /// </summary>
    public static PopUpManager instance;

    public GameObject panel;

    public GameObject okGroup;
    public GameObject yesNoGroup;

    public Text titleTxt;
    public Text destTTxt;
    public Text destMTxt;
    public Text destBTxt;

    public Button okBtn;
    public Button yesBtn;
    public Button noBtn;
    public Button retryBtn;

    void Awake()
    {
        instance = this;

        AdjustPanelBaseOnPhoneTablet();
    }

    void AdjustPanelBaseOnPhoneTablet()
    {
        // Camera.main.aspect is width over height. A 4:3 screen gives 1.33, at or below 1.4, so
        // the panel shrinks to 0.73, while 16:9 gives 1.78 and keeps full size. A main camera must
        // exist during Awake.
        if (Camera.main.aspect <= 1.4f)
        {
            panel.transform.localScale = new Vector3(0.73f, 0.73f, 0.73f);
        }
        else
        {
            panel.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// The out parameters are set to the four text fields, so every case below writes straight into
    /// those Text components.
    /// </summary>
    void SetMessage(out Text title, out Text desT, out Text desM,out Text desB, TypeOfMessage tm)
    {
        title = titleTxt;
        desT = destTTxt;
        desB = destBTxt;
        desM = destMTxt;

        // Clearing the Yes and Retry listeners first stops actions from earlier pop-ups firing
        // along with the new one; the OK and No buttons are not touched here.
        yesBtn.onClick.RemoveAllListeners();
        retryBtn.onClick.RemoveAllListeners();

        switch (tm)
        {
            case TypeOfMessage.GetCoins_Succ:

               
                title.text = "AWESOME";
                desM.text ="You just reward some Coins";
                desT.text = "CONGRATULATIONS!";
                // The bottom line quotes Menu.currentDoubleCoins as the amount for watching again.
                desB.text = "Watch again to get " + Menu.currentDoubleCoins + " Coins ?";

                yesBtn.onClick.AddListener(delegate{ OnWatchToGetCoins(); });

                break;

            case TypeOfMessage.facebookloginSucc:
                title.text = "AWESOME";
                desM.text = "You just reward 250 coins for first time login";
                desT.text = "CONGRATULATIONS!";
                desB.text = string.Empty;

                yesBtn.onClick.AddListener(delegate { OnClosePopUP(); });
                break;

            case TypeOfMessage.googleloginsucc:
                title.text = "AWESOME";
                desM.text = "You just reward 250 coins for first time login";
                desT.text = "CONGRATULATIONS!";
                desB.text = string.Empty;

                yesBtn.onClick.AddListener(delegate { OnClosePopUP(); });
                break;

            case TypeOfMessage.youtubsubsSucc:
                title.text = "AWESOME";
                desM.text = "You just rewarded some 1000 coins for subscribing our channel";
                desT.text = "CONGRATULATIONS!";
                desB.text = string.Empty;

                yesBtn.onClick.AddListener(delegate { OnClosePopUP(); });
                break;

            case TypeOfMessage.GetGems_Succ:
                title.text = "AWESOME";
                desM.text = "You just reward some Gems";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Would you like to get some more free GEMS ?";

                yesBtn.onClick.AddListener(delegate { OnWatchToGetGmes(); });
                break;

            case TypeOfMessage.insufficentCoins:

                title.text = "OOPS!";
                desM.text = "You have insufficient Coins";
                desT.text = "INSUFFICIENT COINS!";
                desB.text = "Would you like to get some Coins for free or purchase ?";

                yesBtn.onClick.AddListener(delegate { OnStore(); });

                break;

            case TypeOfMessage.insufficentGems:

                title.text = "OOPS!";
                desM.text = "You have insufficient Gems";
                desT.text = "INSUFFICIENT GEMS!";
                desB.text = "Would you like to get some Gems for free or purchase ?";
                yesBtn.onClick.AddListener(delegate { OnStore(); });
                break;

            case TypeOfMessage.levelisUnlock_Succ:

                title.text = "AWESOME";
                desM.text = "You just unlock a new Level";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Would you like to share about this with friends";

                yesBtn.onClick.AddListener(delegate { OnShare(); });
                break;

            case TypeOfMessage.playerIsUnlock_Succ:

                title.text = "AWESOME";
                desM.text = "You just unlock a new Bow";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Would you like to share about this with friends";

                yesBtn.onClick.AddListener(delegate { OnShare(); });
                break;

            case TypeOfMessage.pleaseWait:

                title.text = "LOADING";
                desM.text = "If Video don’t load please click retry\n";
                desT.text = "PLEASE WAIT!";
                desB.text = string.Empty;

                // Retry asks JAllCalls for the rewarded video again, the same call ShowRewardVideo
                // makes.
                retryBtn.onClick.AddListener(delegate { ShowRewardVideo(); });

                break;

            case TypeOfMessage.unlockAllLevelPurchased:

                // The purchase confirmations add no Yes listener, so Yes has no action from this
                // method for them.
                title.text = "AWESOME";
                desM.text = "You just unlock all Levels";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Thanks for purchasing";
   
                break;

            case TypeOfMessage.unlockAllPlayerPurchased:

                title.text = "AWESOME";
                desM.text = "You just unlock all Bows";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Thanks for purchasing";

                break;

            case TypeOfMessage.purchasedCoins:
                title.text = "AWESOME";
                desM.text = "Successfully get coins";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Thanks for purchasing";
                break;

            case TypeOfMessage.noAdsPurchased:
                title.text = "AWESOME";
                desM.text = "Successfully purchased No Ads";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Thanks for purchasing";
                break;

            case TypeOfMessage.inAppDealAvailable:

                title.text = "LIMITED DEAL";
                desM.text = "Limited deal available for coins";
                desT.text = "BEST DEAL FOR YOU!";
                desB.text = "Would you like to check once ?";

                yesBtn.onClick.AddListener(delegate { OnStore(); });

                break;


        }

        // disable cam movement
        if(Menu.instance) Menu.instance.OnPopUpShow();
    }

    /// <summary>
    /// Both watch handlers ask Menu for a double-reward video and then close the pop-up.
    /// </summary>
    void OnWatchToGetGmes()
    {
        if (Menu.instance) Menu.instance.OnWatchForDouble();
        OnClosePopUP();
    }

    void OnWatchToGetCoins()
    {
        if (Menu.instance) Menu.instance.OnWatchForDouble();
        OnClosePopUP();
    }

    void OnShare()
    {
        if(JAllCalls.instance) JAllCalls.instance.Share();
    }
    /// <summary>
    /// Opens the menu's shop, when a Menu exists, and closes the pop-up.
    /// </summary>
    void OnStore()
    {
        Debug.Log("PopUp Store");
        if(Menu.instance) Menu.instance.OnShop();
        OnClosePopUP();
    }

    // Buttons
    public enum TypeOfButton
    {
        ok,
        yesNo,
        retry
    }

    /// <summary>
    /// Each value selects a text set in the private SetMessage; controlUnlockSucc has no case
    /// there, so only the listener clearing applies to it.
    /// </summary>
    public enum TypeOfMessage
    {
        levelisUnlock_Succ,
        playerIsUnlock_Succ,
        insufficentCoins,
        GetCoins_Succ,
        GetGems_Succ,
        pleaseWait,

        unlockAllLevelPurchased,
        unlockAllPlayerPurchased,

        purchasedCoins,
        noAdsPurchased,

        insufficentGems,

        facebookloginSucc,
        googleloginsucc,
        youtubsubsSucc,

        inAppDealAvailable,
        controlUnlockSucc

    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetMessage(TypeOfButton tB, TypeOfMessage tm)
    {
        // All three button sets are hidden first, so at most one is visible afterwards.
        okGroup.SetActive(false);
        yesNoGroup.SetActive(false);
        retryBtn.gameObject.SetActive(false);

        switch (tB)
        {
            case TypeOfButton.ok:
                okGroup.SetActive(true);

                break;

            case TypeOfButton.yesNo:
                yesNoGroup.SetActive(true);
                break;

            case TypeOfButton.retry:
                retryBtn.gameObject.SetActive(true);
                break;
        }

        SetMessage(out titleTxt, out destTTxt, out destMTxt, out destBTxt, tm);
        // Grows from the current scale, which is zero after a close, to full size over 0.45 s.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.45, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
    }

    public void OnClosePopUP()
    {
        // enable cam movement 
        if (Time.timeScale == 0)
        {
            // While time is stopped the scale is zeroed at once, as the tween below runs on scaled
            // time and would not advance.
            gameObject.transform.localScale = Vector3.zero;
        }
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.45, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
        // Ads are hidden through JAllCalls on every close.
        HideAllAds();

        // The click prefab spawns only when the Sound preference is exactly "On".
        if(PlayerPrefs.GetString("Sound") == "On")
        {
            Instantiate(Resources.Load("ButtonClick"));
        }
        
        // Menu resets its bow camera on each close, undoing the OnPopUpShow call made when the
        // message was set.
        if(Menu.instance) Menu.instance.ResetBowCam();

    }

    void HideAllAds()
    {
        if (JAllCalls.instance) JAllCalls.instance.HideAll();
    }

    /// <summary>
    /// The Retry listener added for pleaseWait calls the same GiveRewards request.
    /// </summary>
    public void ShowRewardVideo()
    {
        if (JAllCalls.instance) JAllCalls.instance.GiveRewards();
    }
}
