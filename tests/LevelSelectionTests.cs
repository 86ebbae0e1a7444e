/*
 * Drives the LevelSelection screen as a player reaches it: More.ToLevelSelection boots Menu, runs
 * the callback to seed saved level, coins and stars, then selects the first bow. Each test runs
 * command lines through Host, waits out animations, and checks saved GameData, shown objects and
 * last Animator triggers. Together the tests tie global level numbers to themes: in theme 2,
 * button LevelN plays level 20+N. Clean ends each test and fails if the game logged an exception.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests
{
    /// <summary>
    /// Gives 3 stars to each of levels 1 to levels, so n levels give 3n stars; 0 or less gives
    /// none.
    /// </summary>
    static void Stars(int levels)
    {
        for (int i = 1; i <= levels; i++) GameData.SetCurrentLevelStar(i, 3);
    }

    [Fact]
    public void OpensAtTheSavedLevelsThemeWithStarsAndCoins()
    {
        Host h = More.ToLevelSelection(() => { GameData.SetLevel(25); GameData.SetCoins(340); Stars(18); });
        h.Then("wait 1.1");
        Assert.Equal(2, Object.FindObjectOfType<LevelSelection>().currentThemeIndex);
        Assert.Equal(40, h.Find("camObj").transform.position.x, 1);
        Assert.Equal("340", h.Text("coinsText0"));
        // 18 levels of 3 stars are 54, one short of theme 2's 55.
        Assert.False(GameData.IsThemeUnLock(2));
        Assert.True(h.Shown("lockBtn_TS"));
        Assert.False(h.Shown("selectBtn_TS"));
        h.Clean();
    }

    [Fact]
    public void NextAndPreviousWrapAroundWithEachThemesLock()
    {
        // 19 levels of 3 stars are 57, past theme 2's 55, so theme 2 is expected to show select.
        Host h = More.ToLevelSelection(() => Stars(19));
        // From the opening theme, OnPre wraps round to index 5, which stays locked, and OnNext
        // from 5 wraps back to 1.
        h.Then("click LevelSelection.OnPre", "wait 1.2");
        Assert.Equal(5, Object.FindObjectOfType<LevelSelection>().currentThemeIndex);
        Assert.True(h.Shown("lockBtn_TS"));
        h.Then("click LevelSelection.OnNext", "wait 1.2");
        Assert.Equal(1, Object.FindObjectOfType<LevelSelection>().currentThemeIndex);
        Assert.True(h.Shown("selectBtn_TS"));
        // No wait follows, so the index is read straight after the click.
        h.Then("click LevelSelection.OnNext");
        Assert.Equal(2, Object.FindObjectOfType<LevelSelection>().currentThemeIndex);
        Assert.True(h.Shown("selectBtn_TS"));
        h.Clean();
    }

    [Fact]
    public void ThemeSelectShowsLevelsThenBackToThemesAndMenu()
    {
        // Level 22 is unlocked, so in theme 2 the Level2 button loses its lock while Level3, level
        // 23, keeps one.
        Host h = More.ToLevelSelection(() => { GameData.SetLevel(22); Stars(19); GameData.UnlockLevel(22); });
        h.Then("click LevelSelection.OnThemeSelect", "wait 1");
        Assert.Equal("In", h.Trigger("panel_LS"));
        Assert.Equal(2, GameData.GetCurrentTheme());
        Assert.False(h.Shown("Level2/lockBtn"));
        Assert.True(h.Shown("Level3/lockBtn"));
        // Back from the level list plays panel_LS out and brings the theme back button to x 0;
        // back again leaves for the Menu scene.
        h.Then("click LevelSelection.OnLevelSelBack", "wait 2.5");
        Assert.Equal("Out", h.Trigger("panel_LS"));
        Assert.Equal(0, h.Find("back_TS").transform.localPosition.x, 1);
        h.Then("click LevelSelection.OnThemeSelBack", "wait 2");
        Assert.Equal("Menu", More.Scene);
        Assert.Equal("Out", h.Trigger("MenuMadness/fadeObj"));
        h.Clean();
    }

    [Fact]
    public void LockedThemeShowsItsPriceThenNotEnoughCoinsAndTheStore()
    {
        Host h = More.ToLevelSelection(() => GameData.SetCoins(120));
        // With no stars seeded, the theme OnNext reaches is locked, and its info panel shows the
        // 6000-coin price and the 55 stars needed.
        h.Then("click LevelSelection.OnNext", "wait 1.2", "click LevelSelection.OnWhat_TS");
        Assert.Equal("In", h.Trigger("anim_Unlock_TS"));
        Assert.Equal("Unlock by 6000 Coins", h.Text("requireCoinsTxt_TS"));
        Assert.Equal("55", h.Text("noOfStarsReq_TS"));
        // 120 coins are short of 6000, so unlock opens the not-enough panel; closing the store
        // opened from there returns to the unlock panel.
        h.Then("click LevelSelection.OnUnlock_Ts");
        Assert.Equal("In", h.Trigger("anim_NotEnogh_Ts"));
        Assert.Equal("120", h.Text("noOfCoinsPlayerHave_TS"));
        h.Then("click LevelSelection.OnBuyCoinsAtNotEnough_TS", "wait 1");
        Assert.Equal("In", h.Trigger("LevelSelection/panel_Store"));
        h.Then("click LevelSelection.OnBackStore", "wait 1.1");
        Assert.Equal("Out", h.Trigger("LevelSelection/panel_Store"));
        Assert.Equal("In", h.Trigger("anim_Unlock_TS"));
        h.Clean();
    }

    [Fact]
    public void PlayingALevelSavesItsGlobalNumberAndLoadsTheGame()
    {
        Host h = More.ToLevelSelection(() => { Stars(19); GameData.UnlockLevel(25); });
        // Level5 in theme 2 is global level 25, saved as the current level while the loading bar
        // fills before InGame loads.
        h.Then("click LevelSelection.OnNext", "wait 1.2", "click LevelSelection.OnThemeSelect", "wait 1", "click Level5", "wait 1");
        Assert.Equal(25, GameData.GetLevel());
        Assert.True(h.Find("progressBar_LO").GetComponent<Image>().fillAmount > 0.3f);
        Assert.EndsWith("%", h.Text("percentTxt_LO"));
        h.Then("wait 1.5");
        Assert.Equal("InGame", More.Scene);
        h.Clean();
    }

    [Fact]
    public void VideosPayCoinsAndUnlockLevelsPurchasesShareRateAndExit()
    {
        Host h = More.ToLevelSelection(() => Stars(19));
        h.Then("click LevelSelection.OnWatchVedioForCoins", "wait 1.2");
        Assert.Equal(500, GameData.GetCoins());
        Assert.Equal("500", h.Text("noOfCoinsPlayerHave_TS"));
        Assert.Equal("In", h.Trigger("anim_GetCoins_video_Level"));
        // Clicking locked Level3 in theme 2 unlocks global level 23, not level 3, and the scene
        // stays LevelSelection.
        h.Then("click LevelSelection.OnNext", "wait 1.2", "click LevelSelection.OnThemeSelect", "wait 1", "click Level3", "wait 1.2");
        Assert.True(GameData.IsLevelUnlock(23));
        Assert.False(GameData.IsLevelUnlock(3));
        Assert.False(h.Shown("Level3/lockBtn"));
        Assert.Equal("In", h.Trigger("anim_UnlockedLevel_Level"));
        Assert.Equal("LevelSelection", More.Scene);
        // The click alone grants nothing; PayForTest(4) then adds 60000 to the 500 held.
        h.Then("click LevelSelection.OnPurcaseItem 4");
        Assert.Contains("item 4 was not paid", h.Output);
        Assert.Equal(500, GameData.GetCoins());
        JAllCalls.instance.PayForTest(4);
        Assert.Equal(60500, GameData.GetCoins());
        Assert.Equal("In", h.Trigger("anim_success_item4_panel"));
        JAllCalls.instance.PayForTest(2);
        Assert.True(GameData.IsBowUnLock(5));
        h.Then("click LevelSelection.Share", "click LevelSelection.OnRate", "key Escape");
        Assert.Contains("share sheet shown", h.Output);
        Assert.Contains("OpenURL market://", h.Output);
        Assert.Equal("In", h.Trigger("LevelSelection/anim_Exit_Page"));
        h.Clean();
    }
}
