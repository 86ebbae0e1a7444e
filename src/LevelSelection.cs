/*
 * Runs the theme and level selection screen: the camera is tweened between setPoints, one per
 * theme, while panels enter and leave through iTween moves and Animator "In"/"Out" triggers.
 * currentThemeIndex is the shared state: it picks the camera point, the star threshold and coin
 * price, and the theme lock buttons. It also sets the offset that turns a tile's local number into
 * a global level, local + (theme - 1) * 20. Start restores coins and theme from saved data,
 * unlocks every theme whose star threshold is met, then slides in the theme controls. Video
 * rewards and purchases are requested through JAllCalls.instance, and CallBackVideo and
 * OnCallBackPurchasedItem apply the results.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {


	public GameObject fadeObj;
	public GameObject nextBtn_TS;
	public GameObject preBtn_TS;

	public GameObject back_TS;
	public GameObject SelectBtn;	 

	public GameObject coins_TS;

	
	public GameObject backBtn_LS;
	public GameObject panel_LS;

    public Text[] coinsText;

    public GameObject panel_Store;
	public GameObject backBtn_Store;
	public GameObject earnCoin_Store;

	public GameObject[] setPoints;

	public GameObject camObj;
	public int currentThemeIndex=1;

    /// <summary>
    /// Names the screen the store's back button returns to. OnBackStore handles only "Unlock_TS";
    /// any other value leaves the store open.
    /// </summary>
    private string backTo=string.Empty;




 	public GameObject Panel_Unlock_TS;
 	public Animator anim_Unlock_TS;
    public Text noOfStarsReq_TS;
    public Text requireCoinsTxt_TS;
    public Text requireCoinsOutine_TS;

 	public GameObject panel_NotEnogh_TS;
 	public Animator anim_NotEnogh_Ts;
 	public Text noOfCoinsPlayerHave_TS;


    public Text noOfCoinsPlayerHave_border_Ts;
    /// <summary>
    /// Set just before a video request and read by CallBackVideo to choose between unlocking
    /// currentLevel and adding coins.
    /// </summary>
    private string rewardsType;
    /// <summary>
    /// Global level number, already offset by theme, to unlock when a level video pays out.
    /// </summary>
    private int currentLevel ;


    public Animator anim_Congrat_Ts;
    public Animator anim_UnlockedLevel_Level;
    public Animator anim_GetCoins_video_Level;
    public GameObject panel_NotEnoghStar_TS;
    public Animator anim_NotEnoghStar_Ts;
    public Text noOfStars_Txt_NES;
    public Text noOfStars_border_txt_NES;
    
    /// <summary>
    /// Stars needed per theme, indexed by theme number. Entries 0 and 1 are zero, so theme 1 needs
    /// none; e.g. theme 3 needs 110.
    /// </summary>
    private int[] requireStars_Ts=new int[]{0,0,55,110,165,235,398};
    /// <summary>
    /// Coin price shown by SetInformation, with the same indexing; e.g. theme 2 reads "Unlock by
    /// 6000 Coins".
    /// </summary>
    private int[] priceFor_TS=new int[]{0,0,6000,12000,17500,24000,30000};
    
    /// <summary>
    /// True while the exit dialog is shown, so Escape alternates between showing and hiding it.
    /// </summary>
    private bool isExitPage=false;
    public Animator anim_Exit_Page;
    
    public GameObject lockBtn_TS;
    public GameObject selectBtn_TS;
    public GameObject whatBtn_TS;
    
    public Text percentTxt_LO;
    public Text percentTxtBor_LO;
    public GameObject loadingPanel;
    public Image progressBar_LO;

     public Animator anim_success_item1_panel;
     public Animator anim_success_item2_panel;
     public Animator anim_success_item3_panel;
     public Animator anim_success_item4_panel;

    	void Awake(){
    		// Runs before Start, so the background exists before the first tweens begin.
    		LoadMenuBg();
    	}
    	
    	public void UpdateCurrency(){
    		for(int i = 0;i<coinsText.Length;i++){
    		coinsText[i].text=""+GameData.GetCoins();	
    		}
    	}

    	private void LoadMenuBg(){
    		// A MenuClipBg already in the scene is kept, so a second background is not spawned.
    		if(FindObjectOfType<MenuClipBg>())
    		{
    			return;
    		}
    		
            // Spawned from Resources and moved to the main camera when there is one; otherwise it
            // stays at the prefab's position.
            GameObject clip=Instantiate(Resources.Load("MenuBg")) as GameObject;
    		if(Camera.main)
    		{
    		clip.transform.position=Camera.main.transform.position;
    		}

    	}
	// Use this for initialization
	void Start () {
		
		UpdateCurrency();
		// The theme must be set before the star check, the lock buttons and the camera tween
		// below, since all of them index by it. UpdateLock_TS runs before CheckThemeLock, so newly
		// earned themes already show as unlocked.
		currentThemeIndex=GetCurrentThemeIndex();
	    
	    CheckIfItsFirstTimeThemeComp();
		
        UpdateLock_TS();

	    FadeOut();
	    TweenThemeSel();

	    CheckThemeLock();
	    TweenToCurrentTheme();
	
	}
    
    void TweenToCurrentTheme()
    {
    	// Moves the camera in local space to the current theme's set point over one second with a
    	// spring ease.
    	iTween.MoveTo(camObj.gameObject,iTween.Hash("x",setPoints[currentThemeIndex].transform.position.x,"y",setPoints[currentThemeIndex].transform.position.y,"z",setPoints[currentThemeIndex].transform.position.z,"islocal",true,"time",1,"delay",0,"easetype","spring"));
    }

  	 void CheckIfItsFirstTimeThemeComp(){
  	 	// The flag is reset to "false" before the check, so the star popup appears once each time
  	 	// the flag is set to "true".
  	 	if(GameData.GetFirstTimeThemeCom()=="true"){
       		GameData.SetFirstTimeThemeCom("false");
  	 		CheckForStarsAvailablity();
       	}
  	 }
     
    void CheckForStarsAvailablity(){
    	 int noOfStars=GameData.GetNoOfStarsPlayerHave();

    	 // E.g. 120 stars on theme 3 (needs 110) opens the congratulation panel, while on theme 4
    	 // (needs 165) it opens the not-enough-stars panel.
    	 if(noOfStars>=requireStars_Ts[currentThemeIndex]){
           Congrat_Unlock_Ts();
    	 }else{
    	 	OnNotEnoghStar_Ts();
    	 }
    }
    		

	void TweenThemeSel()
	{
       // Controls slide to local 0 in a staggered order: the arrows after 0.8 s, back and coins
       // after 1 s, select after 1.25 s.
       iTween.MoveTo(back_TS.gameObject,iTween.Hash("x",0,"islocal",true,"time",1,"delay",1,"easetype","spring"));
	   iTween.MoveTo(coins_TS.gameObject,iTween.Hash("x",0,"islocal",true,"time",1,"delay",1,"easetype","spring"));
	   iTween.MoveTo(nextBtn_TS.gameObject,iTween.Hash("x",0,"islocal",true,"time",1,"delay",0.8,"easetype","spring"));
	   
	   iTween.MoveTo(preBtn_TS.gameObject,iTween.Hash("x",0,"islocal",true,"time",1,"delay",0.8,"easetype","spring"));
	   iTween.MoveTo(preBtn_TS.gameObject,iTween.Hash("x",0,"islocal",true,"time",1,"delay",0.8,"easetype","spring"));
       iTween.MoveTo(SelectBtn.gameObject,iTween.Hash("y",0,"islocal",true,"time",1,"delay",1.25,"easetype","spring"));
	}

    void DeTweenThemeSel()
	{
	   // Off-screen positions are x ±1330, and y -368 for select. TweenThemeSel brings them back
	   // to 0.
	   iTween.MoveTo(back_TS.gameObject,iTween.Hash("x",-1330,"islocal",true,"time",1,"delay",0.25,"easetype","spring"));
	   iTween.MoveTo(coins_TS.gameObject,iTween.Hash("x",1330,"islocal",true,"time",1,"delay",0.25,"easetype","spring"));
	   iTween.MoveTo(nextBtn_TS.gameObject,iTween.Hash("x",1330,"islocal",true,"time",1,"delay",0.25,"easetype","spring"));
	   iTween.MoveTo(preBtn_TS.gameObject,iTween.Hash("x",-1330,"islocal",true,"time",1,"delay",0.25,"easetype","spring"));
       iTween.MoveTo(SelectBtn.gameObject,iTween.Hash("y",-368,"islocal",true,"time",1,"delay",0.5,"easetype","spring"));
	}

	void TweenLevelSelectin()
	{
	// The panel itself animates by trigger, while its back button is tweened separately.
	panel_LS.GetComponent<Animator>().SetTrigger("In");
	iTween.MoveTo(backBtn_LS.gameObject,iTween.Hash("x",0,"islocal",true,"time",1,"delay",1,"easetype","spring"));
	}

	void DeTweenLevelSelection()
	{
	panel_LS.GetComponent<Animator>().SetTrigger("Out");
	iTween.MoveTo(backBtn_LS.gameObject,iTween.Hash("x",-1330,"islocal",true,"time",1,"delay",0.25,"easetype","spring"));
	}

	void TweenStore(){

		panel_Store.GetComponent<Animator>().SetTrigger("In");
	    iTween.MoveTo(backBtn_Store.gameObject,iTween.Hash("x",0,"islocal",true,"time",1,"delay",1,"easetype","spring"));
	    iTween.MoveTo(earnCoin_Store.gameObject,iTween.Hash("y",0,"islocal",true,"time",1,"delay",1,"easetype","spring"));
	
	}

	void DeTweenStore()
	{
		 panel_Store.GetComponent<Animator>().SetTrigger("Out");
	    iTween.MoveTo(backBtn_Store.gameObject,iTween.Hash("x",-1330,"islocal",true,"time",1,"delay",0.25,"easetype","spring"));
	    iTween.MoveTo(earnCoin_Store.gameObject,iTween.Hash("y",-330,"islocal",true,"time",1,"delay",0.25,"easetype","spring"));
	}

     public int GetCurrentThemeIndex(){
     	Debug.Log(GameData.GetLevel());
     	// Twenty levels per theme: levels 1-20 give 1, 21-40 give 2, and 81 or above gives 5. E.g.
     	// saved level 41 gives theme 3.
     	if(GameData.GetLevel()>80)
     	{
           return 5;
     	}
     	else if(GameData.GetLevel()>60)
     	{
     		return 4;
     	}
     	else if(GameData.GetLevel()>40)
     	{
     		return 3;	
     	}
     	else if(GameData.GetLevel()>20)
     	{
     		return 2;
     	}
     	else
     	{
     		return 1;
     	}



     }

	public void FadeIn(){
	fadeObj.GetComponent<Animator>().SetTrigger("In");
	}

	public void FadeOut(){
    fadeObj.GetComponent<Animator>().SetTrigger("Out");
	}

    public void PanelIn(Animator anim){
    	anim.SetTrigger("In");
    }

    public void PanelOut(Animator anim){
    	anim.SetTrigger("Out");
    }

    /// <summary>
    /// Delayed form of PanelIn, run as a coroutine. OnBackStore uses it to reopen the unlock panel
    /// after the store slides out.
    /// </summary>
    IEnumerator PanelIn(Animator anim,float timeIn)
    {
      yield return new WaitForSeconds(timeIn);
      anim.SetTrigger("In");
    }

	public void OnPlayLevel(LevelButton levelBtn){
	  
	  OnClick();
	  // Stores the global level before the loading coroutine opens InGame; e.g. tile 5 in theme 3
	  // saves 45.
	  GameData.SetLevel(levelBtn.levelNo+(currentThemeIndex-1)*20);
	  StartCoroutine(ShowLoading());
	  
	}

	public void OnNext()
	{   
        OnClick();

		// Themes 1 to 4 step forward. From 5 the camera tweens to set point 0, then ResetToOne
		// snaps it to set point 1. Because of this and OnPre, setPoints needs entries 0 through 6.
		if(currentThemeIndex<5)
		{
          currentThemeIndex++;
		iTween.MoveTo(camObj.gameObject,iTween.Hash("x",setPoints[currentThemeIndex].transform.position.x,"y",setPoints[currentThemeIndex].transform.position.y,"z",setPoints[currentThemeIndex].transform.position.z,"islocal",true,"time",1,"delay",0,"easetype","spring"));
		}else if(currentThemeIndex==5){
			currentThemeIndex=0;
			iTween.MoveTo(camObj.gameObject,iTween.Hash("x",setPoints[currentThemeIndex].transform.position.x,"y",setPoints[currentThemeIndex].transform.position.y,"z",setPoints[currentThemeIndex].transform.position.z,"islocal",true,"time",1,"delay",0,"easetype","spring","onComplete","ResetToOne","oncompletetarget",gameObject));
		}

		// Runs at once with the interim index. After a wrap, the completion callback runs it again
		// with the final index.
		CheckThemeLock();
	}
    void ResetToOne(){
          // Called by name as iTween's onComplete on this object. The snap leaves the camera on
          // theme 1's point after the wrap tween.
          camObj.transform.position=setPoints[1].transform.position;
          currentThemeIndex=1;

          CheckThemeLock();

          
    }

    void SetToFifth(){
    	// Mirror of ResetToOne for wrapping backwards from theme 1 to theme 5.
    	camObj.transform.position=setPoints[5].transform.position;
          currentThemeIndex=5;

          CheckThemeLock();

    }

    public void OnPre(){
    	
    	OnClick();
		if(currentThemeIndex>1)
		{
          currentThemeIndex--;
        	iTween.MoveTo(camObj.gameObject,iTween.Hash("x",setPoints[currentThemeIndex].transform.position.x,"y",setPoints[currentThemeIndex].transform.position.y,"z",setPoints[currentThemeIndex].transform.position.z,"islocal",true,"time",1,"delay",0,"easetype","spring"));
		}
		else if(currentThemeIndex==1)
		{
			currentThemeIndex=6;
		   	iTween.MoveTo(camObj.gameObject,iTween.Hash("x",setPoints[currentThemeIndex].transform.position.x,"y",setPoints[currentThemeIndex].transform.position.y,"z",setPoints[currentThemeIndex].transform.position.z,"islocal",true,"time",1,"delay",0,"easetype","spring","onComplete","SetToFifth","oncompletetarget",gameObject));
		}

		CheckThemeLock();
    }
	
	public void OnThemeSelect()
	{
	OnClick();
	DeTweenThemeSel();
	// Called by name after 0.8 s, so the level panel enters once the theme controls have left.
	Invoke("TweenLevelSelectin",0.8f);

    // Every tile rechecks its lock, because CheckLock offsets by the currentThemeIndex just
    // chosen.
    LevelButton[] tempLBs=FindObjectsOfType<LevelButton>();

    foreach(LevelButton lb in tempLBs)
    {
    	lb. CheckLock();
    }
    GameData.SetCurrentTheme(currentThemeIndex);
	}

	

	public void OnLevelSelBack()
	{
	OnClick();
	DeTweenLevelSelection();              
	Invoke("TweenThemeSel",0.25f);
	}

	public void OnThemeSelBack()
	{
	OnClick();
	DeTweenThemeSel();
    // The fade starts after 0.8 s. LoadMenu records "Sel" as the return page, then loads Menu
    // after 1.8 s.
    Invoke("FadeIn",0.8f);
    	StartCoroutine(LoadMenu());
	}

    
    public void OnWhat_TS(){
    	OnClick();
    	PanelIn(anim_Unlock_TS);
    	SetInformation();
    }
    
    public void OnClock_Panel_Unlock_TS(){
    	OnClick();
    	PanelOut(anim_Unlock_TS);
    }

    public void OnUnlock_Ts(){
    	OnClick();
    	PanelOut(anim_Unlock_TS);
    	PanelIn(anim_NotEnogh_Ts);

    	// Both the plain and the border copy of the coin count are refreshed.
    	noOfCoinsPlayerHave_border_Ts.text=""+GameData.GetCoins();
    	noOfCoinsPlayerHave_TS.text=""+GameData.GetCoins();
    }

    public void OnClose_NotEnogh_Ts(){
    	OnClick();
    	PanelOut(anim_NotEnogh_Ts.GetComponent<Animator>());
    }

    public void OnWatchVedioForCoins(){
    	OnClick();
    	rewardsType="Coins";
    	// Without an instance no request is made, though rewardsType is already set.
    	if(JAllCalls.instance) JAllCalls.instance.GiveRewards();
	}
	public void OnWatchVideoToUnlockLevl(LevelButton levelBtn){
		OnClick();
       rewardsType="Level";
       // The tile number is converted before the request so the callback unlocks the right key;
       // e.g. tile 2 in theme 4 gives 62.
       currentLevel=levelBtn.levelNo+(currentThemeIndex-1)*20;
       Debug.Log("Level to Unlock is "+levelBtn.levelNo);
       if(JAllCalls.instance) JAllCalls.instance.GiveRewards();
		
	}

	public void OnBuyCoinsAtNotEnough_TS(){
		OnClick();
		// Makes the store's back button return here and reopen the unlock panel.
		backTo="Unlock_TS";
		PanelOut(anim_NotEnogh_Ts);
		DeTweenThemeSel();
		Invoke("TweenStore",0.8f);
	}


	public void OnBackStore(){
    	OnClick();
    	switch (backTo)
    	{
    		case "Unlock_TS":
    		  DeTweenStore();
    		  TweenThemeSel();
    		  StartCoroutine(PanelIn(anim_Unlock_TS,1));
    		break;
    	}
	}


    public void Congrat_Unlock_Ts(){
    	// Spawns a clip prefab at the camera and opens the congratulation panel.
    	GameObject clip=Instantiate(Resources.Load("ThemeUnlockClip")) as GameObject;
		if(Camera.main)
		{
		clip.transform.position=Camera.main.transform.position;
		}

		PanelIn(anim_Congrat_Ts);
    }
    
    public void OnClose_Congrat_Unlock_Ts(){
    	OnClick();
    	PanelOut(anim_Congrat_Ts);
    }
    
    public void Congrat_UnlockedLevelByVideo_Ts(){
    	PanelIn(anim_UnlockedLevel_Level);
    }

    public void OnClose_UnlockedLevelByVideo_Ts(){
    	OnClick();
    	PanelOut(anim_UnlockedLevel_Level);
    }

    public void Congrat_GetCoins_video_Ts(){
    	PanelIn(anim_GetCoins_video_Level);
    }

    public void OnClose_GetCoins_video_Ts(){
    	OnClick();
    	PanelOut(anim_GetCoins_video_Level);
    }

    
    public void OnNotEnoghStar_Ts(){
    	PanelIn(anim_NotEnoghStar_Ts);
    	noOfStars_border_txt_NES.text=""+GameData.GetNoOfStarsPlayerHave();
    	noOfStars_Txt_NES.text=""+GameData.GetNoOfStarsPlayerHave();
    }

    public void OnClose_NotEnoghStar_Ts(){
    	OnClick();
    	PanelOut(anim_NotEnoghStar_Ts.GetComponent<Animator>());
    }


    public void OnBuy_NotEnoughStar_TS(){
    	PanelOut(anim_NotEnoghStar_Ts.GetComponent<Animator>());
    	// Falls through to the coin route, which plays the click and shows the current balance.
    	OnUnlock_Ts();
    }


    public void OnNo_Exit(){
    	OnClick();
    	isExitPage=false;
    	anim_Exit_Page.SetTrigger("Out");
    }

    public void OnExit_Yes(){
    	Application.Quit();
    }

    public void OnExitShow(){
    	isExitPage=true;
    	anim_Exit_Page.SetTrigger("In");
    }

    /// <summary>
    /// Same as OnNo_Exit without the click clip; the Escape key uses it.
    /// </summary>
    void OnExitHide(){
         isExitPage=false;
    	 anim_Exit_Page.SetTrigger("Out");
    }

    void UpdateLock_TS()
    {
       int allStarPlayerHave=GameData.GetNoOfStarsPlayerHave();
	   int reqStar;
       // Only adds unlocks and never removes one; e.g. 60 stars unlocks themes 1 and 2.
       for(int i=1;i<=5;i++)
       {
            reqStar=requireStars_Ts[i];

            if(allStarPlayerHave>=reqStar)
            {
            	 Debug.Log("Level Unlock is "+i);
				 GameData.UnlockTheme(i);   	   
            }
       }
       
       
    }

    void SetInformation()
    {
    requireCoinsTxt_TS.text="Unlock by "+priceFor_TS[currentThemeIndex]+" Coins";
    requireCoinsOutine_TS.text="Unlock by "+priceFor_TS[currentThemeIndex]+" Coins";
    noOfStarsReq_TS.text=""+requireStars_Ts[currentThemeIndex];
    }

    void CheckThemeLock()
    {	
    	    // A locked theme shows the lock and info buttons and hides select; an unlocked theme
    	    // shows only select.
    	    if(GameData.IsThemeUnLock(currentThemeIndex)==true)
    		{
    	    lockBtn_TS.SetActive(false);
    	    selectBtn_TS.SetActive(true);
    	    whatBtn_TS.SetActive(false);
    		}
    		else
    		{
    		whatBtn_TS.SetActive(true);
    	    lockBtn_TS.SetActive(true);
    	    selectBtn_TS.SetActive(false);
    		
    		}
    }

   IEnumerator LoadMenu()
    {
    	yield return new WaitForSeconds(1.8f);
    	GameData.SetComeFrom("Sel");
    	UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
    }

    IEnumerator ShowLoading()
    {
    	loadingPanel.SetActive(true);
    	// 101 steps of 0.015 s fill the bar from 0 to 1 and the text from 0% to 100%. That takes
    	// about 1.5 s, followed by the extra 0.25 s wait.
    	for (int i = 0; i <= 100; i++)
    	{
    		yield return new WaitForSeconds(.015f);
    		progressBar_LO.fillAmount = i/100f;
    		float percent = i;
    		percentTxtBor_LO.text = ""+percent+"%";
    		percentTxt_LO.text=""+percent+"%";
    	}
    	yield return new WaitForSeconds(0.25f);
    	UnityEngine.SceneManagement.SceneManager.LoadScene("InGame");
    }

    public void OnPurcaseItem(int no){
        if(JAllCalls.instance) JAllCalls.instance.PurchaseItem(no);
    }

    public void OnCallBackPurchasedItem(int no){
        // Item 1 only shows its panel; item 2 unlocks bows 0 to 5 and refreshes every bow tile.
        // Item 3 adds 30000 coins and item 4 adds 60000; other numbers do nothing.
        switch(no){
        	case 1:
        	OnShow_Item1_PanelSucc();
        	break;
        	
        	case 2:
        	
        	for(int i=0;i<6;i++)
        	{
               GameData.UnLockBow(i);
        	}
        	BowButton[] temBows= FindObjectsOfType<BowButton>();
		    	foreach (BowButton bw in temBows) {
		    		
		    	bw.CheckLock();
		    		  
		    	}
		  
		  OnShow_Item2_PanelSucc();
		  	  
		  break;

		  case 3:
		  GameData.SetCoins(GameData.GetCoins()+30000);
		  UpdateCurrency();
		  OnShow_Item3_PanelSucc();
		  break;

		  case 4:
		  GameData.SetCoins(GameData.GetCoins()+60000);
		  OnShow_Item4_PanelSucc();
		  UpdateCurrency();
		  break;
        }
    }

    public void OnShow_Item1_PanelSucc(){
       anim_success_item1_panel.SetTrigger("In");
    }

    public void OnClose_Item1_PanelSucc(){
    	anim_success_item1_panel.SetTrigger("Out");
    }


    public void OnShow_Item2_PanelSucc(){
       anim_success_item2_panel.SetTrigger("In");
    }

    public void OnClose_Item2_PanelSucc(){
    	anim_success_item2_panel.SetTrigger("Out");
    }

    public void OnShow_Item3_PanelSucc(){
       anim_success_item3_panel.SetTrigger("In");
    }

    public void OnClose_Item3_PanelSucc(){
    	anim_success_item3_panel.SetTrigger("Out");
    }

    public void OnShow_Item4_PanelSucc(){
       anim_success_item4_panel.SetTrigger("In");
    }

    public void OnClose_Item4_PanelSucc(){
    	anim_success_item4_panel.SetTrigger("Out");
    }
    
    public void Share(){
        if(JAllCalls.instance) JAllCalls.instance.Share();
    }
	
	public void OnRate()
	{
        Application.OpenURL("market://details?id=com.example.archerygame");
	}

    /// <summary>
    /// Video reward handler. It does nothing unless rewardsType is "Level" or "Coins"; the level
    /// unlocked is the global level saved in currentLevel.
    /// </summary>
    public void CallBackVideo()
    {
    	// The Level case refreshes every tile's lock. The Coins case adds 500 and updates all coin
    	// texts, including those on the not-enough-coins panel.
    	switch(rewardsType){
    	  case "Level":
    	    GameData.UnlockLevel(currentLevel);
    	  	Congrat_UnlockedLevelByVideo_Ts();
		    LevelButton[] tempLBs=FindObjectsOfType<LevelButton>();

		    foreach(LevelButton lb in tempLBs)
		    {
		    	lb. CheckLock();
		    }
    	  break;
    	  case "Coins":
    	    GameData.SetCoins(GameData.GetCoins()+500);
    	    UpdateCurrency();
    	    Congrat_GetCoins_video_Ts();
    	    noOfCoinsPlayerHave_border_Ts.text=""+GameData.GetCoins();
    	    noOfCoinsPlayerHave_TS.text=""+GameData.GetCoins();
    	  break;
    	}
    }

    void Update () {
    	// Escape is polled each frame to toggle the exit dialog.
    	CheckBackEvent();
	}
	void CheckBackEvent(){
	   		if(Input.GetKeyDown(KeyCode.Escape))
	   		{ 
	   			if(isExitPage)
	   			{
	   				OnExitHide();
	   			}else
	   			{
	   				OnExitShow();
	   			}
	   		}
	   	}
	
	private void OnClick(){
      // Spawns a click clip prefab at the main camera; most button handlers call this first.
      GameObject clip=Instantiate(Resources.Load("ClickClip")) as GameObject;
		if(Camera.main)
		{
		clip.transform.position=Camera.main.transform.position;
		}
      
	}

}
