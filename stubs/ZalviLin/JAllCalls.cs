// Stand-in for the ad, reward-video, billing, sign-in and social services behind JAllCalls (not the real
// services): ads print what they show, a reward video ends a second after the call, billing answers unpaid,
// sign-in keeps its state here.
using UnityEngine;
using ZalviLin;

public class JAllCalls : MonoBehaviour
{
    public static JAllCalls instance;
    public static bool isRewardVideoWatch;
    bool google, facebook;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    static void Say(string what) { Debug.Log("JAllCalls: " + what); }

    /// <summary>Sends message to every active object of the loaded scene; none needs to receive it.</summary>
    internal static void Broadcast(string message, object arg = null)
    {
        foreach (GameObject go in FindObjectsOfType<GameObject>())
            go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
    }

    internal static void VideoWatched()
    {
        isRewardVideoWatch = true;
        Broadcast("OnCallBackVideo");
        Broadcast("CallBackVideo");
    }

    // Ads
    public void ShowBanner() { Say("banner shown"); }
    public void HideBanner() { Say("banner hidden"); }
    public void ShowCSmallBanner() { Say("small banner shown"); }
    public void ShowAdAt(string at, float x, float y) { Say("ad shown at " + at); }
    public void ShowDirectAds() { Say("direct ad shown"); }
    public void ShowGPlus() { Say("G+ button shown"); }
    public void HideGPlus() { Say("G+ button hidden"); }
    public void ShowExitPage() { Say("exit page ad shown"); }
    public void ShowExitPage2() { Say("exit page 2 ad shown"); }
    public void HideAll() { Say("all ads hidden"); }

    // Reward video
    public void GiveRewards()
    {
        Say("reward video started");
        Invoke("VideoEnded", 1);
    }

    void VideoEnded()
    {
        Say("reward video watched");
        VideoWatched();
    }

    // Billing
    public void PurchaseItem(int itemNo) { Say("item " + itemNo + " was not paid"); }

    /// <summary>Only a test's own call pays: the purchase of itemNo goes through.</summary>
    internal void PayForTest(int itemNo)
    {
        Say("item " + itemNo + " paid");
        Broadcast("OnCallBackPurchasedItem", itemNo);
    }

    // Sign-in
    public bool IsConnectedWithGoogle() { return google; }
    public void SignInGoogle() { SetGoogle(true); }
    public void SignOutGoogle() { SetGoogle(false); }

    void SetGoogle(bool connected)
    {
        if (google == connected) return;
        google = connected;
        Say(connected ? "signed in with Google" : "signed out of Google");
        Broadcast("OnCallBackSignWithGoogle");
        Broadcast("CallBackSignInSucc");
    }

    public bool IsConnectedWithFacebook() { return facebook; }

    public void SignInFacebook()
    {
        if (facebook) return;
        facebook = true;
        Say("signed in with Facebook");
        Broadcast("OnCallBackSignWithFacebook");
    }

    public static bool IsSignInGoogleCreditGet() { return PlayerPrefs.GetString("IsSignInGoogleCreditGet") == "true"; }
    public static void SetIsSignInGoogleCreditGet(string value) { PlayerPrefs.SetString("IsSignInGoogleCreditGet", value); }
    public static bool IsSignInFacebookCreditGet() { return PlayerPrefs.GetString("IsSignInFacebookCreditGet") == "true"; }
    public static void SetIsSignInFacebookCreditGet(string value) { PlayerPrefs.SetString("IsSignInFacebookCreditGet", value); }

    // Social
    public static bool IsSubscribeChannel() { return PlayerPrefs.GetString("IsSubscribeChannel") == "true"; }

    /// <summary>Opens the channel; the first subscription pays the 1000 coins that the pop-up announces.</summary>
    public void OnYoutubeSubscribeClick()
    {
        Application.OpenURL(JAllIDS.youtubesubUrl);
        if (!IsSubscribeChannel())
        {
            PlayerPrefs.SetString("IsSubscribeChannel", "true");
            GameData.SetCoins(GameData.GetCoins() + 1000);
        }
        Broadcast("CallBackOnYouTubeSubscripe");
    }

    public void OnRate() { Application.OpenURL(JAllIDS.rateUrlIOS); }
    public void ShowMoreGames() { Application.OpenURL(JAllIDS.moregameUrl); }
    public void Share() { Say("share sheet shown"); }
    public void ShowLeaderboard() { Say("leaderboard shown"); }
    public void ShowAchivements() { Say("achievements shown"); }
    public void UnlockAchivments(int no) { Say("achievement " + no + " unlocked"); }
    public void ShowFreeCredit() { Say("free credit offer shown"); }
}
