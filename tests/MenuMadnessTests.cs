/*
 * Checks the MenuMadness screens in the Menu scene: the title and bow-selection panels, bow
 * buttons that show select or a price, bow buying with its not-enough path to the store, coin
 * videos, purchases, social calls and the exit prompt. Each test boots Menu, runs click and wait
 * lines through Host, then reads GameData, Animator triggers and shown objects. The saved
 * come-from value is set before a reload so the scene opens on a different path.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuMadnessTests
{
    [Fact]
    public void TitleGoesToBowSelectionAndBackAndSelFadesFirst()
    {
        Host h = Play.Boot("Menu", "wait 0.1", "click MenuMadness.OnPlay");
        Assert.Equal("Out", h.Trigger("TitleObj"));
        h.Then("wait 3");
        Assert.Equal("In", h.Trigger("panelObj"));
        // After 3 seconds the bow panel is in and its back button has reached x 0.
        Assert.Equal(0, h.Find("backBtn_bowSelection").transform.localPosition.x, 1);
        h.Then("click MenuMadness.OnBackBowSel", "wait 1");
        Assert.Equal("Out", h.Trigger("panelObj"));
        Assert.Equal("In", h.Trigger("TitleObj"));
        // Reloading with come-from "Sel" fades first: at 0.5 s TitleObj has no trigger yet, and it
        // gets In by 1.1 s.
        GameData.SetComeFrom("Sel");
        h.Load("Menu").Then("wait 0.5");
        Assert.Equal("Out", h.Trigger("MenuMadness/fadeObj"));
        Assert.Null(h.Trigger("TitleObj"));
        h.Then("wait 0.6");
        Assert.Equal("In", h.Trigger("TitleObj"));
        h.Clean();
    }

    [Fact]
    public void BowButtonsShowSelectOrPriceAndSelectLoadsLevelSelection()
    {
        Host h = Play.Boot("Menu", "wait 0.1");
        Assert.True(h.Shown("Bow1/select_Btn"));
        Assert.False(h.Shown("Bow1/buy_Btn"));
        Assert.True(h.Shown("Bow2/buy_Btn"));
        Assert.True(h.Shown("Bow2/priceObj"));
        Assert.False(h.Shown("Bow2/select_Btn"));
        // The saved bow is 3, so reading 1 afterwards shows the select button saved its own bow.
        GameData.SetPlayerBow(3);
        h.Then("click Bow1/select_Btn");
        Assert.Equal(1, GameData.GetPlayerBow());
        Assert.True(h.Shown("loadingPanel"));
        h.Then("wait 1.1");
        Assert.Equal("LevelSelection", More.Scene);
        h.Clean();
    }

    [Fact]
    public void BuyingABowOrTheNotEnoughPanelThenStoreAndSettings()
    {
        Host h = Play.Boot("Menu", "wait 0.1");
        GameData.SetCoins(2200);
        h.Then("click Bow3/buy_Btn");
        // 2200 less the 700 left means Bow3 costs 1500.
        Assert.Equal(700, GameData.GetCoins());
        Assert.True(h.Shown("Bow3/select_Btn"));
        Assert.Equal("In", h.Trigger("anim_Unlock_Panel"));
        // 700 coins are too few for Bow5, so it stays locked and the not-enough panel shows the
        // 700 held.
        h.Then("click Bow5/buy_Btn");
        Assert.False(GameData.IsBowUnLock(5));
        Assert.Equal("In", h.Trigger("anim_NotEnough_Panel"));
        Assert.Equal("700", h.Text("youHaveOnly_txt"));
        h.Then("click MenuMadness.OnStore_At_NotEnough", "wait 1");
        Assert.Equal("Out", h.Trigger("anim_NotEnough_Panel"));
        Assert.Equal("In", h.Trigger("MenuMadness/panel_Store"));
        // Closing a store opened from the not-enough panel returns to the bow panel.
        h.Then("click MenuMadness.OnBackStore", "wait 1");
        Assert.Equal("Out", h.Trigger("MenuMadness/panel_Store"));
        Assert.Equal("In", h.Trigger("panelObj"));
        h.Then("click MenuMadness.OnSettings", "wait 1");
        Assert.Equal("In", h.Trigger("panel_setting"));
        h.Then("click MenuMadness.OnBackSetting", "wait 1");
        Assert.Equal("Out", h.Trigger("panel_setting"));
        h.Clean();
    }

    [Fact]
    public void CoinVideosFromEachPanelPay500AndCloseIt()
    {
        // Each coin video pays 500 and plays out the panel it was started from.
        Host h = Play.Boot("Menu", "wait 0.1", "click MenuMadness.WatchToGet_Coins_At_NotEnough", "wait 1.5");
        Assert.Equal(500, GameData.GetCoins());
        Assert.Equal("Out", h.Trigger("anim_NotEnough_Panel"));
        Assert.Equal("In", h.Trigger("anim_succ_GetCoins_Panel"));
        h.Then("click MenuMadness.WatchToGet_Coins_At_Unlock", "wait 1.5");
        Assert.Equal("Out", h.Trigger("anim_Unlock_Panel"));
        h.Then("click MenuMadness.WatchToGet_Coins_At_Store", "wait 1.5");
        Assert.Equal(1500, GameData.GetCoins());
        // The Menu's own coin video adds another 500, bringing 1500 to 2000.
        h.Then("click Menu.OnWatchToGetCoins", "wait 2");
        Assert.Equal(2000, GameData.GetCoins());
        h.Clean();
    }

    [Fact]
    public void PurchasesSocialSignInAndExitPrompt()
    {
        Host h = Play.Boot("Menu", "wait 0.1", "click MenuMadness.OnPurcaseItem 3");
        Assert.Contains("item 3 was not paid", h.Output);
        Assert.Equal(0, GameData.GetCoins());
        // The click on item 3 paid nothing; PayForTest settles each item, and 30000 is the total
        // after items 1 to 3.
        JAllCalls.instance.PayForTest(1);
        Assert.Equal("In", h.Trigger("anim_success_item1_panel"));
        JAllCalls.instance.PayForTest(2);
        Assert.True(h.Shown("Bow5/select_Btn"));
        JAllCalls.instance.PayForTest(3);
        Assert.Equal(30000, GameData.GetCoins());
        JAllCalls.instance.PayForTest(4);
        Assert.Equal("In", h.Trigger("anim_success_item4_panel"));
        h.Then("click MenuMadness.Share", "click MenuMadness.RateTheGame", "click MenuMadness.OnMoreGame", "click MenuMadness.OnSignIn");
        Assert.Contains("share sheet shown", h.Output);
        Assert.Contains("OpenURL market://", h.Output);
        Assert.Contains(ZalviLin.JAllIDS.moregameUrl, h.Output);
        Assert.Equal("signOut_Image", h.Sprite("signInRend_Setting"));
        // Each sign-in click toggles the settings image between signOut_Image and signIn_Image.
        h.Then("click MenuMadness.OnSignIn");
        Assert.Equal("signIn_Image", h.Sprite("signInRend_Setting"));
        h.Then("key Escape");
        Assert.Equal("In", h.Trigger("anim_Exit_Page"));
        // Escape toggles the exit page, opening it and then playing it out.
        h.Then("key Escape");
        Assert.Equal("Out", h.Trigger("anim_Exit_Page"));
        Assert.False(h.Run("click MenuMadness.OnExit_Yes"));
        h.Clean();
    }
}
