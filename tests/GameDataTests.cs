/*
 * Checks GameData's values after Engine.Reset: the defaults of level, bow, coins and unlocks, how
 * out-of-range level and bow values read back, which level, bows and theme count as open from the
 * start, that unlocks written through GameData read back, and that stars add up across levels.
 */
using UnityEngine;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void UnsetValuesFallBackToTheirDefaults()
    {
        Engine.Reset();
        Assert.Equal(1, GameData.GetLevel());
        Assert.Equal(1, GameData.GetPlayerBow());
        Assert.Equal(0, GameData.GetCoins());
        Assert.False(GameData.IsLevelUnlock(2));
        Assert.False(GameData.IsBowUnLock(2));
        Assert.False(GameData.IsThemeUnLock(2));
        // A level of -3 and a bow of 0 must both read back as 1.
        GameData.SetLevel(-3);
        GameData.SetPlayerBow(0);
        Assert.Equal(1, GameData.GetLevel());
        Assert.Equal(1, GameData.GetPlayerBow());
    }

    [Fact]
    public void LevelOneAndBowsZeroAndOneAreAlwaysOpen()
    {
        Engine.Reset();
        Assert.True(GameData.IsLevelUnlock(1));
        Assert.True(GameData.IsBowUnLock(0));
        Assert.True(GameData.IsBowUnLock(1));
        Assert.True(GameData.IsThemeUnLock(1));
        GameData.UnLockBow(3);
        GameData.UnlockLevel(7);
        Assert.True(GameData.IsBowUnLock(3));
        Assert.True(GameData.IsLevelUnlock(7));
        // Storing "yes" under the key that the unlock check reads still leaves level 8 locked, so
        // the check depends on the stored value and not just on the key being present.
        PlayerPrefs.SetString("IsLevelUnlock8", "yes");
        Assert.False(GameData.IsLevelUnlock(8));
    }
}

public class StarTests
{
    [Fact]
    public void StarsAreSummedOncePerLevel()
    {
        Engine.Reset();
        GameData.SetCurrentLevelStar(1, 3);
        // Three stars on level 1 and two on level 100 give a total of 5.
        GameData.SetCurrentLevelStar(100, 2);
        Assert.Equal(5, GameData.GetNoOfStarsPlayerHave());
    }
}
