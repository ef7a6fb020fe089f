/*
 * Runs the game's screen flow and the services around it. ChangeScreen and DisableLastScreen show
 * and hide CPanel screens by enum index and keep a short history in LastScreen. The static
 * CurrentGameScreen, isPaused and colorid hold state that other code can read. Start wires
 * callbacks for purchases, ads and the game service and then connects them; those callbacks later
 * grant coins, turn ads off or raise the unlocked level. Each button handler plays a click or
 * level sound, then loads levels through LevelManager and gamemanager, toggles the pause menu,
 * shares a screenshot or starts a purchase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SA.Common.Pattern;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Facebook.Unity;

public class UIController : MonoBehaviour
{

	/// <summary>
	/// Awake sets this, so if more than one instance exists, the one that woke last is kept.
	/// </summary>
	public static UIController Instance=null;
	
	
	/// <summary>
	/// The enum values are used as indexes into screensparent, so the array must list the main,
	/// play, level-complete and shop screens in that order.
	/// </summary>
	public enum GameScreens
	{
		MAINSCREEN=0,
		PLAYSCREEN,
		LEVELCOMPLETESCREEN,
		SHOPSCREEN
	}

	public GameObject[] screensparent;
	public static GameScreens CurrentGameScreen;
	/// <summary>
	/// Screen history with the newest entry last, capped at five entries by ChangeScreen. Awake
	/// adds to it, so the list must already exist when Awake runs.
	/// </summary>
	public List<GameScreens> LastScreen;
	/// <summary>
	/// Index into GameConfig.Instance.gamecolours, picked at random on each level load.
	/// </summary>
	public static int colorid;
	public Transform camtransform;
	[HeaderAttribute("PLAY-SCREEN")]
	public Text txt_currentLevel;
	public Button btn_nextlevel;
	public Button btn_previouslevel;
	public Image PlayBG;
	public MaterialUI.MaterialRipple materialrippleplay;
	public Material BGMaterial;
	public Text txt_currentLink;
	public Text[] txt_TotalCoins;

	public static bool isPaused=false;
	public Animator panelBottonMenuAnimator;
	public Animator panelUpperMenuAnimator;

	public Text txt_playTutorialMessage;
	public Sprite[] sp_sound;
	public Image img_BtnsoundMainscreen,img_BtnsoundPlayscreen;


		//>> -------------------------------------------------------------------------- LEVEL COMPLETE
	[HeaderAttribute("LEVEL COMPLETE")]
	public Text txt_completedLevel;
	public Text txt_tutorialLevelComplete;

//>> -------------------------------------------------------------------------- SHOP SCREEN

	[HeaderAttribute("SHOP SCREEN")]
	public Button Btn_RewardVideoAds;
	public Button Btn_RemoveAds;
	/// <summary>
	/// Counts ShowRatePopup calls in this session only, because it is never saved.
	/// </summary>
	int RateCounter=0;

	/// <summary>
	/// Hides the screen at the top of the history unless isDisableLastScreen is false, then shows
	/// the requested screen and pushes it. When the history grows past five entries, the oldest
	/// entry is dropped.
	/// </summary>
	public void ChangeScreen(GameScreens _Screenid,bool isDisableLastScreen=true)
	{
		if(isDisableLastScreen&&LastScreen.Count>0)
		{
			screensparent[(int)LastScreen.LastOrDefault()].GetComponent<CPanel>().SetVisible(false,false);
		}
		screensparent[(int)_Screenid].GetComponent<CPanel>().SetVisible(true,false);
		CurrentGameScreen=_Screenid;
		LastScreen.Add(_Screenid);
		if(LastScreen.Count>5)
		{
			LastScreen.RemoveAt(0);
		}
	}

	/// <summary>
	/// Pops the top screen, hides it and makes the new top the current screen. On an emptied
	/// history, LastOrDefault yields MAINSCREEN, the enum's zero value. The screen below is not
	/// shown again here, so it must have stayed visible, as when Btn_Shop opens the shop.
	/// </summary>
	public void DisableLastScreen()
	{
		if(LastScreen.Count>0)
		{
			screensparent[(int)LastScreen.LastOrDefault()].GetComponent<CPanel>().SetVisible(false,false);
			LastScreen.RemoveAt(LastScreen.Count-1);
			CurrentGameScreen=LastScreen.LastOrDefault();
		}
	}

	void Awake()
	{
		// Seeds the history so that the first ChangeScreen hides the main screen.
		LastScreen.Add(GameScreens.MAINSCREEN);
		Instance=this;
	}
    
    void Start()
    {
		 LoadLastVolumeState(); 
         NextPreviousBtnState();
         LevelManager.TotalCoins=LevelManager.TotalCoins;

		//  ************************************   UNISTORE INIT
		UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
		// OnServiceConnected gets two handlers: OnConnectFinished stays subscribed and only sets
		// status text, while OnBillingConnectFinishedAction removes itself after its first call.
		UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
		UM_InAppPurchaseManager.Client.OnServiceConnected += OnBillingConnectFinishedAction;
		UM_InAppPurchaseManager.Client.OnRestoreFinished  += OnRestoreFinishedAction;
		// Connect is called only after all purchase handlers are attached.
		UM_InAppPurchaseManager.Client.Connect();
		 //*******************************************************************ADS INIT
         UM_AdManager.ResetActions();
		 UM_AdManager.OnRewarded += OnAdRewardedSuccess;
		 UM_AdManager.OnRewardedVideoLoaded+=OnRewardedVideoLoaded;
		 UM_AdManager.OnRewardedVideoAdClosed+=OnRewardedVideoAdClosed;
		 UM_AdManager.Init();

		 UM_AdManager.LoadInterstitialAd();
		 UM_AdManager.LoadRewardedVideoAd();

		 //********************************************* Google Services Singnup
		 UM_GameServiceManager.OnPlayerConnected +=OnPlayerConnected;
         UM_GameServiceManager.OnPlayerDisconnected +=OnPlayerDisconnected;
         
         // When the game service is already connected, the handler is called directly; otherwise
         // Connect starts and the event subscribed above delivers the result.
         if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate==UM_ConnectionState.CONNECTED)
         {
         	OnPlayerConnected();
         }else
         {
          Singleton<UM_GameServiceManager>.Instance.Connect();
         }
    }

    void OnAdRewardedSuccess(string Label,int Reward)
	{
		 // Each rewarded ad adds a fixed 50 coins; the label and reward passed in are not used.
		 LevelManager.TotalCoins+=50;
	}

	void OnRewardedVideoLoaded()
	{
		Btn_RewardVideoAds.interactable=true;
		
	}
	void OnRewardedVideoAdClosed()
	{
		// The reward button stays off after a video closes until another video loads or Btn_Shop
		// finds one ready.
		Btn_RewardVideoAds.interactable=false;
	}

	void OnConnectFinished (UM_BillingConnectionResult result) {
		if(result.isSuccess) {
			 UM_ExampleStatusBar.text =  "Billing init Success";
		} else {
			  UM_ExampleStatusBar.text =  "Billing init Failed";
		}
	}

	 void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) 
	 {

         // Unsubscribing here makes the check for a stored purchase run only on the first
         // connection result.
         UM_InAppPurchaseManager.Client.OnServiceConnected -= OnBillingConnectFinishedAction;
  		if(result.isSuccess) 
		{
            Debug.Log("Connected");
			 UM_ExampleStatusBar.text =  " Billing Connected Success";
			 // A stored removeads purchase disables its buy button and sets
			 // UM_AdManager.isAdRemoved.
			 if(UM_InAppPurchaseManager.Client.IsProductPurchased("removeads"))
			 {
				Btn_RemoveAds.interactable=false;
				UM_AdManager.isAdRemoved=true;
				UM_ExampleStatusBar.text =  "Remove Ads Success";
			 }
  		}else
  		{
			 Debug.Log("Failed to connect");
		}
      }

	  //  ------------------------------------------------------- <Restore Product Result>
	 void OnRestoreFinishedAction(UM_BaseResult result) 
	 {
  	  if(result.IsSucceeded)
	   {
           Debug.Log("## Restore Product Finished!!");
         }	
      } 

	  //************************************************************************* Google Singnin 

	void OnPlayerConnected() {


		UM_ExampleStatusBar.text =  "Player Connected";
		// ShowLevelCompeltescreen submits each cleared level number as the score, so this score is
		// a level index. It can only raise progress: a score of 12 with 8 unlocked sets 12, while
		// a score of 5 leaves 8.
		long LevelIndex =Singleton<UM_GameServiceManager>.Instance.GetCurrentPlayerScore("leaderboard_loop_chain",UM_TimeSpan.ALL_TIME, UM_CollectionType.PUBLIC).LongScore;
		if(LevelIndex>LevelManager.LastUnlockedLevel)
		{
			LevelManager.LastUnlockedLevel=(int)LevelIndex;
		}
	}

	void OnPlayerDisconnected() {
		UM_ExampleStatusBar.text =  "Player Disconnected";
	}

	//>> -------------------------------------------------------------------------- BUTTON CLICK EVENTS

	public void Btn_Play()
    {
    // This guard stops a repeated tap during play from reloading the level.
    if(CurrentGameScreen!=GameScreens.PLAYSCREEN)
     {
     ChangeScreen(GameScreens.PLAYSCREEN);
 	 LoadCurrentLevel();
	 SoundController.Instance.PlayButtonClick();
     }
    }
	public void Btn_LeaderBoard()
	{
		 SoundController.Instance.PlayButtonClick();
		if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate==UM_ConnectionState.CONNECTED)
		{
			Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardUI("leaderboard_loop_chain");
		}else
		{
        Singleton<UM_GameServiceManager>.Instance.Connect();
		}
	}

	public void Btn_Rate()
	{
		SoundController.Instance.PlayButtonClick();
		Application.OpenURL(GameConfig.RateLink);
	}

    public void Btn_Shop()
    {
		SoundController.Instance.PlayButtonClick();
		// Passing false keeps the current screen visible under the shop, so Btn_CloseShop can pop
		// back to it.
		ChangeScreen(GameScreens.SHOPSCREEN,false);

		
		// The reward button is resynced each time the shop opens. If no video is ready, one is
		// requested, and OnRewardedVideoLoaded enables the button when it arrives.
		if(UM_AdManager.IsRewardedVideoReady)
		{
		    Btn_RewardVideoAds.interactable=true;
		}else
		{
			Btn_RewardVideoAds.interactable=false;
			UM_AdManager.LoadRewardedVideoAd();
		}
	}

    public void Btn_Share()
    {
		SoundController.Instance.PlayButtonClick();
		  StartCoroutine(PostScreenshot());
	}
	IEnumerator PostScreenshot()
	{
      // ReadPixels has to read a finished frame, so the coroutine waits for the end of the frame
      // before copying the whole screen into an RGB24 texture.
      yield return new WaitForEndOfFrame();
      
      int width=Screen.width;
	  int height=Screen.height;
      Texture2D tex=new Texture2D(width,height,TextureFormat.RGB24,false);
      tex.ReadPixels(new Rect(0,0, width,height ),0,0);
      tex.Apply();
	  UM_ShareUtility.ShareMedia("Loop Chain : puzzle","Loop Chain : Download Simple, relaxing, endless game Puzzle Game Now!!\n"+GameConfig.RateLink,tex);
	  Destroy(tex);
	}

    public void Btn_Home()
    {
		SoundController.Instance.PlayButtonClick();
     	ChangeScreen(GameScreens.MAINSCREEN);
		 // Clears the puzzle and closes the pause menu if it is open, so isPaused and the camera
		 // size are reset before the next level.
		 gamemanager.Instance.ResetPuzzle();
        if(isPaused)
		 {
			MenuToggleState(false);
		}

        ShowRatePopup();
 
    }

    public void Btn_LoadNextLevel()
    {
		SoundController.Instance.PlayButtonClick();
        // The <= test allows one step past LastUnlockedLevel: with both values at 3, CurrentLevel
        // becomes 4. ChangeNextLevel calls this directly, without the button state check.
        if(LevelManager.CurrentLevel<=LevelManager.LastUnlockedLevel)
        {
        LevelManager.CurrentLevel++;
        LoadCurrentLevel();
        }
    }

    public void Btn_PreviousLevel()
    {
		SoundController.Instance.PlayButtonClick();
        // Stops at 0, the first level.
        if(LevelManager.CurrentLevel>0)
        {
        LevelManager.CurrentLevel--;
        LoadCurrentLevel();
        }
    }
    
    /// <summary>
	/// Changes the state of the next and previous buttons.
	/// </summary>
    public void NextPreviousBtnState()
    {
        // With both values at 0, only the tutorial level exists, so both buttons are off.
        // Otherwise next is on only below LastUnlockedLevel, and previous only above 0. For
        // example, current 2 of unlocked 5 enables both, while current 5 enables only previous.
        if(LevelManager.CurrentLevel==0&&LevelManager.LastUnlockedLevel==0)
        {
         btn_nextlevel.interactable=false;
         btn_previouslevel.interactable=false;
		}else
		{
        if(LevelManager.CurrentLevel<LevelManager.LastUnlockedLevel)
        {
         btn_nextlevel.interactable=true;
        }else
        {
         btn_nextlevel.interactable=false;
        }

        if(LevelManager.CurrentLevel>0)
        {
         btn_previouslevel.interactable=true;
        }else
        {
         btn_previouslevel.interactable=false;
        }
		}
    }
    
    /// <summary>
	/// Unlocks the level .
	/// </summary>
	public void unlockLevelTest(int testlevel)
	{
		// Sets the current level one below the target, so a following Btn_LoadNextLevel lands on
		// it: 7 gives current 6 and unlocked 7.
		LevelManager.CurrentLevel=testlevel-1;
		LevelManager.LastUnlockedLevel=testlevel;
	}

    /// <summary>
	/// Loads the current level.
	/// </summary>
    public void LoadCurrentLevel()
    {
		// Level 0 is the tutorial and shows its instruction text.
		if(LevelManager.CurrentLevel==0){
			txt_playTutorialMessage.gameObject.SetActive(true);
			txt_playTutorialMessage.text="Tap the box to rotate\nand make  the close loop or Chain!";
		}else{
			txt_playTutorialMessage.gameObject.SetActive(false);
		}
		materialrippleplay.ShowRippleAtposition(Vector2.zero);
		// The int overload of Random.Range excludes the upper bound, so colorid is a valid index
		// as long as gamecolours is not empty.
		colorid=Random.Range(0,GameConfig.Instance.gamecolours.Length);
		BGMaterial.SetColor("_TopColor",GameConfig.Instance.gamecolours[colorid].BgColor);
        BGMaterial.SetColor("_BottomColor",GameConfig.Instance.gamecolours[colorid].ShapeColor);
        // The order matters. The old puzzle is cleared, levelinfo is refreshed for CurrentLevel,
        // the puzzle is built from its width, height and seed, and only then is the camera
        // centered on the new size.
        gamemanager.Instance.ResetPuzzle();
        LevelManager.Instance.UpdateLevelInfo(LevelManager.CurrentLevel);
        gamemanager.Instance.GeneratePuzzle(LevelManager.levelinfo.width,LevelManager.levelinfo.height, LevelManager.levelinfo.seedvalue);
        AdjustCameraPosition();
        NextPreviousBtnState();
        

        //INTERFACE
		Instance.txt_currentLevel.text="#"+LevelManager.CurrentLevel;
		// Shows progress as current over target, read from the puzzle just built.
		txt_currentLink.text=gamemanager.Instance.puzzle.curValue+"/"+gamemanager.Instance.puzzle.winValue;
    }
    
    //>> -------------------------------------------------------------------------- Play Menu

	public void Btn_PlayMenu()
	{
		SoundController.Instance.PlayButtonClick();
		MenuToggleState(!isPaused);

	}

	/// <summary>
	/// Pausing slides both menus in and tweens the main camera out to size 12; unpausing tweens
	/// back to 7.5, the size AdjustCameraPosition uses. The backdrop also fades to half opacity and
	/// catches raycasts, which blocks taps behind it while the menu is open.
	/// </summary>
	void MenuToggleState(bool state)
	{
      isPaused=state;
		if(state)
		{	
			panelBottonMenuAnimator.Play("BottomMenuAnimator-On");
			panelUpperMenuAnimator.Play("UpperMenuAnimator-On");
			Camera.main.DOOrthoSize(12f,0.3f);
		}else
		{
			panelBottonMenuAnimator.Play("BottomMenuAnimator-Off");
			panelUpperMenuAnimator.Play("UpperMenuAnimator-Off");
			Camera.main.DOOrthoSize(7.5f,0.3f);
		}

		if(isPaused)
		{
		 PlayBG.DOFade(0.5f,0.5f);
		 PlayBG.raycastTarget=true;
		}else
		{
		  PlayBG.DOFade(0f,0.5f);
		  PlayBG.raycastTarget=false;
		}
	}
	public void Btn_Menu_Reply()
	{
		SoundController.Instance.PlayButtonClick();
		MenuToggleState(!isPaused);
		materialrippleplay.ShowRippleAtposition(Vector2.zero);
		// Replays the level from the existing levelinfo without calling UpdateLevelInfo, so the
		// same width, height and seed are reused.
		gamemanager.Instance.ResetPuzzle();
        gamemanager.Instance.GeneratePuzzle(LevelManager.levelinfo.width,LevelManager.levelinfo.height, LevelManager.levelinfo.seedvalue);
	    txt_currentLink.text=gamemanager.Instance.puzzle.curValue+"/"+gamemanager.Instance.puzzle.winValue;

	}
	public void Btn_Menu_Sound()
	{
		SoundController.Instance.PlayButtonClick();
		// Flips the volume between 1 and 0 (|1-1| = 0, |0-1| = 1). The int cast then indexes
		// sp_sound, which needs sprites at index 0 and index 1.
		AudioListener.volume = Mathf.Abs(AudioListener.volume-1);
		int volumestate=(int)AudioListener.volume;
		PlayerPrefs.SetInt("VolumeState",volumestate);
		img_BtnsoundMainscreen.sprite=sp_sound[volumestate];
		img_BtnsoundPlayscreen.sprite=sp_sound[volumestate];
	}
	public void Btn_Menu_Hint()
	{
		SoundController.Instance.PlayButtonClick();
		// With fewer than 10 coins, the shop opens instead; no coins are spent in this method.
		if(LevelManager.TotalCoins>=10)
		{
			gamemanager.Instance.ShowHint();
		}else
		{
         Btn_Shop();
		}
	}

	//>> -------------------------------------------------------------------------- Level Complete Screen

	public void ShowLevelCompeltescreen()
	{
     if(LevelManager.CurrentLevel==0)
		{
          txt_tutorialLevelComplete.gameObject.SetActive(true);
		  txt_tutorialLevelComplete.text="Welldone \n Tap Anywhere to load Next Level!";
		}else
		{
          txt_tutorialLevelComplete.gameObject.SetActive(false);
		}
		SoundController.Instance.PlayLevelComplete();
		MenuToggleState(false);
		txt_completedLevel.text="#"+LevelManager.CurrentLevel.ToString();
        // The level number is the leaderboard score that OnPlayerConnected later reads back to
        // restore progress.
        Singleton<UM_GameServiceManager>.Instance.SubmitScore("leaderboard_loop_chain",LevelManager.CurrentLevel,0L);
        ChangeScreen(GameScreens.LEVELCOMPLETESCREEN);
		// Interstitials are scheduled from level 5 on, but only for even levels (6, 8, 10 and so
		// on). Invoke finds the method by its name string, one second later.
		if(LevelManager.CurrentLevel>=5&&(LevelManager.CurrentLevel%2==0))
		{
			Invoke("ShowDelayedInterstitial",1f);
		}

        FB.LogAppEvent(
    	    "fb_mobile_level_achieved",
    	    LevelManager.CurrentLevel,
    	    new Dictionary<string, object>() { { "fb_level", ("Level Cleared" + LevelManager.CurrentLevel.ToString()) } });
	}
	void ShowDelayedInterstitial()
	{
		UM_AdManager.ShowInterstitialAd();
	}

	public void ChangeNextLevel()
	{
		SoundController.Instance.PlayLevelChange();

		// Once the play screen is active, further taps are ignored, so the next level loads only
		// once.
		if(screensparent[(int)GameScreens.PLAYSCREEN].activeSelf)
		{
          return;
		}
		// The screen changes first, then Btn_LoadNextLevel increments and loads the level.
		ChangeScreen(GameScreens.PLAYSCREEN);
		Btn_LoadNextLevel();
		ShowRatePopup();
	}


	public void Btn_ShareLevelComplete()
	{
		SoundController.Instance.PlayButtonClick();
		  StartCoroutine(ShareScreenshot());
	}

	IEnumerator ShareScreenshot()
	{
      yield return new WaitForEndOfFrame();
      int width=Screen.width;
	  int height=Screen.height;
      Texture2D tex=new Texture2D(width,height,TextureFormat.RGB24,false);
      tex.ReadPixels(new Rect(0,0, width,height ),0,0);
      tex.Apply();
	  UM_ShareUtility.ShareMedia("Loop Chain : puzzle","Loop Chain : Download Simple, relaxing, endless game Puzzle Game Now!!\n http://share.example/puzzle ",tex);
	  Destroy(tex);
	}

	//>> -------------------------------------------------------------------------- SHOP SCREEN

	public void Btn_CloseShop()
	{
		SoundController.Instance.PlayButtonClick();
		// Pops the shop off the history; the screen under it stayed visible because Btn_Shop did
		// not hide it.
		DisableLastScreen();
	}

    public void Btn_WatchVideoAds()
    {
		SoundController.Instance.PlayButtonClick();
		// Coins are granted later, in OnAdRewardedSuccess.
		UM_AdManager.ShowRewardedVideoAd();

		FB.LogAppEvent("Reward Video", null, new Dictionary<string, object>() { { "Reward Video", "Reward Video -A" } });
	}

    public void Btn_RestorePurchase()
    {
		SoundController.Instance.PlayButtonClick();
    if(UM_InAppPurchaseManager.Client.IsConnected) 
    {
		UM_InAppPurchaseManager.Client.RestorePurchases();
    }
	}

	public void Btn_BuyCoins(int coinpackid)
	{
		SoundController.Instance.PlayButtonClick();
       // Pack ids 0 to 3 map to product ids, and any other id does nothing. Coins are credited in
       // OnPurchaseFlowFinishedAction only when the purchase succeeds.
       switch(coinpackid)
       {
		   case 0:
		   UM_InAppPurchaseManager.Client.Purchase("250coins");
		   break;

		   case 1:
		   UM_InAppPurchaseManager.Client.Purchase("550coins");
		   break;

		   case 2:
		   UM_InAppPurchaseManager.Client.Purchase("1200coins");
		   break;

		   case 3:
		   UM_InAppPurchaseManager.Client.Purchase("1500coins");
		   break;
	   }
	}
	
	public void Btn_BuyRemoveAds()
	{
		SoundController.Instance.PlayButtonClick();
		 if(UM_InAppPurchaseManager.Client.IsProductPurchased("removeads"))
		 {
           Btn_RemoveAds.interactable=false;
		 }else
		 {
           UM_InAppPurchaseManager.Client.Purchase("removeads");
		 }
	}

    void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
		// result.product is read before isSuccess is checked, so it has to be present for failed
		// results too.
		Debug.Log("Product " + result.product.id + " purchase Success");
		if(result.isSuccess) 
		{
 			
		UM_ExampleStatusBar.text =  "Product " + result.product.id + " purchase Success";
	 // These ids must match those passed to Purchase in Btn_BuyCoins and Btn_BuyRemoveAds. Any
	 // other id only sets the status text and logs the purchase event.
	 switch(result.product.id)
          {
           case "removeads":
		   Btn_RemoveAds.interactable=false;
		   UM_AdManager.isAdRemoved=true;
		   break;

		   case "250coins":
		   LevelManager.TotalCoins+=250;
		   break;

		   case "550coins":
		   LevelManager.TotalCoins+=550;
		   break;

		   case "1200coins":
		   LevelManager.TotalCoins+=1200;
		   break;

		   case "1500coins":
		   LevelManager.TotalCoins+=1500;
		   break;
		  }
        
		   FB.LogAppEvent("fb_mobile_purchase", null, new Dictionary<string, object>() { { "fb_content_id", result.product.id } });

		} else {
	    	UM_ExampleStatusBar.text =  "Product " + result.product.id + " purchase Failed" ;
    	}
    }
	//>> ------------------------------------------------------------------- ADJUST CAMERA POSITION
	void AdjustCameraPosition()
	{
	 // Centers the camera between positions 0 and width-1 (and 0 and height-1). A 5 by 7 puzzle
	 // puts it at (2, 3, -10).
	 float spawnX=gamemanager.Instance.puzzle.width;
	 float Spawny=gamemanager.Instance.puzzle.height;
	 camtransform.localPosition=new Vector3(((spawnX/2)-0.5f),((Spawny/2)-0.5f),-10f);
	 Camera.main.orthographicSize=7.5f;
	}

	/// <summary>
	/// Loads the last volume state.
	/// </summary>
	void LoadLastVolumeState()
	{
     // The stored value defaults to 1 when nothing has been saved; the 0 or 1 also picks the sound
     // icon.
     AudioListener.volume=PlayerPrefs.GetInt("VolumeState",1);
		int volumestate=(int)AudioListener.volume;
	  img_BtnsoundMainscreen.sprite=sp_sound[volumestate];
	  img_BtnsoundPlayscreen.sprite=sp_sound[volumestate];
	}

	void ShowRatePopup()
	{
		if(PlayerPrefs.HasKey("isRated"))
		{
		return;
		}
	  // Until Rate Us is chosen and isRated is stored, the popup shows on every tenth call: 10,
	  // 20, and so on.
	  RateCounter++;
	  if(RateCounter%10==0)
	  {
			const string title       = "Rate Loop Chain Puzzle";
			const string message     = "if you Like our app,please take a moment to rate it!";
			const string rate_text   = "Rate Us";
			const string cancel_text = "No,Thanks";
			const string later_text  = "Later";
			MNRateUsPopup popup = new MNRateUsPopup(title, message, rate_text, cancel_text, later_text);
			
			popup.SetAppleId(GameConfig.RateLink);
			popup.SetAndroidAppUrl(GameConfig.RateLink);
	
			popup.AddDeclineListener(()=>{
				Debug.Log("rate us declined");
			});
			
			popup.AddRemindListener(()=>{
				Debug.Log("remind me later");
			});
			
			popup.AddRateUsListener(()=>{
				Debug.Log("rate us!!!");
				// Storing this key makes every later ShowRatePopup return at once.
				PlayerPrefs.SetInt("isRated",999);
			});
			
			popup.AddDismissListener(()=> {
				Debug.Log("rate us dialog dismissed :(");
				
			});
	
			popup.Show();
	  }
	}
}
