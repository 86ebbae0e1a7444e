/*
 * Drives the main-menu scene. It animates pages in and out with iTween, keeps the name of the
 * shown page in currentPage, and routes button, back and Escape presses between the menu,
 * settings, store, level selection and bow selection. Each page change shrinks or slides out the
 * current page and invokes the next page's tween 0.25 seconds later, so a new page needs both
 * halves plus a case in OnBack and OnShopClick. Reward videos, purchases and sign-ins start
 * through JAllCalls and return through the OnCallBack methods. Those methods read rewardType,
 * watchedIndex and lastWatchCount, which must be set before the call, and they save progress
 * through GameData.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	/// <summary>
	/// Name of the shown page: "Menu", "Settings", "Store", "LevelSelection" or "BowSelection".
	/// OnBack and OnShopClick switch on these exact strings, so a page with any other name gets no
	/// back or shop handling.
	/// </summary>
	string currentPage="";
	/// <summary>
	/// Set in Awake so other scripts can reach the scene's menu; the last Menu to wake is the one
	/// kept.
	/// </summary>
	public static Menu instance;
	public AudioSource audioSource;
	public Camera bowCam;
	

	/// <summary>
	/// Static, so the amount survives scene reloads within one run. OnCallBackVideo pays it out and
	/// doubles it on each "DoubleCoins" reward, and a plain "Coins" reward resets it to 1000.
	/// </summary>
	public static int currentDoubleCoins=1000;
	public Text coinsText;

	public GameObject title;
	public GameObject play_title;
	public GameObject moregames_title;
	public GameObject settings_title;
	public GameObject store_title;
	public GameObject rate_title;
	public GameObject freecoins_title;
	public GameObject subscribe_title;
	public GameObject currenyBtn;


	public GameObject panel_settings;
	public GameObject backBtn;
	public Image 	  signRenderer;
	public Sprite     signIn_G;
	public Sprite     signOut_G;
	
	public GameObject panelT_Store;
	public GameObject panelJumbo;
	public GameObject panelMega;
	public GameObject panelMini;
	public GameObject panelstarter;
	public GameObject removeads;
	

	/// <summary>
	/// Page that was shown when the store opened; OnBack reads it to return there.
	/// </summary>
	string lastPage="";
	/// <summary>
	/// Time.time at the moment OnFbLike sent the player out of the app.
	/// </summary>
	float appilcationOutTime=0;
	

	public GameObject panelT_LS;
	public GameObject set1;
	public GameObject set2;

	public GameObject panelT_BS;
	public GameObject nextBtn_BS;
	public GameObject preBtn_BS;
	public GameObject bowObjs;
	public GameObject play_BS;
	public GameObject buy_BS;
	public GameObject unlockallbow_BS;
	public GameObject freeUnlock_BS;
	public GameObject[] bow_Sprite;
	public Image  	  bow_Image;
	public Text   	  length_Bow;					
	public Text   	  range_Bow;		  
	public Text 	  watchTxt_Bow;
	public Text    	  priceTxt_Bow;
	/// <summary>
	/// Bow stats and prices are indexed by bow number. OnNextBow and OnPreBow keep that number
	/// within 1 to 5, so index 0 is never shown.
	/// </summary>
	int[] _range=new int[]{0,100,150,180,220,250 };
	float[] _length=new float[]{0f,1.2f,1.5f,2f,2.5f,2.8f };
	int[] pricesBow={0,0,15000,35000,95000,250000};
	/// <summary>
	/// Videos needed to unlock each bow, by bow number. For example, bow 3 needs 6, minus any
	/// already saved under the "Bow3" key.
	/// </summary>
	int[] watchCount_Bow={0,0,5,6,7,8,9,10};
	/// <summary>
	/// Starts at 1 and stays within 1 to 5. It indexes the stat arrays and bow_Sprite.
	/// </summary>
	int currentBow=1;
	/// <summary>
	/// Videos still needed for the unlock in progress, captured when the run starts;
	/// OnCallBackVideo compares watchedIndex against it.
	/// </summary>
	int lastWatchCount=0;
	

	public GameObject exitPage;

	public GameObject LoadingObj;
	public Image 	loadingFilled_Image;
	/// <summary>
	/// Time.time of the last accepted click; IsClickable ignores presses less than 0.35 seconds
	/// after it.
	/// </summary>
	float clickTime;

	/// <summary>
	/// Tells OnCallBackVideo what to grant when the next video ends: "Level", "Bow", "Coins",
	/// "Coins3000" or "DoubleCoins". It is cleared to "" once a reward completes.
	/// </summary>
	string rewardType="";
	/// <summary>
	/// Videos counted so far in the current unlock run; reset to 0 when a run starts and when it
	/// completes.
	/// </summary>
	int watchedIndex=0;
	int currentLevelClicked;
	/// <summary>
	/// Videos needed per level, indexed by level number. Levels 0 and 1 need none, level 5 needs 3
	/// and level 30 needs 10; there are 36 entries, so valid levels are 0 to 35.
	/// </summary>
	int[] watchCount_Levels=new int[]{0,0,2,2,2,3,3,3,3,4,4,4,5,5,5,6,6,6,6,7,7,7,8,8,8,9,9,9,9,9,10,10,10,10,10,10};
	

	
	/// <summary>
	/// Static count of menu entries in this run; ShowAdvanceAd reads it to pick the ad type.
	/// </summary>
	public static int countSBig=0;

	public Sprite 	signOutG;
	public Sprite 	signInG;
	public Image  	signGImage;

	public Sprite 	signOutFb;
	public Sprite 	signInFb;
	public Image  	signFImage;
	/// <summary>
	/// Raising the bow camera's depth to 2 makes it draw after cameras of lower depth. OnPopUpShow
	/// drops it to -2 so it draws first, which lets popups drawn by other cameras sit above the
	/// bow.
	/// </summary>
	public void ResetBowCam()
	{
		bowCam.depth=2;
	}

	public void OnPopUpShow()
	{
		bowCam.depth=-2;
	}

	public GameObject freecredit_LS;
	public GameObject youtubeSubs_LS;

	/// <summary>
	/// Any stored value other than "Off", including none at all, leaves the music on.
	/// </summary>
	public void CheckBgMusic()
	{
		if(PlayerPrefs.GetString("Music")=="Off")
		{
			audioSource.enabled=false;
		}else{
			audioSource.enabled=true;
		}
	}
	
	/// <summary>
	/// Picking the level set here from the saved level makes the matching set active before any
	/// Start method in the scene runs.
	/// </summary>
	void Awake()
	{
		SetAvailablityList();
		CheckBgMusic();
		instance=this;
		#region//Move from start for pre unlock control
		currentLevelClicked=GameData.GetLevel();
		CheckLevelDetail();
		#endregion
	}	

	public void UpdateCurrency()
	{
		coinsText.text=""+GameData.GetCoins();
	}


	void Start()
	{

		ShowAdvanceAd();

		// Returning with "Com" skips the main menu and opens level selection directly, then calls
		// ShowGPlus after 1.5 seconds. The flag is cleared below, so the next entry shows the
		// menu.
		if(GameData.GetComeFrom()=="Com"){
			Invoke("ShowGPlus",1.5f);
			TweenLevelSelection();
		}else{
			TweenMenu();
		}
		
		// Fills the bow panel for currentBow, which is bow 1 at this point, so it is correct when
		// the panel first appears.
		CheckBowDetail();
		GameData.SetComeFrom("");
		HideBanner();

		UpdateCurrency();
		
	}
	/// <summary>
	/// Title and buttons scale up on staggered timings. The currency button and the back button
	/// shrink because the main menu uses neither.
	/// </summary>
	private void TweenMenu()
	{	
		currentPage="Menu";
		//Title
		iTween.ScaleTo(title,iTween.Hash("x",1, "y",1,"time", 0.45, "delay",0.25, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(currenyBtn,iTween.Hash("x",0, "y",0,"time", 0.45, "delay",0.25, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(play_title,iTween.Hash("x",1, "y",1,"time", 0.45, "delay",1.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(moregames_title,iTween.Hash("x",1, "y",1,"time", 0.20, "delay",1.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(settings_title,iTween.Hash("x",1, "y",1,"time", 0.35, "delay",1.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(store_title,iTween.Hash("x",1, "y",1,"time", 0.30, "delay",1.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(rate_title,iTween.Hash("x",1, "y",1,"time", 0.40, "delay",1.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(freecoins_title,iTween.Hash("x",1, "y",1,"time", 0.40, "delay",1.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(subscribe_title,iTween.Hash("x",1, "y",1,"time", 0.40, "delay",1.00, "easeType",iTween.EaseType.easeInSine));

		ScaleOut(backBtn);
	}

	
	/// <summary>
	/// Reverses TweenMenu and scales the currency button back in, so it shows on every page except
	/// the main menu.
	/// </summary>
	private void DeTweenMenu()
	{
		iTween.ScaleTo(currenyBtn,iTween.Hash("x",1, "y",1,"time", 0.45, "delay",0.25, "easeType",iTween.EaseType.easeInSine));
		//Title
		iTween.ScaleTo(title,iTween.Hash("x",0, "y",0,"time", 0.45, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(play_title,iTween.Hash("x",0, "y",0,"time", 0.10, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(moregames_title,iTween.Hash("x",0, "y",0,"time", 0.20, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(settings_title,iTween.Hash("x",0, "y",0,"time", 0.35, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(store_title,iTween.Hash("x",0, "y",0,"time", 0.30, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(rate_title,iTween.Hash("x",0, "y",0,"time", 0.40, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(freecoins_title,iTween.Hash("x",0, "y",0,"time", 0.40, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(subscribe_title,iTween.Hash("x",0, "y",0,"time", 0.40, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
	}

	/// <summary>
	///  event of menu buttons
	/// </summary>

	public void CallBackInvite()
	{
	}

	public void OnPlay()
	{
		
		// Drops presses that arrive within 0.35 seconds of the last one, so a double tap cannot
		// start two page transitions.
		if(!IsClickable())
			return;
		DeTweenMenu();
		// The 0.25-second delay is shorter than the menu's 0.45-second shrink, so the next page
		// starts growing while the menu is still leaving.
		Invoke("TweenLevelSelection",0.25f);

	}

	public void OnSettings()
	{
		if(!IsClickable())
			return;
		DeTweenMenu();
		Invoke("TweenSettings",0.25f);
	}

	public void OnStore()
	{
		if(!IsClickable())
			return;
		// Records the page the store was opened from; OnBack uses it to return there.
		lastPage=currentPage;
		DeTweenMenu();
		Invoke("TweenStore",0.25f);

	

	}



	//Settings
	void TweenSettings()
	{
		currentPage="Settings";
		//Title
		iTween.ScaleTo(panel_settings,iTween.Hash("x",1, "y",1,"time", 0.35, "delay",0, "easeType",iTween.EaseType.easeInSine));
		//Buttons
		ScaleIn(backBtn);


	}

	
	private void DeTweenSettings()
	{
		
		iTween.ScaleTo(panel_settings,iTween.Hash("x",0, "y",0,"time", 0.35, "delay",0, "easeType",iTween.EaseType.easeInSine));

	}

	/// <summary>
	/// Shows the sign-out sprite while connected to Google and the sign-in sprite otherwise. Does
	/// nothing when there is no JAllCalls instance.
	/// </summary>
	void SetSignRenderer(){
		
		if(JAllCalls.instance){
			if(JAllCalls.instance.IsConnectedWithGoogle())
			{
				signRenderer.sprite=signOut_G;
			}else{
				signRenderer.sprite=signIn_G;
			}
		}
	}

	/// <summary>
	/// Only starts the sign-in or sign-out; it does not change any sprite. Sprites change in
	/// OnCallBackSignWithGoogle.
	/// </summary>
	public void OnSigninAtSettings()
	{
		if(JAllCalls.instance){
			if(JAllCalls.instance.IsConnectedWithGoogle())
			{
				JAllCalls.instance.SignOutGoogle();
			}else{
				JAllCalls.instance.SignInGoogle();
			}
		}
	}
	//Store
	void TweenStore()
	{	
		// Asks for the ad keyed "storepage" at the given offsets, unless ShowAd finds a
		// reward-video flag set.
		StartCoroutine (ShowAd("storepage",1.45f,1.65f));
		currentPage="Store";
		//Title
		iTween.ScaleTo(panelT_Store,iTween.Hash("x",1, "y",1,"time", 0.25, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(panelJumbo,iTween.Hash("x",1, "y",1,"time", 0.35, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(panelMega,iTween.Hash("x",1, "y",1,"time", 0.45, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(panelMini,iTween.Hash("x",1, "y",1,"time", 0.55, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(panelstarter,iTween.Hash("x",1, "y",1,"time", 0.65, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(removeads,iTween.Hash("x",1, "y",1,"time", 0.75, "delay",0, "easeType",iTween.EaseType.easeInSine));
		//Buttons
		ScaleIn(backBtn);
	}

	
	private void DeTweenStore()
	{
		iTween.ScaleTo(panelT_Store,iTween.Hash("x",0, "y",0,"time", 0.30, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(panelJumbo,iTween.Hash("x",0, "y",0,"time", 0.25, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(panelMega,iTween.Hash("x",0, "y",0,"time", 0.20, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(panelMini,iTween.Hash("x",0, "y",0,"time", 0.15, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(panelstarter,iTween.Hash("x",0, "y",0,"time", 0.10, "delay",0, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(removeads,iTween.Hash("x",0, "y",0,"time", 0.05, "delay",0, "easeType",iTween.EaseType.easeInSine));
		//Buttons
		ScaleOut(backBtn);
	}

	/// <summary>
	/// The 0.25-second delay runs through ShowRewardVideo; the coins are granted by the "Coins"
	/// branch of OnCallBackVideo.
	/// </summary>
	public void OnWatchToGetCoins()
	{
		rewardType="Coins";
		Invoke("ShowRewardVideo",0.25f);
	}
	public void OnWatchForDouble()
	{
		rewardType="DoubleCoins";
		Invoke("ShowRewardVideo",0.25f);
	}

	/// <summary>
	/// Asks JAllCalls to play a reward video. In the editor it calls OnCallBackVideo at once so
	/// rewards can be tested without an ad. Outside the editor, nothing here grants the reward;
	/// OnCallBackVideo must be called once the video ends.
	/// </summary>
	void ShowRewardVideo(){
		if(JAllCalls.instance){
			JAllCalls.instance.GiveRewards();
		}
		if(Application.isEditor)
		{
			OnCallBackVideo();
		}
		
	}

	public void OnFbLike()
	{
		rewardType="Coins2000FB";
		appilcationOutTime=Time.time;
		Application.OpenURL("https://www.facebook.com/example-page/");
	}

	/// <summary>
	/// rewardType is set only when JUnityAds exists, so the callback reaches the "Coins3000"
	/// branch.
	/// </summary>
	public void OnWatchToGet3000()
	{
		if(JUnityAds.instance)
		{
			rewardType="Coins3000";
			JUnityAds.instance.GiveRewards();
		}
	}


	//Level Selection
	void TweenLevelSelection()
	{
		StartCoroutine (ShowAd("levelsel",2.00f,2.20f));
		currentPage="LevelSelection";
		// Slides the panel to x 0 from x -2500, where DeTweenLevelSelection parks it.
		// AdjustContentAnchor runs on completion and is empty.
		iTween.MoveTo(panelT_LS,iTween.Hash("x",0, "y",0,"time", 0.35, "delay",0, "easeType",iTween.EaseType.easeInSine, "onComplete", "AdjustContentAnchor" , "oncompletetarget" ,this.gameObject));
		ScaleIn(backBtn);
		// Picks the level set again from currentLevelClicked each time the page opens.
		CheckLevelDetail();
	}
	
	
	private void DeTweenLevelSelection()
	{
		iTween.MoveTo(panelT_LS,iTween.Hash("x",-2500, "y",0,"time", 0.35, "delay",0, "easeType",iTween.EaseType.easeInSine));
		ScaleOut(backBtn);
	}

	/// <summary>
	/// Any number other than 2 shows set1.
	/// </summary>
	public void OnSet(int setNo)
	{
		set1.SetActive(false);
		set2.SetActive(false);
		if(setNo==2){
			set2.SetActive(true);
		}else{
			set1.SetActive(true);
		}
	}

	/// <summary>
	/// Levels 11 and above are in set2. For example, level 10 shows set1 and level 11 shows set2.
	/// </summary>
	void CheckLevelDetail()
	{
		set1.SetActive(false);
		set2.SetActive(false);
		if(currentLevelClicked>=11){
			set2.SetActive(true);
		}
		else{
			set1.SetActive(true);
		}
	}

	void AdjustContentAnchor(){
		
	}
	
	/// <summary>
	/// For an unlocked level, saves it and moves on to bow selection. For a locked one, starts a
	/// video run sized to the level's remaining videos; for example, level 5 with one video already
	/// saved needs 3 - 1 = 2.
	/// </summary>
	public void OnLevelClick(int no)
	{
		if(!IsClickable())
			return;


		Debug.Log("Level no is "+no);
		
		if(GameData.IsLevelUnlock(no))
		{
			GameData.SetLevel(no);
			DeTweenLevelSelection();
			Invoke("TweenBowSelection",0.25f);
		}else{
			Debug.Log("Is Lock");
			currentLevelClicked=no;
			lastWatchCount=GetWatchCountLevels(no);
			watchedIndex=0;
			WatchToUnlock();
		}

	}
	//Bow Selection
	void TweenBowSelection()
	{
		StartCoroutine (ShowAd("upgradepage",2.00f,2.15f));
		currentPage="BowSelection";
		iTween.ScaleTo(bowObjs,iTween.Hash("x",1, "y",1,"z",1,"time", 0.35, "delay",0.60, "easeType",iTween.EaseType.easeInSine, "onComplete", "AdjustContentAnchor" , "oncompletetarget" ,this.gameObject));
		
		
		iTween.ScaleTo(panelT_BS,iTween.Hash("x",1, "y",1,"time", 0.35, "delay",0.45, "easeType",iTween.EaseType.easeInSine, "onComplete", "AdjustContentAnchor" , "oncompletetarget" ,this.gameObject));
		
		iTween.ScaleTo(nextBtn_BS,iTween.Hash("x",1, "y",1,"time", 0.35, "delay",0.55, "easeType",iTween.EaseType.easeInSine, "onComplete", "AdjustContentAnchor" , "oncompletetarget" ,this.gameObject));
		iTween.ScaleTo(preBtn_BS,iTween.Hash("x",1, "y",1,"time", 0.35, "delay",0.60, "easeType",iTween.EaseType.easeInSine, "onComplete", "AdjustContentAnchor" , "oncompletetarget" ,this.gameObject));
		
		ScaleIn(backBtn);
	}
	
	
	private void DeTweenBowSelection()
	{
		iTween.ScaleTo(bowObjs,iTween.Hash("x",0, "y",0,"z",0,"time", 0.35, "delay",0.20, "easeType",iTween.EaseType.easeInSine, "onComplete", "AdjustContentAnchor" , "oncompletetarget" ,this.gameObject));
		
		iTween.ScaleTo(panelT_BS,iTween.Hash("x",0, "y",0,"time", 0.35, "delay",0.45, "easeType",iTween.EaseType.easeInSine));
		
		iTween.ScaleTo(nextBtn_BS,iTween.Hash("x",0, "y",0,"time", 0.35, "delay",0.35, "easeType",iTween.EaseType.easeInSine));
		iTween.ScaleTo(preBtn_BS,iTween.Hash("x",0, "y",0,"time", 0.35, "delay",0.25, "easeType",iTween.EaseType.easeInSine));
		ScaleOut(backBtn);
	}
	
	public void OnNextBow()
	{
		if(!IsClickable())
			return;

		// Stops at bow 5, the last index used in the stat arrays.
		if(currentBow<5){
			currentBow++;
			CheckBowDetail();
		}
	}
	
	public void OnPreBow()
	{
		if(!IsClickable())
			return;

		// Stops at bow 1, so index 0 of the arrays is never reached.
		if(currentBow>1){
			currentBow--;
			CheckBowDetail();
		}
		
	}
	
	/// <summary>
	/// Saves the chosen bow before the load coroutine starts, so the game scene can read it.
	/// </summary>
	public void OnPlayAtBS()
	{
		GameData.SetPlayerBow(currentBow);
		DeTweenBowSelection();
		StartCoroutine(LoadGame());
	}
	
	public void OnSignInGAtBS()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.SignInGoogle();
		}
	}
	
	public void OnSignInFAtBS()
	{
		if(JFacebook.instance){
			JFacebook.instance.SignIn();
		}
	}

	/// <summary>
	/// Remaining videos for a bow: the table count minus the count saved under "Bow" plus the
	/// number. For example, bow 4 with 3 saved shows 7 - 3 = 4.
	/// </summary>
	int GetCurrentWatchCountBow(int bowNo){
		return watchCount_Bow[bowNo]-GameData.GetIsAlreadyWatch("Bow"+bowNo);
	
	}
	/// <summary>
	/// Refreshes the bow page for currentBow. Length and range get an "M" suffix, and the price is
	/// formatted with "n0" group separators, so 15000 shows as "15,000" under an English culture.
	/// </summary>
	void CheckBowDetail(){
			
		length_Bow.text= (_length[currentBow])+"M";
		range_Bow.text=(_range[currentBow])+"M";
		watchTxt_Bow.text=(GetCurrentWatchCountBow(currentBow))+"x";
		priceTxt_Bow.text=(pricesBow[currentBow]).ToString("n0")+"";
		
		// Hides every bow sprite, then shows only the current one; bow_Sprite needs at least 6
		// entries for bows up to 5.
		for(int i=0;i<bow_Sprite.Length;i++)
		{
			bow_Sprite[i].SetActive(false);
		}
		
		bow_Sprite[currentBow].SetActive(true);
		
		play_BS.SetActive(false);
		buy_BS.SetActive(false);
		// The unlock-all button always shows. A locked bow shows the free-unlock and buy buttons,
		// and an unlocked bow shows only play.
		unlockallbow_BS.SetActive(true);
		freeUnlock_BS.SetActive(false);
		if(!GameData.IsBowUnLock(currentBow))
		{
			freeUnlock_BS.SetActive(true);
			buy_BS.SetActive(true);
		}else{
			play_BS.SetActive(true);
		}
		
	}

	/// <summary>
	/// Captures the remaining count as lastWatchCount. The please-wait popup covers the 1.25-second
	/// delay before the first video.
	/// </summary>
	public void OnFreeUnlockBow(){
		rewardType="Bow";
		lastWatchCount=GetCurrentWatchCountBow(currentBow);
		watchedIndex=0;
		PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.retry,PopUpManager.TypeOfMessage.pleaseWait);
		Invoke("ShowRewardVideo",1.25f);
	}

	/// <summary>
	/// Needs coins at least equal to the price. For example, 20000 coins buying bow 2 at 15000
	/// leaves 5000; with too few coins, only the insufficient-coins popup appears and nothing
	/// changes.
	/// </summary>
	public void OnBuyBow(){
		if(GameData.GetCoins()>=pricesBow[currentBow])
		{
			GameData.SetCoins(GameData.GetCoins()-pricesBow[currentBow]);
			GameData.UnLockBow(currentBow);
			CheckBowDetail();
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo,PopUpManager.TypeOfMessage.playerIsUnlock_Succ); 
		}else{
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo,PopUpManager.TypeOfMessage.insufficentCoins);
		}
		UpdateCurrency();
	}
	
	// Extras
	public void ShowExitPage()
	{
		// An iTween component on the exit page means an animation is still running, so the request
		// is ignored.
		if(exitPage.GetComponent<iTween>())
		{
			return;
		}
		if(JAllCalls.instance){
			JAllCalls.instance.ShowExitPage();
		}
		exitPage.SetActive(true);
	}
	
	public void HideExitPage()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.HideAll();
		}
		exitPage.SetActive(false);
	}
	
	public void YesExitGame()
	{
		Application.Quit();
	}
	
	
	/// <summary>
	/// Shows a banner and waits 1 s, then shows the loading object and a direct ad and waits 1 s.
	/// The fill bar then grows in 101 steps of 0.01 every 0.03 s (about 3 s) from its current
	/// amount, the banner hides, and after 2 s more the "InGame" scene loads, about 7 s in all.
	/// </summary>
	IEnumerator LoadGame()
	{
		ShowBanner();
		
		yield return new WaitForSeconds(1f);
		LoadingObj.SetActive(true);
		if(JAllCalls.instance){
			JAllCalls.instance.ShowDirectAds();
		}
		yield return new WaitForSeconds(1f);
		for(int i=0;i<=100;i++)
		{
			loadingFilled_Image.fillAmount=loadingFilled_Image.fillAmount+(1.00f/100);

			yield return new WaitForSeconds(0.03f);
		}
		HideBanner();
		
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("InGame");
	}

	public void OnBack()
	{
		if(!IsClickable())
			return;

		// Settings and LevelSelection go back to the menu, and BowSelection goes back to level
		// selection. Store returns to whatever page lastPage holds.
		switch(currentPage)		
		{case "Settings":
					DeTweenSettings();
					Invoke("TweenMenu",0.25f);
					break;
			case "Store":
					// "Store" shares the menu branch. Any other lastPage value leaves the store on
					// screen.
					switch(lastPage){
					case "Store":
					case "Menu":
						DeTweenStore();
						Invoke("TweenMenu",0.25f);
						break;
					case "BowSelection":
						DeTweenStore();
						Invoke("TweenBowSelection",0.25f);
						break;
					case "LevelSelection":
						DeTweenStore();
						Invoke("TweenLevelSelection",0.25f);
						break;

					}
					break;
			case "LevelSelection":
					DeTweenLevelSelection();
					Invoke("TweenMenu",0.25f);
					break;
			case "BowSelection":
					DeTweenBowSelection();
					Invoke("TweenLevelSelection",0.25f);
					break;
					
		}
	}

	public void OnShop()
	{	
		OnShopClick();
	}

	/// <summary>
	/// Opens the store from the menu, bow selection or level selection, saving the current page for
	/// OnBack. Does nothing when the store is already shown.
	/// </summary>
	public void OnShopClick()
	{
		if(currentPage=="Store")
			return;

		lastPage=currentPage;
		switch(currentPage)		
		{		
		case "Menu":
			DeTweenMenu();
			Invoke("TweenStore",0.25f);
			break;				
		case "BowSelection":
			DeTweenBowSelection();
			Invoke("TweenStore",0.25f);
			break;
		case "LevelSelection":
			DeTweenLevelSelection();
			Invoke("TweenStore",0.25f);
			break;
		}
	}

	public void OnYesToShop()
	{
			OnShopClick();
	}

	/// <summary>
	/// currentLevelClicked, lastWatchCount and watchedIndex must already be set, as OnLevelClick
	/// does, before the video run starts.
	/// </summary>
	public void WatchToUnlock()
	{
		rewardType="Level";
		PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.retry,PopUpManager.TypeOfMessage.pleaseWait);
		Invoke("ShowRewardVideo",1.25f);

	}

	/// <summary>
	/// The coins are granted later by the "Coins" branch of OnCallBackVideo.
	/// </summary>
	public void WatchToGetCoins()
	{
		if(JUnityAds.instance)
		{
			JUnityAds.instance.GiveRewards();

			rewardType="Coins";
		}
	}




	/// <summary>
	/// Grows the object to full size over 0.35 s after a 0.25 s delay. ScaleOut shrinks it to zero
	/// over 0.25 s with no delay.
	/// </summary>
	public void ScaleIn(GameObject obj)
	{
		iTween.ScaleTo(obj,iTween.Hash("x",1, "y",1,"time", 0.35, "delay",0.25, "easeType",iTween.EaseType.easeInSine));
	}
	
	public void ScaleOut(GameObject obj)
	{
		iTween.ScaleTo(obj,iTween.Hash("x",0, "y",0,"time", 0.25f, "delay",0.00, "easeType",iTween.EaseType.easeInSine));
	}


	/// <summary>
	/// Accepts a click only if 0.35 s have passed since the last accepted one. Because clickTime
	/// starts at 0, clicks in the first 0.35 s of play are dropped. Each accepted click spawns the
	/// "Button" prefab from Resources at the main camera's position and destroys it 2 s later.
	/// </summary>
	bool IsClickable()
	{
		if(Time.time>=clickTime+0.35f){
			clickTime=Time.time;
			GameObject clickInstance= Instantiate(Resources.Load("Button")) as GameObject;
			clickInstance.transform.position=Camera.main.gameObject.transform.position;
			Destroy(clickInstance,2);
			return true;
		}else{
			return false;
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape toggles the exit page: it hides the page when shown and shows it otherwise.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(exitPage.activeInHierarchy)
			{
				HideExitPage();
			}else{
				ShowExitPage();
			}
		}
	}

	public void OnLeaderBoard()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.ShowLeaderboard();
		}
	}

	public void OnAchievements()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.ShowAchivements();
		}
	}


	public void OnShare()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.Share();
		}
	}

	public void OnMoreGames()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.ShowMoreGames();
		}
	}

	public void OnRate()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.OnRate();
		}
	}

	public void OnClaimDailyReward()
	{
		UpdateCurrency();
	}

	/// <summary>
	/// lv must be within 0 to 35, the range of watchCount_Levels.
	/// </summary>
	public int GetWatchCountLevels(int lv){
		return watchCount_Levels[lv]-GameData.GetIsAlreadyWatch("Level"+lv);
	}
		
	/// <summary>
	/// The Level and Bow branches count one video per callback and request another until
	/// watchedIndex reaches lastWatchCount - 1. For example, with lastWatchCount 3, callbacks at
	/// index 0 and 1 save progress and replay, and the third unlocks. Saved progress lowers the
	/// remaining count the next time a run starts.
	/// </summary>
	public void OnCallBackVideo(){
		switch(rewardType){
		case "Level":
			if(watchedIndex>=lastWatchCount-1){
				GameData.UnlockLevel(currentLevelClicked);
				PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo,PopUpManager.TypeOfMessage.levelisUnlock_Succ);
				watchedIndex=0;
				rewardType="";
			}else{
				GameData.SetIsAlreadyWatch("Level"+currentLevelClicked,GameData.GetIsAlreadyWatch("Level"+currentLevelClicked)+1);
				watchedIndex++;
				Invoke("ShowRewardVideo",1.25f);
	
			}
			// Every level button rechecks its lock state after each callback, so progress shows at
			// once.
			LevelButton[] levelbtn=FindObjectsOfType<LevelButton>();
			foreach(LevelButton lvlbtn in levelbtn){
				lvlbtn.CheckLock();
			}
			break;
		case "Bow":
			if(watchedIndex>= lastWatchCount-1){
				GameData.UnLockBow(currentBow);
				CheckBowDetail();
				PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo,PopUpManager.TypeOfMessage.playerIsUnlock_Succ);
				watchedIndex=0;
				rewardType="";
			}else{
				GameData.SetIsAlreadyWatch("Bow"+currentBow,GameData.GetIsAlreadyWatch("Bow"+currentBow)+1);	
				
				watchedIndex++;
				Invoke("ShowRewardVideo",1.25f);
			}
			// Refreshes the bow page after each callback so the remaining-video count updates.
			CheckBowDetail();
			break;
		
		case "Coins":
			GameData.SetCoins(GameData.GetCoins()+500);
			currentDoubleCoins=1000;//Reset the double coins amount
			UpdateCurrency();
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo,PopUpManager.TypeOfMessage.GetCoins_Succ);
			rewardType="";
			break;
		case "Coins3000":
			GameData.SetCoins(GameData.GetCoins()+3000);
			UpdateCurrency();
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo,PopUpManager.TypeOfMessage.GetCoins_Succ);
			rewardType="";
			break;
		case "DoubleCoins":
			// Pays currentDoubleCoins, then doubles it: successive rewards pay 1000, 2000, then
			// 4000, until a "Coins" reward resets it.
			GameData.SetCoins(GameData.GetCoins()+currentDoubleCoins);
			currentDoubleCoins+=currentDoubleCoins;
			UpdateCurrency();
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo,PopUpManager.TypeOfMessage.GetCoins_Succ);
			rewardType="";
			break;

		}
	}
	/// <summary>
	/// In the editor, the purchase callback runs at once. Outside the editor,
	/// OnCallBackPurchasedItem must be called after the store reports the purchase.
	/// </summary>
	public void PurchaseItem(int itemNo){
		if(JAllCalls.instance){
			JAllCalls.instance.PurchaseItem(itemNo);

		}
		if(Application.isEditor)
		{
			OnCallBackPurchasedItem(itemNo);
		}
	}

	/// <summary>
	/// Item 1 shows only the no-ads message, 2 unlocks levels 0 to 50, 3 unlocks bows 0 to 9, and
	/// items 4 to 8 add coin packs from 350000 down to 15000. Unknown numbers change nothing.
	/// </summary>
	public void OnCallBackPurchasedItem(int _itemNO){
		switch(_itemNO){
			case 1:
				PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.noAdsPurchased);
					break;
			case 2:
				for(int i=0;i<=50;i++){
					GameData.UnlockLevel(i);
				}
				LevelButton[] levelbtn=FindObjectsOfType<LevelButton>();
				foreach(LevelButton lvlbtn in levelbtn){
					lvlbtn.CheckLock();
				}
				PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.unlockAllLevelPurchased);
					break;
		case 3:
				for(int i=0;i<10;i++){
					GameData.UnLockBow(i);
				}
				CheckBowDetail();
				PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.unlockAllPlayerPurchased);
					break;

		case 4:
			GameData.SetCoins(GameData.GetCoins()+350000);
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.purchasedCoins);
			break;
		case 5:
			GameData.SetCoins(GameData.GetCoins()+200000);
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.purchasedCoins);
			break;
		case 6:
			GameData.SetCoins(GameData.GetCoins()+100000);
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.purchasedCoins);
			break;
		case 7:
			GameData.SetCoins(GameData.GetCoins()+45000);
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.purchasedCoins);
			break;
		case 8:
			GameData.SetCoins(GameData.GetCoins()+15000);
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.purchasedCoins);
			break;
		}
		// The currency text refreshes 0.5 s later for every item number.
		Invoke("UpdateCurrency",0.5f);
	}
	
	void ShowUnityReward()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.GiveRewards();
		}
	}
	
	
	/// <summary>
	/// countSBig 0 shows the big ad, and 1 and 2 show the positioned "menu" ad. From 3 on, the big
	/// ad shows on every entry, because the counter only grows.
	/// </summary>
	void ShowAdvanceAd()
	{
		
		if(countSBig==0 || countSBig>=3)
		{
			ShowCBigAd();
		}else{
			StartCoroutine (ShowAd("menu",0.45f,0.45f));
		}
		
		countSBig++;
	}

	void ShowCBigAd()
	{
		if(ZalviLinHandler.instance)
		{
			ZalviLinHandler.instance.ShowCBigAds();
		}
	}


	/// <summary>
	/// A zero-second wait still defers the body by at least one frame. If the reward-video flag is
	/// set, it is cleared and a direct ad shows instead of the ad keyed by at with the xval and
	/// yval offsets.
	/// </summary>
	IEnumerator ShowAd(string at,float xval,float yval)
	{
		yield return new WaitForSeconds(0f);
		if(JAllCalls.instance && JAllCalls.isRewardVideoWatch)
		{
			JAllCalls.isRewardVideoWatch=false;
			JAllCalls.instance.ShowDirectAds();
		}
		else if(JAllCalls.instance){
			JAllCalls.instance.ShowAdAt(at,xval,yval);
		}
	}

	void ShowGPlus()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.ShowGPlus();
		}
	}

	void HideGPlus()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.HideGPlus();
		}
	}

	void ShowBanner()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.ShowBanner();
		}
	}

	void HideBanner()
	{
		if(JAllCalls.instance){
			JAllCalls.instance.HideBanner();
		}

	}

	public void OnSignInWithF(){
		if(JAllCalls.instance){
			JAllCalls.instance.SignInFacebook();
		}
	}

	public void OnSignInWithG(){
		if(JAllCalls.instance){
			JAllCalls.instance.SignInGoogle();
		}
	}
	/// <summary>
	/// The 250-coin credit is given only once, guarded by the flag JAllCalls stores. The Google
	/// sprite then follows the connection state, and the settings sign sprite is refreshed as well.
	/// </summary>
	public void OnCallBackSignWithGoogle(){
		if(JAllCalls.instance){
			if(JAllCalls.instance.IsConnectedWithGoogle()){
				if(!JAllCalls.IsSignInGoogleCreditGet()){
					JAllCalls.SetIsSignInGoogleCreditGet("true");
					PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.googleloginsucc); 
					GameData.SetCoins(GameData.GetCoins()+250);
					UpdateCurrency();
					JNotification.instance.ToastMessage("Successfully Rewarded 250 Coins");
				}
				signGImage.sprite=signOutG;
			}else{
				signGImage.sprite=signInG;
			}
			SetSignRenderer();
		}
	}
	
	/// <summary>
	/// The sign-out sprite is set when connected. The 250-coin credit is given once, guarded by its
	/// own stored flag.
	/// </summary>
	public void OnCallBackSignWithFacebook(){
		if(JAllCalls.instance){
			if(JAllCalls.instance.IsConnectedWithFacebook()){
				signFImage.sprite=signOutFb;
			}
			
			if(!JAllCalls.IsSignInFacebookCreditGet()){
				JAllCalls.SetIsSignInFacebookCreditGet("true");
				PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.facebookloginSucc);  
				GameData.SetCoins(GameData.GetCoins()+250);
				UpdateCurrency();
				if(JNotification.instance){
					JNotification.instance.ToastMessage("Successfully Rewarded 250 Coins");
				}
				
			}
		}else{
			signFImage.sprite=signInFb;
		}
	}

	public void FreeCredit(){
		if(JAllCalls.instance){
			JAllCalls.instance.ShowFreeCredit();
		}

	}

	public void YouTubeScribeClick(){
		if(JAllCalls.instance){
			JAllCalls.instance.OnYoutubeSubscribeClick();
		}

	}

	/// <summary>
	/// Shows the subscribe button until JAllCalls reports a subscription, then shows the
	/// free-credit button in its place. Awake calls this before instance is set.
	/// </summary>
	public void SetAvailablityList(){
		if(JAllCalls.IsSubscribeChannel()){
			youtubeSubs_LS.SetActive(false);
			freecredit_LS.SetActive(true);
		}else{
			youtubeSubs_LS.SetActive(true);
			freecredit_LS.SetActive(false);
		}
	}

	public void CallBackOnYouTubeSubscripe(){
		SetAvailablityList();
		if(PopUpManager.instance){
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok,PopUpManager.TypeOfMessage.youtubsubsSucc);
			
		}
		// Refreshes the coin text 0.8 s later.
		Invoke("UpdateCurrency",0.8f);
	}
}
