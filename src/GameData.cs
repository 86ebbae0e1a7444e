/*
 * Static accessors that keep game progress in PlayerPrefs: coins, current level and theme,
 * per-level best scores and stars, a rated flag, a return-page name, and unlock flags for bows,
 * levels and themes. No fields hold state, so every call reads or writes PlayerPrefs directly.
 * Unlock and yes/no flags are stored as the string "true", and any other stored value reads as
 * false. The lowest bows, levels and themes count as unlocked without any saved key.
 */
using UnityEngine;

public class GameData : MonoBehaviour {

	
     
    public static int GetIsAlreadyWatch(string _type)
    {
    		// GetInt returns its default of 0 for a key that was never written.
    		return PlayerPrefs.GetInt("IsAlreadyWatchCount"+_type);
    }

    public static void SetIsAlreadyWatch(string _type,int wt)
    {
        PlayerPrefs.SetInt("IsAlreadyWatchCount" + _type,wt);
    }

    public static void SetCurrentTheme(int val)
    {
       PlayerPrefs.SetInt("CurrentTheme",val);
    }

    public static int GetCurrentTheme()
    {
         return PlayerPrefs.GetInt("CurrentTheme");
    }
     
     public static void SetFirstTimeThemeCom(string val)
     {
        PlayerPrefs.SetString("FirstTimeThemeCom",val);
     }

     public static string GetFirstTimeThemeCom()
     {
         return PlayerPrefs.GetString("FirstTimeThemeCom");
     }

	public static int GetCoins()
	{
		return PlayerPrefs.GetInt("Coins");
	}

	public static void SetCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins",coins);
	}
   
    public static bool IsBowUnLock(int no)
    {
    	// Bows numbered 1 and below need no saved flag. E.g. IsBowUnLock(3) checks the key
    	// "IsBow3Unlock".
    	if(no<=1)
    	{
    	return true;
    	}
    	if(PlayerPrefs.GetString("IsBow"+no+"Unlock")=="true")
    	{
           return true;
    	}
    	return false;
    }

    public static void UnLockBow(int no){
    	PlayerPrefs.SetString("IsBow"+no+"Unlock","true");
    }
    
    public static int GetPlayerBow()
    {
    	// An unset or non-positive stored value falls back to bow 1, which is the free bow above.
    	if(PlayerPrefs.GetInt("BowNo")<=0)
    	{
           return 1;
    	}
    	return PlayerPrefs.GetInt("BowNo");
    }

    public static void SetPlayerBow(int no)
    {
    	PlayerPrefs.SetInt("BowNo",no);
    }
	
    public static void SetLevelBestScore(int levelNo,int score)
    {
    	PlayerPrefs.SetInt("Level"+levelNo+"BestScore",score);
    }

    public static int GetLevelBestScore(int levelNo)
    {
    	return PlayerPrefs.GetInt("Level"+levelNo+"BestScore");
    }

    public static void SetTotalScore(int score)
    {
    	PlayerPrefs.SetInt("TotalScore",score);
    }

    public static int GetTotalScore()
    {
    	return PlayerPrefs.GetInt("TotalScore");
    }
   
    public static bool IsRated()
    {
    	if(PlayerPrefs.GetString("IsRated")=="true")
    	{
    	return true;
    	}
    	return false;
    }

    public static void SetIsRated()
    {
    	PlayerPrefs.SetString("IsRated","true");
    }


    
	public static int GetLevel(){
	// GetInt gives 0 for an unset key, so a fresh save starts at level 1. Theme selection relies
	// on this value being at least 1.
	if(PlayerPrefs.GetInt("Level")<=0)
	{
		return 1;
	}
	return PlayerPrefs.GetInt("Level");
	}

	public static void SetLevel(int no){
     PlayerPrefs.SetInt("Level",no);	
	}


    public static bool IsLevelUnlock(int levelNo)
    {
    	// Only level 1 is free here, unlike bows and themes, where every number up to 1 is free.
    	if(levelNo==1)
    	{
    		return true;
    	}

    	if(PlayerPrefs.GetString("IsLevelUnlock"+levelNo)=="true")
    	{
            return true;
    	}
    	
    	return false;
    }

    public static void UnlockLevel(int levelNo)
    {
    	PlayerPrefs.SetString("IsLevelUnlock"+levelNo,"true");
    }

    public static void SetComeFrom(string fromsPg){
    	PlayerPrefs.SetString("ComeFrom",fromsPg);
    }

    public static string GetComeFrom()
    {
    	return PlayerPrefs.GetString("ComeFrom");
    }

    /// <summary>
    /// Sums stars over levels 1 to 100.
    /// </summary>
    public static int GetNoOfStarsPlayerHave(){
    	int noOfStars=0;
    	for(int i=1;i<=100;i++)
    	{
            noOfStars+=GetCurrentLevelStar(i);
    	}
    	return noOfStars;
    }

    public static int GetCurrentLevelStar(int levelNo)
    {
    	// Level 0 is read as level 1; every other number, including those above 100, is read as
    	// given.
    	if(levelNo==0)
    	{
    		levelNo=1;
    	}
         return PlayerPrefs.GetInt("Level"+levelNo+"StarsPlayerHave");
    }

    public static void SetCurrentLevelStar(int levelNo,int noOfStars){
         PlayerPrefs.SetInt("Level"+levelNo+"StarsPlayerHave",noOfStars);
    }

    public static bool IsThemeUnLock(int  themeNo)
    {
         
         if(themeNo<=1)
         {
         return true;
         }

         // Both this check and UnlockTheme use the "IsThemeUnlockLock" prefix, so the two must
         // keep the same spelling.
         if(PlayerPrefs.GetString("IsThemeUnlockLock"+themeNo)=="true")
         {
             return true;
         }
         return false;
    }

    public static void UnlockTheme(int themeNo)
    {
        PlayerPrefs.SetString("IsThemeUnlockLock"+themeNo,"true");
    }
}
