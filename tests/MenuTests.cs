/*
 * Checks the Menu screen, with its title, settings, store, level and bow selection, coin videos,
 * purchases, sign-ins, social links, exit page and popup. Each test boots Menu and runs click, key
 * and wait lines through Host, then reads GameData, texts, sprites and localScale.x, where 1 means
 * a page is open and 0 closed. Saved values such as coins, music and come-from are set before Load
 * reloads Menu so that its start reads them. Static state, Menu.currentDoubleCoins, is set before
 * the boot.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithTitlesCoinsMusicSettingAndAd()
    {
        Host h = Play.Boot("Menu");
        GameData.SetCoins(120);
        // The saved "Off" is expected to leave the menu's audio source disabled after the reload.
        PlayerPrefs.SetString("Music", "Off");
        h.Load("Menu").Then("wait 2");
        Assert.Equal(1, h.ScaleX("title"));
        Assert.Equal(1, h.ScaleX("play_title"));
        Assert.Equal("120", h.Text("coinsText"));
        Assert.False(h.Find("Menu/audioSource").GetComponent<AudioSource>().enabled);
        // Either ad message is accepted.
        Assert.Matches("big ad shown|ad shown at menu", h.Output);
        h.Clean();
    }

    [Fact]
    public void PagesOpenAndBackReturnsWhereTheStoreCameFrom()
    {
        // The first OnBack comes with no wait after OnSettings, and settings is still open a
        // second later; the second OnBack returns to the title.
        Host h = Play.Boot("Menu", "wait 1", "click Menu.OnSettings", "click Menu.OnBack", "wait 1");
        Assert.Equal(1, h.ScaleX("panel_settings"));
        Assert.Equal(0, h.ScaleX("title"));
        h.Then("click Menu.OnBack", "wait 1");
        Assert.Equal(1, h.ScaleX("title"));
        Assert.Equal(0, h.ScaleX("panel_settings"));
        h.Then("click Menu.OnPlay", "wait 1", "click Menu.OnShop", "wait 1");
        Assert.Equal(1, h.ScaleX("panelT_Store"));
        // Back from a store opened in level selection returns there, with panelT_LS at x 0; opened
        // from the title it returns to the title.
        h.Then("click Menu.OnBack", "wait 1");
        Assert.Equal(0, h.ScaleX("panelT_Store"));
        Assert.Equal(0, h.Find("panelT_LS").transform.position.x);
        h.Then("click Menu.OnBack", "wait 1", "click Menu.OnStore", "wait 1", "click Menu.OnBack", "wait 1");
        Assert.Equal(1, h.ScaleX("title"));
        h.Clean();
    }

    [Fact]
    public void LevelsOpenBowSelectionOrUnlockByVideos()
    {
        // Level2 starts locked; clicking it shows the please-wait popup, and about 4 seconds later
        // the level is unlocked.
        Host h = Play.Boot("Menu", "wait 1", "click Menu.OnPlay", "wait 1", "click Level2", "wait 1");
        Assert.Equal("PLEASE WAIT!", h.Text("destTTxt"));
        h.Then("wait 4");
        Assert.True(GameData.IsLevelUnlock(2));
        Assert.False(h.Shown("Level2/lockBtn"));
        Assert.Equal("You just unlock a new Level", h.Text("destMTxt"));
        // A coin video from the store leaves Level2's watch count at 1.
        h.Then("click MenuMadness.WatchToGet_Coins_At_Store", "wait 4");
        Assert.Equal(1, GameData.GetIsAlreadyWatch("Level2"));
        // Once unlocked, Level2 is saved as the level and opens bow selection.
        h.Then("click okBtn", "click Level2", "wait 1.2");
        Assert.Equal(2, GameData.GetLevel());
        Assert.Equal(1, h.ScaleX("panelT_BS"));
        // Set 2 shows buttons from Level11, with Level1 hidden.
        h.Then("click Menu.OnSet 2");
        Assert.True(h.Shown("Level11"));
        Assert.False(h.Shown("Level1"));
        h.Clean();
    }

    [Fact]
    public void BowSelectionShowsEachBowAndPlayLoadsTheGame()
    {
        // OnNextBow moves to bow 2, whose stats, 15,000 price and 5 videos left show with a buy
        // button.
        Host h = Play.Boot("Menu", "wait 1", "click Menu.OnPlay", "wait 1", "click Level1", "wait 1", "click Menu.OnNextBow");
        Assert.Equal("1.5M", h.Text("length_Bow"));
        Assert.Equal("150M", h.Text("range_Bow"));
        Assert.Equal("15,000", h.Text("priceTxt_Bow"));
        Assert.Equal("5x", h.Text("watchTxt_Bow"));
        Assert.True(h.Shown("buy_BS"));
        // After the 0.4 s wait, OnPreBow returns to bow 1, which is owned, so play shows.
        h.Then("wait 0.4", "click Menu.OnPreBow");
        Assert.Equal("1.2M", h.Text("length_Bow"));
        Assert.True(h.Shown("play_BS"));
        h.Then("click Menu.OnPlayAtBS", "wait 3");
        Assert.True(h.Find("loadingFilled_Image").GetComponent<Image>().fillAmount > 0);
        // About 8 seconds after play InGame is loaded with bow 1 saved.
        h.Then("wait 5");
        Assert.Equal("InGame", More.Scene);
        Assert.Equal(1, GameData.GetPlayerBow());
        h.Clean();
    }

    [Fact]
    public void BuyingABowTakesCoinsAndTooFewOpensTheStore()
    {
        Host h = Play.Boot("Menu", "wait 1", "click Menu.OnPlay", "wait 1", "click Level1", "wait 1");
        GameData.SetCoins(20000);
        // Bow 2 costs 15000, so 20000 leaves 5000.
        h.Then("click Menu.OnNextBow", "click Menu.OnBuyBow");
        Assert.Equal(5000, GameData.GetCoins());
        Assert.True(GameData.IsBowUnLock(2));
        Assert.Equal("You just unlock a new Bow", h.Text("destMTxt"));
        // Bow 3 can't be bought with 5000; yes on the insufficient-coins popup closes it and opens
        // the store.
        h.Then("wait 0.4", "click Menu.OnNextBow", "click Menu.OnBuyBow");
        Assert.False(GameData.IsBowUnLock(3));
        Assert.Equal("You have insufficient Coins", h.Text("destMTxt"));
        h.Then("click yesBtn", "wait 1");
        Assert.Equal(1, h.ScaleX("panelT_Store"));
        Assert.Equal(0, h.ScaleX("PopUpManager"));
        h.Clean();
    }

    [Fact]
    public void FreeBowUnlocksAfterItsVideos()
    {
        Host h = Play.Boot("Menu", "wait 1", "click Menu.OnPlay", "wait 1", "click Level1", "wait 1", "click Menu.OnNextBow",
            "click Menu.OnFreeUnlockBow", "wait 9.6");
        Assert.False(GameData.IsBowUnLock(2));
        Assert.Equal("1x", h.Text("watchTxt_Bow"));
        h.Then("wait 3");
        Assert.True(GameData.IsBowUnLock(2));
        Assert.True(h.Shown("play_BS"));
        int watched = GameData.GetIsAlreadyWatch("Bow2");
        // A store coin video leaves Bow2's watch count unchanged.
        h.Then("click MenuMadness.WatchToGet_Coins_At_Store", "wait 4");
        Assert.Equal(watched, GameData.GetIsAlreadyWatch("Bow2"));
        h.Clean();
    }

    [Fact]
    public void CoinVideosPay500ThenDoubleAnd3000()
    {
        // The doubled reward starts at 1000 and doubles on each yes, so the videos pay 500, 1000
        // and 2000 for 3500.
        Menu.currentDoubleCoins = 1000;
        Host h = Play.Boot("Menu", "wait 1", "click Menu.OnWatchToGetCoins", "wait 2");
        Assert.Equal(500, GameData.GetCoins());
        Assert.Equal("500", h.Text("coinsText"));
        Assert.Equal("Watch again to get 1000 Coins ?", h.Text("destBTxt"));
        h.Then("click yesBtn", "wait 2", "click yesBtn", "wait 2");
        Assert.Equal(500 + 1000 + 2000, GameData.GetCoins());
        Assert.Equal("3500", h.Text("coinsText"));
        // OnWatchToGet3000 adds 3000 to the 3500, giving 6500.
        h.Then("click Menu.OnWatchToGet3000", "wait 2");
        Assert.Equal(6500, GameData.GetCoins());
        h.Clean();
    }

    [Fact]
    public void PurchasesAreUnpaidUntilATestPays()
    {
        // The purchase click pays nothing until PayForTest settles an item: 1 is No Ads, 2 unlocks
        // level 50, 3 unlocks bow 5.
        Host h = Play.Boot("Menu", "wait 1", "click Menu.PurchaseItem 4", "wait 1");
        Assert.Contains("item 4 was not paid", h.Output);
        Assert.Equal(0, GameData.GetCoins());
        JAllCalls.instance.PayForTest(1);
        Assert.Equal("Successfully purchased No Ads", h.Text("destMTxt"));
        JAllCalls.instance.PayForTest(2);
        Assert.True(GameData.IsLevelUnlock(50));
        JAllCalls.instance.PayForTest(3);
        Assert.True(GameData.IsBowUnLock(5));
        foreach (int item in new[] { 4, 5, 6, 7, 8 }) JAllCalls.instance.PayForTest(item);
        h.Then("wait 1");
        Assert.Equal(350000 + 200000 + 100000 + 45000 + 15000 + 30000 + 60000, GameData.GetCoins());
        // The coin text matches the saved coins after the wait.
        Assert.Equal(GameData.GetCoins().ToString(), h.Text("coinsText"));
        h.Clean();
    }

    [Fact]
    public void EscapeTogglesTheExitPageAndYesQuits()
    {
        Host h = Play.Boot("Menu", "wait 1", "key Escape");
        Assert.True(h.Shown("exitPage"));
        h.Then("key Escape");
        Assert.False(h.Shown("exitPage"));
        // Escape toggles the exit page on and off.
        Assert.False(h.Run("click Menu.YesExitGame"));
        h.Clean();
    }

    [Fact]
    public void SignInsPay250OnceAndChangeTheirImages()
    {
        // First-time Google sign-in pays 250 and swaps both its images to sign-out.
        Host h = Play.Boot("Menu", "wait 1", "click Menu.OnSignInWithG");
        Assert.Equal("250", h.Text("coinsText"));
        Assert.Equal("signOutG", h.Sprite("signGImage"));
        Assert.Equal("signOut_G", h.Sprite("signRenderer"));
        // The settings sign-in switches both images back to sign-in.
        h.Then("click Menu.OnSigninAtSettings");
        Assert.Equal("signInG", h.Sprite("signGImage"));
        Assert.Equal("signIn_G", h.Sprite("signRenderer"));
        // Signing in again and then with Facebook brings coins only to 500: 250 from Google and
        // 250 from Facebook.
        h.Then("click Menu.OnSigninAtSettings", "click Menu.OnSignInWithF");
        Assert.Equal("500", h.Text("coinsText"));
        Assert.Equal("signOutFb", h.Sprite("signFImage"));
        Assert.Equal("You just reward 250 coins for first time login", h.Text("destMTxt"));
        h.Clean();
    }

    [Fact]
    public void SubscribingSwapsTheEntryAndPays1000AndSocialCallsReachTheServices()
    {
        Host h = Play.Boot("Menu", "wait 1");
        Assert.True(h.Shown("youtubeSubs_LS"));
        // Subscribing pays 1000 and swaps the subscribe entry for free credit.
        h.Then("click Menu.YouTubeScribeClick", "wait 1");
        Assert.Equal("1000", h.Text("coinsText"));
        Assert.True(h.Shown("freecredit_LS"));
        Assert.False(h.Shown("youtubeSubs_LS"));
        Assert.Equal("You just rewarded some 1000 coins for subscribing our channel", h.Text("destMTxt"));
        // Each social click is checked by the message or link it writes to the output.
        h.Then("click Menu.OnLeaderBoard", "click Menu.OnAchievements", "click Menu.OnShare", "click Menu.OnMoreGames", "click Menu.OnRate",
            "click Menu.FreeCredit");
        foreach (string said in new[] { "leaderboard shown", "achievements shown", "share sheet shown", ZalviLin.JAllIDS.moregameUrl,
            ZalviLin.JAllIDS.rateUrlIOS, ZalviLin.JAllIDS.youtubesubUrl, "free credit offer shown" })
            Assert.Contains(said, h.Output);
        h.Clean();
    }

    [Fact]
    public void ComingBackFromACompletedLevelOpensLevelSelection()
    {
        Host h = Play.Boot("Menu");
        GameData.SetComeFrom("Com");
        // Come-from "Com" opens level selection instead of the title, and it is cleared to empty
        // after use.
        h.Load("Menu").Then("wait 2");
        Assert.Equal(0, h.Find("panelT_LS").transform.position.x);
        Assert.Equal(0, h.ScaleX("title"));
        Assert.Equal("", GameData.GetComeFrom());
        Assert.Contains("G+ button shown", h.Output);
        h.Clean();
    }

    [Fact]
    public void PopUpShowsEachMessageWithItsButtonsAndActions()
    {
        Host h = Play.Boot("Menu", "wait 1");
        // A retry popup shows the retry button without the ok group, and retry starts a reward
        // video.
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.retry, PopUpManager.TypeOfMessage.pleaseWait);
        Assert.True(h.Shown("retryBtn"));
        Assert.False(h.Shown("okGroup"));
        h.Then("click retryBtn");
        Assert.Contains("reward video started", h.Output);
        // A yes/no popup hides retry, and yes on the level-unlocked message opens the share sheet.
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.levelisUnlock_Succ);
        Assert.False(h.Shown("retryBtn"));
        h.Then("click yesBtn");
        Assert.Contains("share sheet shown", h.Output);
        // An ok popup opens the PopUpManager at full scale, and ok closes it.
        PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.purchasedCoins);
        h.Then("wait 1");
        Assert.Equal(1, h.ScaleX("PopUpManager"));
        Assert.Equal("Successfully get coins", h.Text("destMTxt"));
        h.Then("click okBtn", "wait 1");
        Assert.Equal(0, h.ScaleX("PopUpManager"));
        h.Clean();
    }
}
