/*
 * Runs one archery level from start to end screen: it picks the level model, the target and arrow
 * counts and the time limit from the stored level, counts the clock down, and opens the end pages.
 * Its public methods are the entry points: GiveScore for a hit, CheckForLevelComplete after a
 * target falls, CheckForLevelFailedByArrow after a shot, plus the button handlers. Running out of
 * arrows or time opens a save-me page. A rewarded video, reported through OnCallBackVideo with
 * rewardType naming what was asked for, closes that page and adds arrows or time; declining leads
 * to the fail page. Every exit runs a timed loading bar before loading the InGame or Menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Overwritten in Awake by each GameManager that wakes, so it refers to the most recent one.
	/// </summary>
	public static GameManager instance;

	/// <summary>
	/// Set once a win, save-me or fail page is up; the checks below return early on it so a second
	/// end page never opens over the first.
	/// </summary>
	private bool isPageThere;

	public GameObject helpObj;

	/// <summary>
	/// Indexed directly by level number, since SetLevel reads level[GameData.GetLevel()], so the
	/// array needs an entry at every index up to the highest level played.
	/// </summary>
	public GameObject[] level;

	/// <summary>
	/// Both this and noOfArrowAvailable are overwritten in Start by SetnoOfArrowAvailable, so
	/// inspector values do not last into play.
	/// </summary>
	public int noOfTargetToHit = 3;

	public int noOfArrowAvailable = 3;

	public Text available_Arrows;

	public GameObject[] inGameContent;

	/// <summary>
	/// GiveScore shows index 1, 2 or 3, and DisableAllAP hides every entry, so at least four
	/// entries are needed.
	/// </summary>
	public GameObject[] arreciation;

	/// <summary>
	/// Starts true so TimerHandler does nothing until StartTimer runs; on level 1 that waits for
	/// the help screen to close.
	/// </summary>
	[HideInInspector]
	public bool stopTimer = true;

	/// <summary>
	/// Seconds allowed for the round; SetTimer sets it per level and AddTime cuts it to 60.
	/// </summary>
	private float levelTime = 60;

	/// <summary>
	/// Time.time when the clock last restarted; both the countdown and the time-taken text measure
	/// from here, and because Time.time stops while Time.timeScale is 0, pausing also freezes the
	/// countdown.
	/// </summary>
	private float _startTime;

	private float currentTime;

	public Text timerText;

	private Coroutine beapCouritne;

	private bool isStartedBeap;

	public GameObject page_SaveMeTimer;

	public GameObject page_SaveMeArrow;

	/// <summary>
	/// Names the reward a video was requested for; OnCallBackVideo acts on it and then clears it.
	/// </summary>
	private string rewardType;

	public bool pauseGame;

	private int extraTime;

	public GameObject pauseObj;

	/// <summary>
	/// Compared with noOfTargetToHit in CheckForLevelComplete; nothing in this class changes it.
	/// </summary>
	public int noOfTargetDestroyed;

	//IN LEVEL COMPLETED
	public Text timeTaken_Txt;

	public Text score_Txt;

	public Text bestScore_Txt;

	private int score;

	public GameObject panelT_Com;

	public GameObject moreGames_Com;

	public GameObject subscribe_Com;

	public GameObject leaderboard_Com;

	public GameObject ach_Com;

	public GameObject freeCoins_Coins;

	public GameObject title_Win;

	public GameObject title_Com;

	public GameObject levelBonus;

	/// <summary>
	/// singlePrice and doublePrice are recomputed in TweenLevelBonus, and the claim methods pay
	/// whatever was last computed there.
	/// </summary>
	private int singlePrice = 250;

	private int doublePrice = 500;

	public Text priceSingle;

	public Text priceDouble;

	//IN LEVEL FAILED
	public GameObject panelT_Failed;

	//IN LOADING 
	public GameObject loadingObj;

	public Image loadingFilledAmount_Image;

	public GameObject freecredit_LS, youtubeSubs_LS;

	// Use this for initialization
	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// SetnoOfArrowAvailable has to run before UpageNoOfArrow so the label shows this level's
		// count rather than the inspector value.
		SetAvailablityList();
		HideGPlus();
		HideBanner();
		SetnoOfArrowAvailable();
		SetTimer();
		SetLevel();
		UpageNoOfArrow();

		// On level 1 the help object stays up for 3 s and OnCloseHelp then starts the clock; every
		// other level starts it at once.
		if (GameData.GetLevel() == 1)
		{
			helpObj.SetActive(true);
			Invoke("OnCloseHelp", 3);
		}
		else
		{
			StartTimer();
		}
	}

	//ON CLOSE HELP OBJ
	public void OnCloseHelp()
	{
		helpObj.SetActive(false);
		StartTimer();
	}

	//SETTING LEVEL MODEL
	private void SetLevel()
	{
		for (int i = 0; i < level.Length; i++)
		{
			level[i].SetActive(false);
		}

		level[GameData.GetLevel()].SetActive(true);
	}

	//INTEFACE  UPDATE ABOUT ARROW
	public void UpageNoOfArrow()
	{
		// A negative count is left off the label, which keeps its last shown value.
		if (noOfArrowAvailable >= 0)
		{
			available_Arrows.text = noOfArrowAvailable + "";
		}
	}

	//IS USED IN ARCHERY PLAYER SCIPTS
	public void CheckForLevelFailedByArrow()
	{
		if (isPageThere)
		{
			return;
		}

		ArcheryPlayer.outOfCam = false;

		// Zero arrows opens the arrow save-me page and sets isPageThere, so a time-out does not
		// raise its own page over it.
		if (noOfArrowAvailable <= 0)
		{
			isPageThere = true;
			HideInGameContent();
			OnSaveMeByArrow();			
		}
	}

	void Update()
	{
		TimerHandler();
	}

	//CALLED WHEN PAGES WILL APPEAR TO HIDE INGAME CONTENT
	public void HideInGameContent()
	{
		for (int i = 0; i < inGameContent.Length; i++)
		{
			inGameContent[i].SetActive(false);
		}
	}

	//IN REGAME TO DISABLE ALL PAGE
	public void ShowInGameContent()
	{
		for (int i = 0; i < inGameContent.Length; i++)
		{
			inGameContent[i].SetActive(true);
		}
	}

	//CALLING WHEN ARROW STICK IN TARGET
	public void GiveScore(string colType)
	{
		// Ring points are First 40, Second 20, Third 10, so hitting First then Third gives 50;
		// "HitObj" or any other string adds nothing.
		switch (colType)
		{
			case "First" :
				score += 40;
				arreciation [1].SetActive (true);
				break;
			case "Second" :
				score += 20;
				arreciation [2].SetActive (true);
				break;
			case "Third" :
				score += 10;
				arreciation [3].SetActive (true);
				break;
			case "HitObj" :				
				break;
		}
		// Runs for every call, including hits that score nothing, and hides all praise objects one
		// second later.
		Invoke("DisableAllAP",1);
	}

	void DisableAllAP ()
	{
		for (int i = 0; i < arreciation.Length; i++) 
		{
			arreciation [i].SetActive (false);
		}
	}

	//IT IS LEVEL AND NO OF ARROW AVAILABLE MODEL WISE
	private void SetnoOfArrowAvailable()
	{
		// Per-level table of targets to destroy and arrows given; level 7, for example, needs 14
		// hits from 16 arrows, leaving two spare. Any level not listed, including 0 and anything
		// above 15, gets 5 and 5.
		switch (GameData.GetLevel())
		{
			case 1:
				noOfTargetToHit = 2;
				noOfArrowAvailable = 5;
				break;
			case 2:
				noOfTargetToHit = 3;
				noOfArrowAvailable = 4;
				break;
			case 3:
				noOfTargetToHit = 3;
				noOfArrowAvailable = 4;
				break;
			case 4:
				noOfTargetToHit = 5;
				noOfArrowAvailable = 5;
				break;
			case 5:
				noOfTargetToHit = 6;
				noOfArrowAvailable = 8;
				break;
			case 6:
				noOfTargetToHit = 6;
				noOfArrowAvailable = 6;
				break;
			case 7:
				noOfTargetToHit = 14;
				noOfArrowAvailable = 16;
				break;
			case 8:
				noOfTargetToHit = 9;
				noOfArrowAvailable = 12;
				break;
			case 9:
				noOfTargetToHit = 8;
				noOfArrowAvailable = 10;
				break;
			case 10:
				noOfTargetToHit = 18;
				noOfArrowAvailable = 20;
				break;
			case 11:
				noOfTargetToHit = 30;
				noOfArrowAvailable = 33;
				break;
			case 12:
				noOfTargetToHit = 6;
				noOfArrowAvailable = 7;
				break;
			case 13:
				noOfTargetToHit = 6;
				noOfArrowAvailable = 6;
				break;
			case 14:
				noOfTargetToHit = 5;
				noOfArrowAvailable = 5;
				break;
			case 15:
				noOfTargetToHit = 30;
				noOfArrowAvailable = 33;
				break;
			default:
				noOfTargetToHit = 5;
				noOfArrowAvailable = 5;
				break;
		}
	}

	//SETTIME FOR EACH LEVEL
	private void SetTimer()
	{
		// Time limit bands: levels 1–3 get 100 s, 4–5 get 180 s, 6–10 get 220 s, and anything else
		// 260 s.
		switch (GameData.GetLevel())
		{
			case 1 : case 2 : case 3 :
				levelTime = 100;
				break;
			case 4 : case 5 :
				levelTime = 180;
				break;
			case 6 : case 7 : case 8 : case 9 : case 10 :
				levelTime = 220;
				break;
			default:
				levelTime = 260;
				break;
		}
	}


	//IT WILL RESET TIME
	public void StartTimer()
	{
		// Restores the level's full limit and restarts the clock from now.
		SetTimer();
		stopTimer = false;
		_startTime = Time.time;
	}

	//GET THE TIME TAKEN
	private string GetTimeTaken()
	{
		// Elapsed seconds since _startTime, shown as m:ss; 125.7 s gives minutes 2, seconds
		// FloorToInt(5.7) = 5, so "2:05". After AddTime restarts the clock, only time since that
		// restart counts.
		currentTime = Time.time - _startTime;

		int minutes = Mathf.FloorToInt(currentTime / 60);
		int seconds = Mathf.FloorToInt(currentTime - minutes * 60);

		string timeTaken = string.Format("{0:0}:{1:00}", minutes, seconds);
		return timeTaken;
	}

	//CHECK FOR TIME TAKEN FAILED
	private void TimerHandler()
	{
		if (stopTimer)
		{
			return;
		}
		
		// Remaining time is levelTime minus elapsed; with levelTime 100 and 37.4 s gone this is
		// 62.6, so minutes 1, seconds 2, shown as "1:02".
		currentTime = levelTime - (Time.time - _startTime);

		int minutes = Mathf.FloorToInt(currentTime / 60);
		int seconds = Mathf.FloorToInt(currentTime - minutes * 60);

		string timeTaken = string.Format("{0:0}:{1:00}", minutes, seconds);
		
		// isStartedBeap is never cleared in this class, so the five-second beeps play at most once
		// per scene load.
		if (currentTime <= 5 && !isPageThere)
		{
			BeamFiveSecond();
		}

		// At zero or below the label is pinned to "00:00" rather than showing a negative value.
		// The fail check then runs every frame but returns early once isPageThere is set.
		if (currentTime <= 0)
		{
			timerText.text = "00:00";
			// The fail check also waits until more than 2 s have passed since the clock last
			// started.
			if (Time.time - _startTime > 2)
			{
				CheckForLevelFailedByTime();
			}
		}
		else
		{
			timerText.text = timeTaken;
		}
	}

	void BeamFiveSecond()
	{
		if (isStartedBeap)
		{
			return;
		}

		isStartedBeap = true;
		beapCouritne = StartCoroutine(BeapNow());
	}

	/// <summary>
	/// Turns the timer red, then spawns the "BeapSound" resource at the Cam1-tagged object's
	/// position once a second, five times.
	/// </summary>
	IEnumerator BeapNow()
	{
		timerText.color = Color.red;
		
		for (int i = 0; i < 5; i++)
		{
			GameObject newBeap = Instantiate(Resources.Load("BeapSound")) as GameObject;
			newBeap.transform.position = GameObject.FindWithTag("Cam1").transform.position;
			yield return new WaitForSeconds(1);
		}
	}

	void CheckForLevelFailedByTime()
	{
		if (isPageThere)
		{
			return;
		}
		
		isPageThere = true;
		OnSaveMeByTime();
	}

	/// <summary>
	/// The save-me page grows from scale 0 to 1 over 0.35 s after a 0.1 s delay; the No Thanks
	/// handlers or a watched video shrink it again.
	/// </summary>
	void OnSaveMeByTime()
	{
		HideInGameContent();
		pauseGame = true;
		iTween.ScaleTo(page_SaveMeTimer, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.1, "easeType", iTween.EaseType.easeInSine));
	}

	void OnSaveMeByArrow()
	{
		HideInGameContent();
		pauseGame = true;
		iTween.ScaleTo(page_SaveMeArrow, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.1, "easeType", iTween.EaseType.easeInSine));
	}

	public void OnContinueForTime()
	{
		OnClick();
		rewardType = "Time";
		if (JUnityAds.instance)
		{
			JUnityAds.instance.GiveRewards();
		}
	}

	public void OnContinueForArrow()
	{
		OnClick();
		rewardType = "Arrow";

		if (JUnityAds.instance)
		{
			JUnityAds.instance.GiveRewards();
		}
	}

	public void OnNoThanksForTime()
	{
		iTween.ScaleTo(page_SaveMeTimer, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.1, "easeType", iTween.EaseType.easeInSine));
		// Delays the fail page by 0.35 s so the save-me page is shrinking before the fail page
		// opens.
		Invoke("OnLevelFailed", 0.35f);
	}

	public void OnNoThanksForArrow()
	{
		iTween.ScaleTo(page_SaveMeArrow, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.1, "easeType", iTween.EaseType.easeInSine));
		Invoke("OnLevelFailed", 0.35f);
	}

	//CALLED IN CALL BACK BACK AFTER WATCH DONE
	void OnSuccessfullWatchVideo()
	{
		// Only "Time" and "Arrow" are handled here; any other value does nothing.
		switch (rewardType)
		{
			case "Time":
				pauseGame = false;
				iTween.ScaleTo(page_SaveMeTimer, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.1, "easeType", iTween.EaseType.easeInSine));
				AddTime();
				break;
			case "Arrow":
				pauseGame = false;
				iTween.ScaleTo(page_SaveMeArrow, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.1, "easeType", iTween.EaseType.easeInSine));
				AddArrow();
				break;
		}
	}

	void AddTime()
	{
		ShowInGameContent();
		// Setting levelTime to 60 and restarting the clock gives a fresh 60 s whatever the level's
		// own limit was. Clearing isPageThere lets a later time-out or empty quiver open a page
		// again.
		extraTime += 60;
		levelTime = 60;
		_startTime = Time.time;
		isPageThere = false;
	}

	void AddArrow()
	{
		ShowInGameContent();
		// Six arrows are added to the current count, which is 0 or less when reached from the
		// arrow save-me page.
		noOfArrowAvailable += 6;
		UpageNoOfArrow();
		isPageThere = false;
	}

	/// <summary>
	/// SHOW PAUSE PAGE
	/// </summary>
	public void ShowPausePage()
	{
		StartCoroutine(ShowAd("levelpas", 0, 0));
		ShowBanner();
		// With timeScale 0, physics, Invoke timers and WaitForSeconds all stop until HidePausePage
		// sets it back to 1.
		Time.timeScale = 0;
		pauseObj.SetActive(true);
	}

	/// <summary>
	/// HIDE PAUSE PAGE
	/// </summary>
	public void HidePausePage()
	{
		HideBanner();
		Time.timeScale = 1;
		pauseObj.SetActive(false);
	}


	/// <summary>
	/// WHEN HOME BUTON CLICKED AT PAUSE
	/// </summary>
	public void OnHomeAtPause()
	{
		HideBanner();
		// HidePausePage restores timeScale before LoadMenu starts, because LoadMenu's
		// WaitForSeconds waits use scaled time and would never finish while paused.
		HidePausePage();
		StartCoroutine(LoadMenu());
	}

	public void OnResumeAtPause()
	{
		HidePausePage();
	}

	public void OnRetryAtPause()
	{
		HidePausePage();
		StartCoroutine(ReLoadGame());
	}

	/// <summary>
	/// level completed
	/// </summary>
	void OnLevelCompleted()
	{
		if (isPageThere)
		{
			return;
		}

		HideInGameContent();
		isPageThere = true;
		// SetScore fills in the texts now, while the page itself tweens in one second later.
		Invoke("TweenLevelCompleted", 1);
		SetScore();
	}

	public void CheckForLevelComplete(GameObject obj)
	{
		// On level 2, for example, the third destroyed target meets the 3 needed and ends the
		// level. Later calls return early inside OnLevelCompleted but still destroy obj after 0.25
		// s.
		if (noOfTargetDestroyed >= noOfTargetToHit)
		{
			OnLevelCompleted();

			if (obj != null)
			{
				Destroy(obj, .25f);
			}
		}
	}

	void SetScore()
	{
		timeTaken_Txt.text = ": " + GetTimeTaken();

		// The best score is written on a tie as well, and every completion unlocks the next level.
		if (score >= GameData.GetLevelBestScore(GameData.GetLevel()))
		{
			GameData.SetLevelBestScore(GameData.GetLevel(), score);
		}

		score_Txt.text = ": " + score;

		bestScore_Txt.text = ": " + GameData.GetLevelBestScore(GameData.GetLevel());

		GameData.UnlockLevel(GameData.GetLevel() + 1);
	}

	private void SayYouGetSomeCoins()
	{
	}

	void TweenLevelCompleted()
	{
		// title_Com is shown for levels up to 15 and title_Win past that.
		if (GameData.GetLevel() <= 15)
		{
			title_Com.SetActive(true);
		}
		else
		{
			title_Win.SetActive(true);
		}		
		StartCoroutine(ShowAd("levelcom", 1.85f, 2f));
		// Delays run from 0.1 to 0.7 s so the panel and its buttons pop in one after another.
		iTween.ScaleTo(panelT_Com, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.1, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(leaderboard_Com, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.45, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(ach_Com, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.55, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(moreGames_Com, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.45, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(freeCoins_Coins, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.65, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(subscribe_Com, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.7, "easeType", iTween.EaseType.easeInSine));
		ChangeCBannerPos("Com");
		Invoke("ShowCBannerAd", 1.5f);
		UnLockAch();

		Invoke("SayYouGetSomeCoins", 2);
	}

	void DeTweenLevelCompleted()
	{
		iTween.ScaleTo(panelT_Com, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.5, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(leaderboard_Com, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.4, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(ach_Com, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.36, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(moreGames_Com, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.35, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(freeCoins_Coins, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.25, "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo(subscribe_Com, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.15, "easeType", iTween.EaseType.easeInSine));
	}

	void TweenLevelBonus()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowExitPage2();
		}

		singlePrice = GameData.GetLevel() * 250;
		doublePrice = singlePrice * 2;

		priceSingle.text = string.Empty + singlePrice;
		priceDouble.text = string.Empty + doublePrice;

		iTween.ScaleTo(levelBonus, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.5, "easeType", iTween.EaseType.easeInSine));
	}

	void DeTweenLevelBonus()
	{
		iTween.ScaleTo(levelBonus, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.5, "easeType", iTween.EaseType.easeInSine));
	}

	/// <summary>
	/// Pays the singlePrice last shown, then OnClaimSuccessfully goes to the menu.
	/// </summary>
	public void OnClaimBonus()
	{
		GameData.SetCoins(GameData.GetCoins() + singlePrice);
		OnClaimSuccessfully();
	}

	public void OnClaimBonusByVideo()
	{
		rewardType = "LevelBonus";

		if (JAllCalls.instance)
		{
			JAllCalls.instance.GiveRewards();
		}
	}

	public void OnClaimSuccessfully()
	{
		DeTweenLevelBonus();
		StartCoroutine(LoadMenu());
	}

	/// <summary>
	/// BUTTON
	/// </summary>
	public void OnRetryAtCom()
	{
		OnClick();
		DeTweenLevelCompleted();
		StartCoroutine(ReLoadGame());
	}

	public void OnHomeAtCom()
	{
		OnClick();
		DeTweenLevelCompleted();
		StartCoroutine(LoadMenu());
	}

	public void OnNextAtCom()
	{
		OnClick();
		// The level is advanced before TweenLevelBonus, so the bonus is priced from the new level:
		// finishing level 3 stores 4, giving 1000 single and 2000 double.
		GameData.SetLevel(GameData.GetLevel() + 1);
		DeTweenLevelCompleted();

		if (GameData.GetLevel() <= 15)
		{
			GameData.SetComeFrom("Com");
		}
		
		TweenLevelBonus();
	}

	/// <summary>
	/// IN LEVEL FIALED
	/// </summary>
	private void OnLevelFailed()
	{
		// Both save-me pages that lead here have set it already.
		isPageThere = true;
		TweenLevelFailed();
		Invoke("ShowCBannerAd", 2f);
		ChangeCBannerPos("Fail");
	}

	void TweenLevelFailed()
	{
		StartCoroutine(ShowAd("levelfail", 1f, 1.65f));
		iTween.ScaleTo(panelT_Failed, iTween.Hash("x", 1, "y", 1, "time", 0.35, "delay", 0.1, "easeType", iTween.EaseType.easeInSine));
	}

	void	DeTweenLevelFailed()
	{
		iTween.ScaleTo(panelT_Failed, iTween.Hash("x", 0, "y", 0, "time", 0.35, "delay", 0.35, "easeType", iTween.EaseType.easeInSine));
	}

	public void OnHomeAtFailed()
	{
		OnClick();
		DeTweenLevelFailed();
		StartCoroutine(LoadMenu());
	}

	public void OnRetryAtFailed()
	{
		OnClick();
		DeTweenLevelFailed();
		StartCoroutine(ReLoadGame());
	}

	/// <summary>
	/// LOADING
	/// </summary>
	IEnumerator ReLoadGame()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.HideAll();
		}

		yield return new WaitForSeconds(1);
		loadingObj.SetActive(true);

		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowDirectAds();
		}

		yield return new WaitForSeconds(1);

		// 100 steps of 0.01 every 0.03 s fill the bar over about 3 s, counting up from the image's
		// current fill; the whole coroutine takes about 6 s before the scene loads.
		for (int i = 0; i < 100; i++)
		{
			loadingFilledAmount_Image.fillAmount += 0.01f;

			yield return new WaitForSeconds(0.03f);
		}

		yield return new WaitForSeconds(1);
		SceneManager.LoadScene("InGame");
	}

	IEnumerator LoadMenu()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.HideAll();
		}

		// The banner and G+ button show during loading and are hidden just before the Menu scene
		// loads.
		ShowBanner();
		ShowGPlus();

		yield return new WaitForSeconds(1);
		loadingObj.SetActive(true);

		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowDirectAds();
		}

		yield return new WaitForSeconds(1);

		for (int i = 0; i < 100; i++)
		{
			loadingFilledAmount_Image.fillAmount += 0.01f;

			yield return new WaitForSeconds(0.03f);
		}

		yield return new WaitForSeconds(1);
		HideBanner();
		HideGPlus();

		SceneManager.LoadScene("Menu");
	}

	void OnClick()
	{
		// Spawns the "Button" click resource at the Cam1-tagged object's position and destroys it
		// after 2 s.
		GameObject newBsh = Instantiate(Resources.Load("Button")) as GameObject;
		newBsh.transform.position = GameObject.FindWithTag("Cam1").transform.position;
		Destroy(newBsh, 2);
	}


	void UnLockAch()
	{
		if (!JAllCalls.instance)
		{
			return;
		}

		// Achievements 1 to 5 go with levels 1, 5, 8, 10 and 15; any other level unlocks nothing.
		switch (GameData.GetLevel())
		{
			case 1:
				if (JAllCalls.instance)
				{
					JAllCalls.instance.UnlockAchivments(1);
				}
				break;
			case 5:
				if (JAllCalls.instance)
				{
					JAllCalls.instance.UnlockAchivments(2);
				}
				break;
			case 8:
				if (JAllCalls.instance)
				{
					JAllCalls.instance.UnlockAchivments(3);
				}
				break;
			case 10:
				if (JAllCalls.instance)
				{
					JAllCalls.instance.UnlockAchivments(4);
				}
				break;
			case 15:
				if (JAllCalls.instance)
				{
					JAllCalls.instance.UnlockAchivments(5);
				}
				break;
		}
	}

	public void OnRate()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.OnRate();
		}
	}

	public void MoreGames()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowMoreGames();
		}
	}

	public void OnShare()
	{
		if (JFacebook.instance)
		{
			JFacebook.instance.PostMsg();
		}

	}

	public void WatchToGetCoins()
	{
		rewardType = "Coins";

		if (JUnityAds.instance)
		{
			JUnityAds.instance.GiveRewards();
		}
	}

	public void LeaderBoard()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowLeaderboard();
		}
	}

	public void Achievements()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowAchivements();
		}
	}

	//CALLED FROM UNITY REVRD CALL BACK
	public void OnCallBackVideo()
	{
		// Each branch clears rewardType after acting, so a repeated callback for the same video
		// does nothing, and an empty or unknown type is ignored. "LevelBonus" pays doublePrice,
		// leaves for the menu and sets JAllCalls.isRewardVideoWatch.
		if (rewardType == "Time")
		{
			OnSuccessfullWatchVideo();
			rewardType = string.Empty;
		}
		else if (rewardType == "Coins")
		{
			GameData.SetCoins(GameData.GetCoins() + 500);
			if (JNotification.instance)
			{
				JNotification.instance.ToastMessage("Successfully get 500 Coins");
			}
			rewardType = string.Empty;
		}
		else if (rewardType == "Arrow")
		{
			OnSuccessfullWatchVideo();
			rewardType = string.Empty;
		}
		else if (rewardType == "LevelBonus")
		{
			GameData.SetCoins(GameData.GetCoins() + doublePrice);

			OnClaimSuccessfully();

			JAllCalls.isRewardVideoWatch = true;

			if (JNotification.instance)
			{
				JNotification.instance.ToastMessage("Successfully double earning");
			}
			rewardType = string.Empty;
		}
	}

	void ShowCBannerAd()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowCSmallBanner();
		}
	}

	private IEnumerator ShowAd(string at, float xval, float yval)
	{
		yield return new WaitForSeconds(0);

		// Finds the JAllCalls object in the scene rather than going through its static instance.
		if (FindObjectOfType<JAllCalls>())
		{
			FindObjectOfType<JAllCalls>().ShowAdAt(at, xval, yval);
		}
	}

	void ShowGPlus()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowGPlus();
		}
	}

	void HideGPlus()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.HideGPlus();
		}
	}

	void ChangeCBannerPos(string type)
	{
		if (!JAllCalls.instance)
		{
			return;
		}

		switch (type)
		{
			case "Fail":
				break;
			case "Com":
				break;
		}
	}

	void ShowBanner()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowBanner();
		}
	}

	void HideBanner()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.HideBanner();
		}
	}

	public void FreeCredit()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowFreeCredit();
		}
	}

	public void YouTubeScribeClick()
	{
		if (JAllCalls.instance)
		{
			JAllCalls.instance.OnYoutubeSubscribeClick();
		}
	}

	public void SetAvailablityList()
	{
		// Exactly one of the two offers shows: free credit when IsSubscribeChannel() is true, the
		// subscribe button otherwise.
		if (JAllCalls.IsSubscribeChannel())
		{
			youtubeSubs_LS.SetActive(false);
			freecredit_LS.SetActive(true);
		}
		else
		{
			youtubeSubs_LS.SetActive(true);
			freecredit_LS.SetActive(false);
		}
	}

	public void CallBackOnYouTubeSubscripe()
	{
		// Re-runs SetAvailablityList so the subscribe button gives way to free credit, then shows
		// the success popup.
		SetAvailablityList();
		if (PopUpManager.instance)
		{
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.youtubsubsSucc);
		}
		Invoke("UpdateCurrency", 0.8f);
	}
	
}
