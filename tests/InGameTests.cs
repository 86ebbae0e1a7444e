/*
 * Plays the scenes through the test Host: Level boots into InGame, stores the level in GameData,
 * loads InGame and runs script lines such as wait, press, release, aim and click, and each test
 * then reads texts, shown objects, x scales and logged output. The tests cover level setup,
 * drawing and firing, hits, level completion, the save-me and failed pages, the timer, pause,
 * video rewards and social calls, the characters, assorted scene parts and the Loading scene. Each
 * test ends with Clean.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InGameTests
{
    /// <summary>
    /// The level is stored between Boot and Load, and the tests below expect the loaded scene to
    /// set itself up from that level.
    /// </summary>
    static Host Level(int level, params string[] lines)
    {
        Host h = Play.Boot("InGame");
        GameData.SetLevel(level);
        return h.Load("InGame").Then(lines);
    }

    [Fact]
    public void LevelSetsTargetsArrowsTimeModelAndHelp()
    {
        // Level 1 wants 2 targets and starts with 5 arrows. The timer text stays empty while the
        // help is up and reads 1:39 once the help has gone at about 3.1 s, and by 6.1 s the second
        // help step has replaced the first.
        Host h = Level(1, "wait 0.1");
        Assert.Equal(2, GameManager.instance.noOfTargetToHit);
        Assert.Equal("5", h.Text("available_Arrows"));
        Assert.True(h.Shown("LevelModel1"));
        Assert.False(h.Shown("LevelModel2"));
        Assert.True(h.Shown("helpObj"));
        Assert.True(h.Shown("first"));
        Assert.Equal("", h.Text("timerText"));
        h.Then("wait 3");
        Assert.False(h.Shown("helpObj"));
        Assert.Equal("1:39", h.Text("timerText"));
        h.Then("wait 3");
        Assert.True(h.Shown("second"));
        Assert.False(h.Shown("first"));
        // Level 7 has 14 targets and 16 arrows and shows no help, so after 1.1 s its timer already
        // reads 3:38.
        h = Level(7, "wait 1.1");
        Assert.Equal(14, GameManager.instance.noOfTargetToHit);
        Assert.Equal("16", h.Text("available_Arrows"));
        Assert.Equal("3:38", h.Text("timerText"));
        Assert.False(h.Shown("helpObj"));
        h.Clean();
    }

    [Fact]
    public void PressDrawsReleaseFiresAndAimTurnsTheSpine()
    {
        // Pressing puts a dummy arrow in the hand and plays a one-shot sound, whose object is
        // still present at that moment.
        Host h = Level(2, "wait 0.1", "press");
        Assert.True(h.Shown("arrowDummyinHand(Clone)"));
        Assert.True(h.Shown("One shot audio"));
        // Releasing takes the count from 5 to 4 although no object named Arrow is found yet; a
        // full Shoot then shows 3.
        h.Then("release");
        Assert.Null(h.Find("Arrow"));
        Assert.Equal(4, GameManager.instance.noOfArrowAvailable);
        h.Shoot();
        Assert.Equal("3", h.Text("available_Arrows"));
        h.Then("aim 30 0");
        // Aiming 30 turns the spine to about 8 degrees around y; the precision of 1 compares to
        // one decimal place.
        Assert.Equal(8, h.Find("spine").transform.localRotation.eulerAngles.y, 1);
        h.Clean();
    }

    [Fact]
    public void ArrowSplitsABottleAndRicochetsOffACollider()
    {
        // At level 2 the starting aim hits Bottle1: the bottle leaves its parent, hides its mesh
        // and has a Rigidbody on its Split1 piece, the hit effects appear, and one target counts
        // as destroyed.
        Host h = Level(2, "wait 0.1").Shoot();
        GameObject bottle = h.Find("Bottle1");
        Assert.Null(bottle.transform.parent);
        Assert.False(bottle.GetComponent<MeshRenderer>().enabled);
        Assert.NotNull(bottle.transform.Find("Split1").GetComponent<Rigidbody>());
        Assert.True(h.Shown("hitEffect(Clone)"));
        Assert.True(h.Shown("BottleBreakClip(Clone)"));
        Assert.True(h.Shown("arreciation1"));
        Assert.Equal(1, GameManager.instance.noOfTargetDestroyed);
        // After aiming -112.5 the shot ends in the UnHit effect, leaving a single ArrowHandler and
        // the destroyed count still at 1.
        h.Then("wait 1", "aim -112.5 0").Shoot();
        Assert.True(h.Shown("UnHit(Clone)"));
        Assert.Single(Object.FindObjectsOfType<ArrowHandler>());
        Assert.Equal(1, GameManager.instance.noOfTargetDestroyed);
        h.Clean();
    }

    [Fact]
    public void CompletingALevelScoresUnlocksAndPaysTheBonus()
    {
        // Two shots at level 1, the second after aiming 37.5, finish the level within 1.5 s. Score
        // and best score are both 80, the time taken starts with 0:0, level 2 unlocks, and
        // achievement 1 appears in the output.
        Host h = Level(1, "wait 3.1").Shoot().Then("aim 37.5 0").Shoot().Then("wait 1.5");
        Assert.Equal(1, h.ScaleX("panelT_Com"));
        Assert.True(h.Shown("title_Com"));
        Assert.Equal(": 80", h.Text("score_Txt"));
        Assert.Equal(": 80", h.Text("bestScore_Txt"));
        Assert.StartsWith(": 0:0", h.Text("timeTaken_Txt"));
        Assert.True(GameData.IsLevelUnlock(2));
        Assert.Contains("achievement 1 unlocked", h.Output);
        // Next stores level 2 and the "Com" origin and shows the level bonus priced at 500 and
        // 1000. Claiming by video pays 1000 after 1.1 s, and seven seconds later the Menu is
        // loaded with panelT_LS at x 0.
        h.Then("click GameManager.OnNextAtCom", "wait 1");
        Assert.Equal(2, GameData.GetLevel());
        Assert.Equal("Com", GameData.GetComeFrom());
        Assert.Equal("500", h.Text("priceSingle"));
        Assert.Equal("1000", h.Text("priceDouble"));
        Assert.Equal(1, h.ScaleX("levelBonus"));
        h.Then("click GameManager.OnClaimBonusByVideo", "wait 1.1");
        Assert.Equal(1000, GameData.GetCoins());
        h.Then("wait 7");
        Assert.Equal("Menu", More.Scene);
        Assert.Equal(0, h.Find("panelT_LS").transform.position.x);
        // Retry at level 3 shows loadingObj after 3 s and brings a fresh GameManager 4 s later.
        h = Level(3, "wait 0.1", "click GameManager.OnRetryAtCom", "wait 3");
        GameManager first = GameManager.instance;
        Assert.True(h.Shown("loadingObj"));
        h.Then("wait 4");
        Assert.NotSame(first, GameManager.instance);
        h.Clean();
    }

    [Fact]
    public void OutOfArrowsOffersSaveMeThenTheFailedPage()
    {
        // At level 2, four shots aimed at 337.5 followed by 6 s bring up the arrow save-me page
        // and hide inGameContent0. Continuing gives 6 arrows; after six more shots, declining
        // leads to the failed page, whose Home button returns to the Menu.
        Host h = Level(2, "wait 0.1", "aim 337.5 0").Shoot().Shoot().Shoot().Shoot().Then("wait 6");
        Assert.Equal(1, h.ScaleX("page_SaveMeArrow"));
        Assert.False(h.Shown("inGameContent0"));
        h.Then("click GameManager.OnContinueForArrow", "wait 1.5");
        Assert.Equal("6", h.Text("available_Arrows"));
        Assert.Equal(0, h.ScaleX("page_SaveMeArrow"));
        h.Shoot().Shoot().Shoot().Shoot().Shoot().Shoot().Then("wait 6");
        h.Then("click GameManager.OnNoThanksForArrow", "wait 1");
        Assert.Equal(0, h.ScaleX("page_SaveMeArrow"));
        Assert.Equal(1, h.ScaleX("panelT_Failed"));
        h.Then("click GameManager.OnHomeAtFailed", "wait 7");
        Assert.Equal("Menu", More.Scene);
        h.Clean();
    }

    [Fact]
    public void TimerBeepsRedThenTimeOutOffersMoreTime()
    {
        // At 96 s the level 2 timer turns red with a beep. By 100.5 s the timer save-me page is up
        // and the game is paused. Continuing leaves 0:59 after 1.5 s, which runs out again 60 s
        // later.
        Host h = Level(2, "wait 96");
        Assert.Equal(Color.red, h.Find("timerText").GetComponent<Text>().color);
        Assert.True(h.Shown("BeapSound(Clone)"));
        h.Then("wait 4.5");
        Assert.Equal(1, h.ScaleX("page_SaveMeTimer"));
        Assert.True(GameManager.instance.pauseGame);
        h.Then("click GameManager.OnContinueForTime", "wait 1.5");
        Assert.Equal(0, h.ScaleX("page_SaveMeTimer"));
        Assert.Equal("0:59", h.Text("timerText"));
        h.Then("wait 60");
        Assert.Equal(1, h.ScaleX("page_SaveMeTimer"));
        // Declining the extra time shows the failed page, and its Retry reloads the level with a
        // new GameManager.
        h = Level(2, "wait 100.5", "click GameManager.OnNoThanksForTime", "wait 1");
        Assert.Equal(1, h.ScaleX("panelT_Failed"));
        GameManager first = GameManager.instance;
        h.Then("click GameManager.OnRetryAtFailed", "wait 7");
        Assert.NotSame(first, GameManager.instance);
        h.Clean();
    }

    [Fact]
    public void PauseHoldsTheClockUntilResumeHomeOrRetry()
    {
        // Pausing freezes the timer text for 3 s and resuming lets it move again; Retry and Home
        // from the pause page reload the level or open the Menu within 7 s.
        Host h = Level(2, "wait 1", "click GameManager.ShowPausePage");
        string shown = h.Text("timerText");
        h.Then("wait 3");
        Assert.True(h.Shown("pauseObj"));
        Assert.Equal(shown, h.Text("timerText"));
        h.Then("click GameManager.OnResumeAtPause", "wait 2");
        Assert.False(h.Shown("pauseObj"));
        Assert.NotEqual(shown, h.Text("timerText"));
        GameManager first = GameManager.instance;
        h.Then("click GameManager.ShowPausePage", "click GameManager.OnRetryAtPause", "wait 7");
        Assert.NotSame(first, GameManager.instance);
        h.Then("click GameManager.ShowPausePage", "click GameManager.OnHomeAtPause", "wait 7");
        Assert.Equal("Menu", More.Scene);
        h.Clean();
    }

    [Fact]
    public void FreeCoinsAndSocialCallsReachTheServices()
    {
        // A watched video pays 500 coins and shows a toast 1.1 s later. Each social button then
        // leaves its log line or URL in the output, and the first YouTube subscription adds 1000,
        // making 1500.
        Host h = Level(2, "wait 0.1", "click GameManager.WatchToGetCoins", "wait 1.1");
        Assert.Equal(500, GameData.GetCoins());
        Assert.Contains("Toast: Successfully get 500 Coins", h.Output);
        h.Then("click GameManager.OnShare", "click GameManager.OnRate", "click GameManager.MoreGames", "click GameManager.LeaderBoard",
            "click GameManager.Achievements", "click GameManager.FreeCredit", "click GameManager.YouTubeScribeClick");
        foreach (string said in new[] { "message posted", ZalviLin.JAllIDS.rateUrlIOS, ZalviLin.JAllIDS.moregameUrl, "leaderboard shown",
            "achievements shown", "free credit offer shown", ZalviLin.JAllIDS.youtubesubUrl })
            Assert.Contains(said, h.Output);
        Assert.Equal(1500, GameData.GetCoins());
        Assert.True(h.Shown("GameManager/freecredit_LS"));
        h.Clean();
    }

    [Fact]
    public void CharactersDressBleedAndCopyPoses()
    {
        // Exactly one of the three fatyGuy meshes is enabled, and the ragdoll name carries that
        // mesh's index.
        Host h = Level(2, "wait 0.1");
        FatyGuyStaticHolder guy = Object.FindObjectOfType<FatyGuyStaticHolder>();
        int dressed = 0;
        for (int i = 0; i < 3; i++)
            if (guy.transform.Find(i == 0 ? "fatyGuy" : "fatyGuy " + i).GetComponent<SkinnedMeshRenderer>().enabled) { dressed++; Assert.Equal("FatyGuyRadDoll" + i, guy.ragdollname); }
        Assert.Equal(1, dressed);
        // The blood splat has half alpha at 0.55 s, sits at (10.5, 0, 5.5) at 2.2 s, and by 4.7 s
        // has an x scale of 240 and alpha 0.
        h.Then("wait 0.45");
        Assert.Equal(0.5f, h.Find("BloodSplat").GetComponent<Image>().color.a, 2);
        h.Then("wait 1.65");
        Assert.Equal(new Vector3(10.5f, 0, 5.5f), h.Find("BloodSplat").transform.position);
        h.Then("wait 2.5");
        Assert.Equal(240, h.ScaleX("BloodSplat"));
        Assert.Equal(0, h.Find("BloodSplat").GetComponent<Image>().color.a, 2);

        GameObject pose = new GameObject("Root"), bone = new GameObject("BloodSplat"), dst = new GameObject("Root"), dstBone = new GameObject("BloodSplat");
        bone.transform.parent = pose.transform;
        dstBone.transform.parent = dst.transform;
        pose.transform.position = new Vector3(1, 2, 3);
        bone.transform.position = new Vector3(1, 3, 3);
        pose.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 4);
        dst.AddComponent<Rigidbody>();
        Hit_Detector detector = Object.FindObjectOfType<Hit_Detector>();
        // The bone under the copy takes the source bone's position (1, 3, 3), and the copy's
        // Rigidbody gets the source velocity (0, 0, 4) plus velositydamage.
        detector.CopyTransformsRecurse(pose.transform, dst);
        Assert.Equal(new Vector3(1, 3, 3), dstBone.transform.position);
        // The bone named like the detector's object takes its arrow and blood.
        Assert.Same(dstBone.transform, detector.arrowDummy.transform.parent);
        Assert.Same(dstBone.transform, detector.bloodDamagePng.transform.parent);
        Assert.Equal(new Vector3(0, 0, 4) + detector.velositydamage, dst.GetComponent<Rigidbody>().velocity);
        h.Clean();
    }

    [Fact]
    public void SceneParts()
    {
        // After StartReverse and MoveForward, the CardHandler animator's Index is -1 and tires2's
        // is 1. FixedTo sits at (0, 2, -3), objToActive is shown, and EnableRigidbody starts at y
        // 5.
        Host h = Level(2, "wait 0.1", "click CardHandler.StartReverse", "click CardHandler.MoveForward");
        Assert.Equal(-1, h.Find("CardHandler").GetComponent<Animator>().GetInteger("Index"));
        Assert.Equal(1, h.Find("tires2").GetComponent<Animator>().GetInteger("Index"));
        Assert.Equal(new Vector3(0, 2, -3), h.Find("FixedTo").transform.position);
        Assert.True(h.Shown("objToActive"));
        Assert.Equal(5, h.Find("EnableRigidbody").transform.position.y);
        // Holding a press at (50, 50) for 0.6 s raises ButtonMe's leftButtonVal past 0.3; a shot
        // aimed at -225 then drops EnableRigidbody below y 0 and logs "Its Hits".
        h.Then("press 50 50", "wait 0.6");
        Assert.True(Object.FindObjectOfType<ButtonMe>().leftButtonVal > 0.3f);
        h.Then("release", "wait 1.5", "aim -225 0").Shoot();
        Assert.True(h.Find("EnableRigidbody").transform.position.y < 0);
        Assert.Contains("Its Hits", h.Output);

        // Within 3 s the Menu camera is near z 3 and y 1 and MenuBg is shown; selecting Bow1 keeps
        // a single MenuClipBg, and loading InGame removes it.
        h = Play.Boot("Menu", "wait 3");
        Assert.Equal(3, h.Find("MenuCam").transform.position.z, 2);
        Assert.Equal(1, h.Find("MenuCam").transform.position.y, 1);
        Assert.True(h.Shown("MenuBg(Clone)"));
        h.Then("click Bow1/select_Btn", "wait 1.2");
        Assert.True(h.Shown("MenuBg(Clone)"));
        Assert.Single(Object.FindObjectsOfType<MenuClipBg>());
        h.Load("InGame").Then("wait 0.1");
        Assert.Null(Object.FindObjectOfType<MenuClipBg>());
        h.Clean();
    }

    [Fact]
    public void LoadingSizesItsTextureAndLoadsTheGame()
    {
        // The rects are compared through their text. The loading texture gets a 553 by 99 inset at
        // the origin, and InGame is the loaded scene after 5 s more.
        Host h = Play.Boot("Loading", "wait 0.1");
        Assert.Equal(new Rect(0, 0, 553, 99).ToString(), h.Find("loadingTexture").GetComponent<GUITexture>().pixelInset.ToString());
        h.Then("wait 5");
        Assert.Equal("InGame", More.Scene);
        h.Clean();
    }
}
