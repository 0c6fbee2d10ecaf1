/*
 * Sets up the game's menu scene as a Unity component. Start signals the objects named Admob and
 * FacebookAnalytics, splits a text asset into lines and initialises the Game and ScreenDrawer
 * data. It then picks a starting stage, updates a launch counter kept in PlayerPrefs and sets a
 * vertical offset for tall screens. Nearly all menu, window and touch state is held in static
 * fields, so it survives scene reloads within one process. Start must run before anything reads
 * txts, stageSelect or dispOffY.
 */
using UnityEngine;
using System;

[System.Serializable]
public partial class MainScene : MonoBehaviour {
	
	/// <summary>
	/// These are static fields, not constants, and the fields below read them in their
	/// initialisers. Static initialisers run in the order they appear in the text, so these must
	/// stay above mainTimes, horseTimes and stageTimes. If they moved below, those fields would
	/// start at 0.
	/// </summary>
	[System.NonSerialized]
	public static int MAIN_INIT_Y = -400, HORSE_INIT_Y = -560, STAGE_INIT_Y = -500;
	
	[System.NonSerialized]
	public static bool buytimes = false;
	[System.NonSerialized]
	public static bool buytime2 = false;
	[System.NonSerialized]
	public static bool buytime3 = false;
	[System.NonSerialized]
	public static bool buytime4 = false;
	[System.NonSerialized]
	public static bool buytime5 = false;
	[System.NonSerialized]
	public static bool buytime6 = false;
	[System.NonSerialized]
	public static bool buytime7 = false;
	[System.NonSerialized]
	public static bool buytime8 = false;
	[System.NonSerialized]
	public static bool buytimegift = false;
	[System.NonSerialized]
	public static bool stopdrawgift = false;
	[System.NonSerialized]
	public static bool airshiptouched = false;
	
	
	public  Texture2D mainBgImg, titleImg, horsebgImg, chainImg, dlgImg, infoImg, addImg, winsImg, numImg,
		  numImg2, info2Img, starImg, prevImg, nextImg, mapImg, mainImg, titleBigImg, stageInfoImg,
	      pointImg,flagImg, dollerImg,dollarnewb, foodImg,pdl,unstagepoint, buyconsume, numImgsmall1,
	      numImgsmall2;
	public Texture2D[] iImg;
	public  Texture2D[] start,about,moregames;
	public  Texture2D property;
	public  Texture2D[] flashlight; 
	public  Texture2D star1,star2;
	public GUISkin horse_skin, hosre_skin1, hosre_skin2,hosre_skin3;
	public RenderTexture[] horseRender;
	public  AudioSource btnAudio;
	public Texture2D indiImg,  gcxImg, gcImg, freexImg, freeImg,
	                 facebookImg, facebookImg1, twitterImg, twitterImg1, mailImg, mailImg1,bianzi,locked,modeselect;
	public Texture2D biggift, bigxgift, gift1, gift2, gift3, gift4,gift5,
	                 giftpic, close,goldnewb;
	
	public Texture2D trackline,spanishhorse,germanhorse,zombiehorse,liger,eyeworm,horse7, horse8;
	[System.NonSerialized]
	public static int stageSelect = 0;
	[System.NonSerialized]
	public static int horse1x = 60, horse2x = 380, horse3x = 680, horse4x = 180;
	[System.NonSerialized]
	public static int mainTimes = MAIN_INIT_Y;
	[System.NonSerialized]
	public static int mainTimes1 = MAIN_INIT_Y;
	[System.NonSerialized]
	public static int horseTimes = HORSE_INIT_Y;
	[System.NonSerialized]
	public static int stageTimes = STAGE_INIT_Y;
	[System.NonSerialized]
	public static int nowHorseId;
	public int nowHorseId1;
	
	
	
	[System.NonSerialized]
	public static int startTimes;
	[System.NonSerialized]
	public static int indiTimes = 0;
	
	[System.NonSerialized]
	public static int state;
	[System.NonSerialized]
	public static int stateAction;
	[System.NonSerialized]
	public static int stateGo;
	/// <summary>
	/// stateAction holds one of these SA codes, and Start sets it to SA_IN.
	/// </summary>
	[System.NonSerialized]
	public static int SA_IN = 0, SA_OUT = 1, SA_BET = 2, SA_BACK = 3;
	[System.NonSerialized]
	public static int ST_MAIN = 0, ST_HORSE = 1, ST_STAGE = 2, ST_STABLE = 3,ST_STAGEPDL = 4;
	
	
	[System.NonSerialized]
	public static bool showWindow = false;
	[System.NonSerialized]
	public static int windowId;
	/// <summary>
	/// windowMode reads WM_BACKBUY in the same declaration. That works because WM_BACKBUY is
	/// assigned first, so windowMode starts at 2.
	/// </summary>
	[System.NonSerialized]
	public static int WM_YESNO = 1, WM_BACKBUY = 2, WM_OK=3,WM_DECLARE=4, windowMode = WM_BACKBUY;
	[System.NonSerialized]
	public static int windowWidth = 400, windowHeight = 500;
	[System.NonSerialized]
	public static int WM_BACK;
	/// <summary>
	/// runs counts calls to Start in this process, and only the first call (runs == 1) picks
	/// stageSelect.
	/// </summary>
	[System.NonSerialized]
	public static int todayGetFood = 0, checkTimes = 0, hitTimes = 0, dispOffY = 0, runs = 0;
	
	[System.NonSerialized]
	public static bool touched = false;
	[System.NonSerialized]
	public static bool freeTouched = false;
	[System.NonSerialized]
	public static bool gcTouched = false;
	[System.NonSerialized]
	public static bool gcTouched1 = false;
	[System.NonSerialized]
	public static bool gcTouched2 = false;
	[System.NonSerialized]
	public static bool gcTouched3 = false;
	[System.NonSerialized]
	public static bool gifttouched = false;
	[System.NonSerialized]
	public static bool starttouched = false;
	[System.NonSerialized]
	public static bool abouttouched = false;
	[System.NonSerialized]
	public static bool moregamestouched = false;
	[System.NonSerialized]
	public static bool bettouched = false;
	[System.NonSerialized]
	public static bool racetouched = false;
	
	[System.NonSerialized]
	public static string hitStr = string.Empty;
	
	[System.NonSerialized]
	public static int presstimes;
	[System.NonSerialized]
	public static bool showpress = true;
	[System.NonSerialized]
	public static string infostr = string.Empty;
	[System.NonSerialized]
	public static bool isIndi = false;
	
	public float a1,a2,a3;
	public float a1rate,a2rate,a3rate,a4rate;
	 public int dafenTime;
	/// <summary>
	/// Start sets this to true at its end, and it is static, so the dafenTime counter advances only
	/// on the first Start of each process.
	/// </summary>
	[System.NonSerialized]
	public static bool isnewopen = false;
	
	[System.NonSerialized]
	public static float changeNameX, changeNameY, changeNameW, changeNameH;
	[System.NonSerialized]
	public static object isChangeNameStart;
	
	[System.NonSerialized]
	public static string curName = string.Empty;
	
	public virtual void  Start (){
		// GameObject.Find returns null when no object has this name, so SendMessage would then
		// throw. Both named objects must exist in the scene.
		GameObject admob = GameObject.Find("Admob");
		admob.SendMessage("ShowBanner");
		GameObject analytics = GameObject.Find("FacebookAnalytics");
		analytics.SendMessage("LogGameMenu");
		
		isReg = PlayerPrefs.GetInt("REG", 0);
		
		isReg = 1;
		
		initSMS () ;
		
		// The text is split on the newline character only. Each entry is logged as a warning.
		txts = ta.text.ToString().Split("\n"[0]);
		for(int i = 0 ; i < txts.Length ; i++)
			Debug.LogWarning(txts[i]);
		
		// In Unity, -1 asks for the platform's default frame rate.
		Application.targetFrameRate = -1;
		
		mainstageload();
		
		Game.curState = Game.STATE_RACE;
		print("Start load");
		Game.hitTimes = 0;
		// These values are reset on every Start, so a reloaded menu begins again from MAIN_INIT_Y
		// in the SA_IN state.
		mainTimes = MAIN_INIT_Y;
		mainTimes1 = MAIN_INIT_Y;
		stateAction = SA_IN;
		ScreenDrawer.init();
		Game.initGameData();
		Game.loadGame();		
		runs ++;
		// stageSelect is derived from openStage on the first run only. At starslevel 0 it is
		// openStage - 1 capped at 14: openStage 5 gives 4, and openStage 20 gives 14. At
		// starslevel 1 it is openStage - 1 but never below 15: openStage 20 gives 19, and
		// openStage 10 gives 15. Other starslevel values leave stageSelect as it is.
		if(Game.starslevel == 0)
		{
			if(runs == 1)
			{
				if(Game.openStage - 1 > 14)
					stageSelect = 14;
				else stageSelect = (Game.openStage - 1);
			}
		}
		else if(Game.starslevel == 1)
		{	
			if(runs == 1)
			{
				if(Game.openStage - 1 > 14)
					stageSelect = (Game.openStage - 1);
				else stageSelect = 15;
			}
		}
	
		if(!isnewopen)
		{
			// A missing key reads as 0. The counter counts up and goes back to 0 once it reaches 3
			// unless isdafened is 1. For example, stored 2 becomes 3 and is then reset to 0. After
			// isdafened is 1, it keeps growing.
			dafenTime = PlayerPrefs.GetInt("dafenTime");
		dafenTime ++ ;
		
		if(dafenTime >= 3 && PlayerPrefs.GetInt("isdafened") != 1)
			dafenTime = 0; 
		
		PlayerPrefs.SetInt("dafenTime" , dafenTime );
		}
		
		// Screens taller than 640 get a 30 pixel offset in dispOffY. Otherwise dispOffY stays at
		// whatever it already was, which is 0 by default.
		if(ScreenDrawer.h > 640)
			dispOffY = 30;
		
		isnewopen = true;
	}
	
	
	public virtual void buttonAudio ()
	{
		// If no AudioSource is assigned, a message is printed instead of playing a sound.
		if(btnAudio!=null)
		{
			btnAudio.Play();	
			// playOnAwake is set only after Play, so it affects later activations of the source,
			// not this call.
			btnAudio.playOnAwake = true;
		}
		else
			print("Audio is null!");			
	}
	
	public int indexOfImg=0;
	/// <summary>
	/// These index and counter pairs are plain serialized fields. Start does not reset them.
	/// </summary>
	public long curCounter=0;
	
	public int indexOfImg2=0;
	public long curCounter2=0;
	public int indexOfImg1=0;
	public long curCounter1=0;
	[System.NonSerialized]
	public static  bool isMainStageLoaded = false;
	public bool isHorseStageLoaded = false;
	public bool isearthstageloaded = false;
	public bool ispdlstageloaded = false;
		
	
	[System.NonSerialized]
	public static string[] txts;
	public TextAsset ta;
	
	//SMS Data
	[System.NonSerialized]
	public static Sence sence;
	[System.NonSerialized]
	public static bool isSending = false;
	[System.NonSerialized]
	public static string smsStr = string.Empty;
	[System.NonSerialized]
	public static int isReg;
	private bool isShowReg = false;
	
	public Font fontBig;
	public Font fontSmall;
}
