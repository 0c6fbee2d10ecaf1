/*
 * Holds the race and betting state as static fields, plus the scene references this Unity
 * component needs, and sets up a betting round before a race. gambleStart calls
 * initGambleOnlyFirstTime and then initGambleBeforeGame. The first allocates the per-horse arrays,
 * window geometry and odds table once and records each horse's starting position. The second
 * clears the stakes, moves the horses back to those positions and reloads cash, food and play
 * counts from PlayerPrefs. initHorseSpeedRelatedBeforeGamble then gives every horse a check
 * interval and extra acceleration from its luck, using the stake scans getCurBigStack,
 * getCurBigFoodStack and getCurBigrate to pick the horse that may lose its extra interval.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public partial class Game : MonoBehaviour {
	[NonSerialized]
	public static int RTMAX = 150;//2014 0530
	[NonSerialized]
	public static float gameSpeed = 2;
	[NonSerialized]
	public static float GAME_SPEED = 3.0F;
	[NonSerialized]
	public static int ctrlFid = 2;
	[NonSerialized]
	public static int RaceM = 300;
	[NonSerialized]
	public static string OS = string.Empty;

	/// <summary>
	/// horse1 to horse6 are copied into hHorse slots 0 to 5 each time initGambleOnlyFirstTime runs.
	/// </summary>
	public Transform horse1;
	public Transform horse2;
	public Transform horse3;
	public Transform horse4;
	public Transform horse5;
	public Transform horse6;
	public Transform horse1Man;
	public Transform jiangshi;
	public Transform tiger1;
	public Transform mybug1;
	public Transform hrchr1;
	public Transform drago1;
	public Texture2D hTexture1;
	public Texture2D hTexture2;
	public Texture2D hTexture3;
	public Texture2D hTexture4;
	public Texture2D hTexture5;
	public Texture2D hTexture6;
	public Texture2D hTexture7;
	public Material myHorseMat;
	public GUISkin guanggaoskin;
	public Transform road1;
	public Transform road2;
	public Transform startLine;
	public Transform finishLine;

	public GUISkin horse_skin;
	public GUISkin horse_skin1;
	public Texture2D barImg;
	public Texture2D hicon1Img;
	public Texture2D hicon2Img;
	public Texture2D[] power36Img;
	public Texture2D[] powerImgNum;
	public Texture2D hsImg;
	public Texture2D[] hsImg1;
	public Texture2D[] hsImg2;
	public Texture2D tdImg;
	public Texture2D foodImg;
	public Texture2D resultImg;
	public Texture2D resultImg1;
	public Texture2D[] sortImg;
	public AudioSource myAudio;
	public AudioSource bianziAudio;
	public AudioSource horseAudio;
	public AudioSource btnAudio;
	
	public Transform strBox;
	public Transform speedBox;
	public Transform foodBox;
	public Transform moneyBox;
	public Texture2D giftpic;
	public GameObject[] mobj;
	public GameObject moneyobj;
	public Transform[] monBox;
	public Transform mushroom;
	public Transform trapBox;
	public Texture2D readyImg;
	public Texture2D oneImg;
	public Texture2D twoImg;
	public Texture2D threeImg;
	public Texture2D goImg;
	public Texture2D num1Img;
	public Texture2D num2Img;
	public Texture2D num3Img;
	public Texture2D dollerImg;
	public Texture2D mhImg;
	public Texture2D finishImg;
	public Texture2D failedImg;
	public Texture2D winsImg;
	public Texture2D rushImg;
	public Texture2D ctrlImg;
	public Texture2D pauseImg;
	public Texture2D rushImg1;
	public Texture2D ctrlImg1;
	public Texture2D winsImg1;
	public Texture2D[] fingerone;
	public Texture2D[] fingertwo;
	public int one_road_length;
	[NonSerialized]
	public static bool isPause;
	[NonSerialized]
	public static bool addfails;
	[NonSerialized]
	public static int[,] phorse;
	[NonSerialized]
	public static bool racewin;
	[NonSerialized]
	public static int rushFid;
	[NonSerialized]
	public static bool isCtrlMode;
	public bool rushTouched;
	[NonSerialized]
	public static bool touchUDown;
	[NonSerialized]
	public static bool touchDDown;
	public int target_startz;
	public int roadx;
	public int nowd;
	public int readyTimes;
	public int level;

	[NonSerialized]
	public static bool hInited = false;
	[NonSerialized]
	public static bool gInited = false;
	[NonSerialized]
	public static bool gOver = false;
	[NonSerialized]
	public static bool gStart = false;
	[NonSerialized]
	public static int getMoney = 0;
	[NonSerialized]
	public static int getPts = 0;
	[NonSerialized]
	public static int gTimes = 0;
	[NonSerialized]
	public static int startTime = 60;
	[NonSerialized]
	public static int overTimes = 0;
	[NonSerialized]
	public static float times = 1;
	[NonSerialized]
	public static int runTimes = 0;//0521
	[NonSerialized]
	public static bool dizzy = false;//0521
	[NonSerialized]
	public static int dizzytime = 0;//0521
	[NonSerialized]
	public static int droptime = 0;//0521
	[NonSerialized]
	public static int dropnumber = 50;//0524
	
	[NonSerialized]//2014 Feb
	public static int[] myhorsefood;
	[NonSerialized]//2014 Feb
	public static int[] myhorsefood_def;
	[NonSerialized]//2014 Feb
	public static int[] myhorsefood_max;
	[NonSerialized]//2014 Feb
	public static int[] mapx;
	[NonSerialized]//2014 Feb
	public static int[] mapy;
	[NonSerialized]//2014 Feb
	public static int[] mapid;
	[NonSerialized]//2014 Feb
	public static string[] mapname;
	
	
	[NonSerialized]//2014 Feb
	public static float[] mySpeed_max;
	[NonSerialized]//2014 Feb
	public static float[] myRecovery_max;
	[NonSerialized]//2014 Feb
	public static float[] myStamina_max;
	[NonSerialized]//2014 Feb
	public static float[] mySpeedPower_max;
	//2014 Feb
	//0519
	[NonSerialized]//2014 Feb
	public static float[] mySpeed_def;
	[NonSerialized]//2014 Feb
	public static float[] myRecovery_def;
	[NonSerialized]//2014 Feb
	public static float[] myStamina_def;
	[NonSerialized]//2014 Feb
	public static float[] mySpeedPower_def;
	[NonSerialized]
	public static int dataInited = 0;
	[NonSerialized]
	public static int dataInitedtonewhorse = 0;
	[NonSerialized]
	public static int dataInited3 = 0;
	[NonSerialized]
	public static int dataInited4 = 0;
	[NonSerialized]
	public static int dataInited5 = 0;
	[NonSerialized]
	public static int starslevel = -1;
	[NonSerialized]
	public static int myPts = 0;
	[NonSerialized]
	public static int myMoney = 0;
	[NonSerialized]
	public static int myFood = 0;
	[NonSerialized]
	public static int failstime = 0;
	[NonSerialized]
	public static int firstPlaces = 0;
	[NonSerialized]
	public static int secondPlaces = 0;
	[NonSerialized]
	public static int thirdPlaces = 0;
	[NonSerialized]
	public static int my4 = 0;
	[NonSerialized]
	public static int my5 = 0;
	[NonSerialized]
	public static int my6 = 0;
	[NonSerialized]
	public static int myTimes = 0;
	[NonSerialized]
	public static int moveTimes = 0;
	
	
	[NonSerialized]
	public static float[] mySpeed;
	[NonSerialized]
	public static float[] myRecovery;
	[NonSerialized]
	public static float[] myStamina;
	[NonSerialized]
	public static float[] mySpeedPower;
	
	
	[NonSerialized]
	public static int[] buyHorse;
	[NonSerialized]
	public static string[] horsename;
	[NonSerialized]
	public static int[] horsenamed;
	[NonSerialized]
	public static string[] horsesex;
	[NonSerialized]
	public static string[] horsehometown;
	[NonSerialized]
	public static int[] horsetame;
	[NonSerialized]
	public static int[] horsetame_max;
	[NonSerialized]
	public static int[] horsewinprice;
	
	
	
	[NonSerialized]
	public static float[] hSpeed;
	[NonSerialized]
	public static float[] tempSpeed;//0529
	
	[NonSerialized]
	public static float[] hSpeedAdd;
	[NonSerialized]
	public static float[] hPower;
	[NonSerialized]
	public static float[] hStamina;
	[NonSerialized]
	public static float[] hRecovery;
	[NonSerialized]
	public static float[] hResId;//2014 Feb
	[NonSerialized]
	public static int[] hTimes;
	[NonSerialized]
	public static int[] hLuck;
	
	[NonSerialized]
	public static int H_MONEY_DEF = 1000;
	[NonSerialized]
	public static int H_FOOD_DEF = 50;
	[NonSerialized]
	public static int H_FOOD_TIMES = 300;
	[NonSerialized]
	public static int H_FOOD_TIMEDEF = 30;
	[NonSerialized]
	public static int MY_HORSE_MAX = 8;
	[NonSerialized]
	public static int openStage = 1;
	
		//new parameter
	[NonSerialized]
	public static float H_ADD_MAX = 0.1F;
	[NonSerialized]
	public static float H_SPEED_BASE = 0.15F;
	/// <summary>
	/// Sets the length of every per-horse array allocated in initGambleOnlyFirstTime. That method
	/// always writes hHorse slots 0 to 5, so hHorse needs at least six entries.
	/// </summary>
	[NonSerialized]
	public static int H_MAX = 6;
	[NonSerialized]
	public static int H_POWER_MAX = 36;
	//0518
	[NonSerialized]
	public static float hMySpeedPower = 0.9F;
	[NonSerialized]
	public static int[] hSort;
	[NonSerialized]
	public static int[] hRunning;
	
	[NonSerialized]
	public static int hEnds;
	[NonSerialized]
	public static int hMySort;
	[NonSerialized]
	public static Texture2D[] hTexture;
	/// <summary>
	/// Scene horses indexed by horse number. Allocated once when null and rebound to horse1 to
	/// horse6 on every initGambleOnlyFirstTime call.
	/// </summary>
	[NonSerialized]
	public static Transform[] hHorse;
	

	[NonSerialized]
	public static int hStage = 1;
	[NonSerialized]
	public static int[] hStageM;
	[NonSerialized]
	public static int[] hStageD;
	[NonSerialized]
	public static int[] hStageG;
	[NonSerialized]
	public static int[] hStageF;
	[NonSerialized]
	public static int H_STAGE_MAX = 30;
	[NonSerialized]
	public static bool hStageDataInited;
	//new parameter
	//0509
	public Texture2D imgReduce;
	public Texture2D imgAdd;
	public GameObject horseLight;
	public GUISkin hosre_skin2;
	public GUISkin hosre_skin3;
	
	[NonSerialized]
	public static int curState = 1;
	[NonSerialized]
	public static int STATE_RACE = 1;
	[NonSerialized]
	public static int STATE_GAMBLE = 2;
	[NonSerialized]
	public static int STATE_GAMBLE_RACE = 3;
	[NonSerialized]
	public static int STATE_GAMBLE_RESULT = 4;
	
	[NonSerialized]
	public static int price = 100;
	[NonSerialized]
	public static int foods = 10;
	[NonSerialized]
	public static string hitStr = string.Empty;
	
	[NonSerialized]
	public static bool isReadyForGambleHorse = false;
	[NonSerialized]
	public static int nowHorseId = -1;
	/// <summary>
	/// Odds per horse. A first run seeds every horse at 3, and getCurBigrate only picks horses
	/// whose odds are above 3.5.
	/// </summary>
	[NonSerialized]
	public static float[] HORSE_RATE ;
	[NonSerialized]
	public static int curHorse = 0;
	[NonSerialized]
	public static byte[] curRateSort;
	[NonSerialized]
	public static float[] HORSE_RATE_TEMP;
	[NonSerialized]
	public static int HORSE_TOTAL_RATE;
	/// <summary>
	/// Cash staked on each horse this round. initGambleBeforeGame zeroes it, and getCurBigStack
	/// scans it.
	/// </summary>
	[NonSerialized]
	public static int[] curStake;
	/// <summary>
	/// Food staked on each horse this round. It is zeroed together with curStake and scanned by
	/// getCurBigFoodStack.
	/// </summary>
	[NonSerialized]
	public static int[] curFoodStake;
	[NonSerialized]
	public static int curRaceTrack;
	/// <summary>
	/// Per-horse win and loss counts. manualControlGamble adds them to tell whether the current
	/// horse has raced fewer than two times.
	/// </summary>
	[NonSerialized]
	public static int[] winRace;
	[NonSerialized]
	public static int[] loseRace;
	[NonSerialized]
	public static string[] GAMBLE_STRING;
	[NonSerialized]
	public static string[] GAMBLE_RESULT_STRING;
	[NonSerialized]
	public static int[] POS_GAMBLE_X;
	[NonSerialized]
	public static int[] POS_GAMBLE_RESULT_X;
	[NonSerialized]
	public static int[] POS_GAMBLE_Y;
	[NonSerialized]
	public static bool isGambleDataInited;
	
	//2014 Feb
	[NonSerialized]//2014 Feb
	public static int winW ;
	[NonSerialized]//2014 Feb
	public static int winH ;
	[NonSerialized]//2014 Feb
	public static int giftWindowX ;
	[NonSerialized]//2014 Feb
	public static int giftWindowY ;
	/// <summary>
	/// Starts at MAX_WIN_OFFSET on every initGambleOnlyFirstTime call. MIN_WIN_OFFSET and
	/// MID_WIN_OFFSET give the other stops.
	/// </summary>
	[NonSerialized]//2014 Feb
	public static int winOffset ;
	[NonSerialized]//2014 Feb
	public static int MAX_WIN_OFFSET ;
	[NonSerialized]//2014 Feb
	public static int MIN_WIN_OFFSET ;
	[NonSerialized]//2014 Feb
	public static int MID_WIN_OFFSET;
	//2014 Feb
	[NonSerialized]//0516
	public static float BASE_SPEED ;
	/// <summary>
	/// Base number of ticks between speed checks. With CHECK_BASE_TIME at 100, each horse gets 100
	/// plus an extra amount from CHECK_EXTRA_RAN_TIME.
	/// </summary>
	[NonSerialized]//0516
	public static int CHECK_BASE_TIME ;
	[NonSerialized]//0516
	public static int[] CHECK_BASE_TIME_EACH_HORSE ;
	/// <summary>
	/// Per-horse extra check time, computed in initHorseSpeedRelatedBeforeGamble from luck and from
	/// whether the horse carries the biggest bet.
	/// </summary>
	[NonSerialized]//0516
	public static int[] CHECK_EXTRA_RAN_TIME ;
	[NonSerialized]//0516
	public static int[] CHECK_CUR_TIME;
	
	[NonSerialized]//0517
	public static bool[] CHECK_isNeedToCheckSpeedUp;
	[NonSerialized]//0517
	public static int[] CHECK_curCheckingTime;
	
	[NonSerialized]//0516
	public static float ACCEL_BASE_SPEED ;
	/// <summary>
	/// Per-horse extra acceleration, scaled from ACCEL_BASE_SPEED by the horse's share of
	/// TOTAL_LUCK_POINT.
	/// </summary>
	[NonSerialized]//0516
	public static float[] ACCEL_EXTRA_RAN_SPEED ;
	[NonSerialized]//0516
	public static float[] ACCEL_CUR_SPEED;
	[NonSerialized]//0517
	public static float[] ACCEL_curAccelSpeed;
	[NonSerialized]//0516
	public static float ACCEL_SPEED_DOWN ;
	[NonSerialized]//0516
	public static bool[] IS_ACCEL_STATE ;
	
	/// <summary>
	/// Divisor for luck. A horse with luck 10 out of 100 gets one tenth of the base extra time and
	/// acceleration.
	/// </summary>
	[NonSerialized]
	public static int TOTAL_LUCK_POINT ;
	/// <summary>
	/// Luck per horse. A first run seeds it at 10; otherwise loadGambleData restores it.
	/// </summary>
	[NonSerialized]
	public static int[] LUCK_EACH_HORSE ;
	/// <summary>
	/// Six odds steps from 1.5 to 4.0 in steps of 0.5, one per finishing place index.
	/// </summary>
	[NonSerialized]
	public static float[] RATE_SORT;
	/// <summary>
	/// Distance placed on the finish line's z before each betting race.
	/// </summary>
	[NonSerialized]
	public static int TOTAL_RACE_LENGTH ;
	//0515
	[NonSerialized]
	public static int[] curHorseSort;
	[NonSerialized]
	public static int curGambleTime;
	/// <summary>
	/// Betting races played. Every MAX_PLAY_TIMES plays, starting at 0, a fresh set of
	/// curGambleIndex values is drawn.
	/// </summary>
	[NonSerialized]
	public static int curPlayTimes;
	[NonSerialized]
	public static int RAN_GAMBLE_INDEX;
	[NonSerialized]
	public static int MIN_LUCK_VALUE;
	[NonSerialized]
	public static int MAX_LUCK_VALUE;
	/// <summary>
	/// RAN_GAMBLE_INDEX distinct play numbers, drawn by getCurGambleIndex and matched against
	/// curPlayTimes.
	/// </summary>
	[NonSerialized]
	public static int[] curGambleIndex;
	[NonSerialized]
	public static int MAX_PLAY_TIMES ;
	[NonSerialized]//0516
	public static int horseShowPanelW;
	[NonSerialized]//0516
	public static int horseShowPanelH;
	//0516
	[NonSerialized]//0516
	public static int isGambleDataSaved;
	[NonSerialized]//0517
	public static float strBoxZ;
	[NonSerialized]//0517
	public static float speedBoxZ;
	[NonSerialized]//0517
	public static float foodBoxZ;
	[NonSerialized]//0517
	public static float moneyBoxZ;
	[NonSerialized]//0517
	public static float mushroomZ;
	[NonSerialized]//0517
	public static float trapBoxZ;
	[NonSerialized]//0517
	public static float camaraZ;
	[NonSerialized]//0517
	public static float road1Z;
	[NonSerialized]//0517
	public static float road2Z;

	[NonSerialized]//0520
	public static int hitTimes;
	[NonSerialized]//0520
	public static int curButtonType;
	[NonSerialized]//0520
	public static int BUTTON_W;
	[NonSerialized]//0520
	public static int BUTTON_H;
	[NonSerialized]//0520
	public static int BUTTON_OK = 1;
	[NonSerialized]//0520
	public static int BUTTON_BACK = 2;
	[NonSerialized]//0520
	public static int BUTTON_OK_BACK = 3;
	[NonSerialized]//0520
	public static bool isGamblePause;
	[NonSerialized]//0521
	public static int curGambleWinShowStep;
	[NonSerialized]//0521
	public static int STEP_0 = 0;
	[NonSerialized]//0521
	public static int STEP_1 = 1;
	[NonSerialized]//0521
	public static int STEP_2 = 2;
	[NonSerialized]//0521
	public static int STEP_3 = 3;
	[NonSerialized]//0521
	public static int STEP_4 = 4;
	[NonSerialized]//0521
	public static int STEP_5 = 5;
	
	[NonSerialized]//0521
	public static int curGambleWinShowSpeed;
	
	[NonSerialized]//0521
	public static bool is321Over;
	[NonSerialized]//0521
	static public bool fireup = true;//1.0
	
	//0523
	[NonSerialized]
	public static Vector3[] gamblehorseposition;//0523
	[NonSerialized]
	public static Vector3[] horseposition;//0523
	[NonSerialized]
	public static Vector3 horseman1position;//0523
	[NonSerialized]
	public static Vector3 jiangshiposition;//0523
	[NonSerialized]
	public static Vector3 tigerposition;//0523
	[NonSerialized]
	public static Vector3 mybugposition;//0523
	[NonSerialized]
	public static Vector3 arrowposition;//0523
	//0523
	[NonSerialized]
	public static int gambletimes;//0523
	
	//0524
	[NonSerialized]//0524
	public static int biaozhi;
	
	public Transform arrow;
	[NonSerialized]
	public static Vector3 arrowposition1;
	[NonSerialized]
	public static Vector3 arrowoffset;
	[NonSerialized]
	public static float horsemanoffset;
	public Transform arrow1;
	public Texture2D num1Imgsmall;
	public Texture2D num2Imgsmall;
	public Texture2D num3Imgsmall;
	//0526
	[NonSerialized]
	public static int unusual;

	public float curBeforeCamaraMoveLength;//openning aniamtion length
	[NonSerialized]
	public static int lastFinalTime;//game over time
	public GameObject jiantou2;
	public GameObject jiantou3;
	
	public bool isPosInited;
	public bool myIsPause;
	[NonSerialized]
	public static int mmTemp;
	[NonSerialized]
	public static int ssTemp;
	
	public int plv;
	
	public int indexOfImg;

	public long  curCounter;

	public int indexOfImg1;

	public long  curCounter2;

	public int indexOfImg2;

	public long  curCounter3;

	public int indexOfImg3;

	public long  curCounter4;

	public string myStr;

	public Game()
	{
		plv = -1;
		myStr = "init";
	}

	/// <summary>
	/// Resets the countdown-finished flag and sends the win display back to its first step, so a
	/// new round replays both from the start.
	/// </summary>
	public virtual void initGambleWinShow()
	{
		is321Over = false;
		
		curGambleWinShowStep = STEP_0;
	}
	
	/// <summary>
	/// Per-round reset. It needs initGambleOnlyFirstTime to have run first, because it reads
	/// hHorse, gamblehorseposition, curStake and curFoodStake, which that method allocates.
	/// </summary>
	public virtual void initGambleBeforeGame()
	{
		jiantou2.active = true;
		isGamblePause = false;
		
		// Rewinds and stops every horse before repositioning, so none keeps moving from the
		// previous race.
		Game.setAllHorseRewind();//0524
		Game.setAllHorsePlay(false);//0524
		
		this.initHorseStatusBeforeGamble();
		
		//0509
		int i ;//0509
		// Transform.position returns a copy, so the vector is changed and written back to move the
		// light to z = -300.
		Vector3 lightPosition = this.horseLight.transform.position;//0509
		lightPosition.z = -300;//0509
		this.horseLight.transform.position = lightPosition;//0509
		//0509
		for(i = 0 ; i < H_MAX ; i ++ )
		{
			curStake[i] = 0;
			curFoodStake[i] = 0;//2014 Feb
		}
		
		//0515
		Game.RTMAX = 300;
		moveTimes = 0;
		Game.BASE_SPEED = 0.6F;
		int j ;//0515
		// Puts each horse back on the spot recorded the first time initGambleOnlyFirstTime ran.
		for (j = 0 ; j < H_MAX ; j ++) {
			hHorse[j].position = gamblehorseposition[j];
		}
		//0508
		this.loadGambleData();
		
		//0508
		Game.myMoney = PlayerPrefs.GetInt("myMoney");
		Game.myFood = PlayerPrefs.GetInt("myFood");
		Game.myTimes = PlayerPrefs.GetInt("myTimes");
	}
	
	//0520
	public virtual void initGambleOnlyFirstTime()
	{
		this.initGambleWinShow();
		curHorse = 0;
		//0523
		Game.gambletimes = 0;//0523
		PlayerPrefs.SetInt("gambletimes",Game.gambletimes);//0523
		// Once the flag is set, later calls just rebind hHorse to the scene horses and reopen the
		// window at MAX_WIN_OFFSET. All the arrays and settings below are kept.
		if( isGambleDataInited )
		{
			
			winOffset = MAX_WIN_OFFSET;//0523
			//0512
			hHorse[0] = this.horse1;
			hHorse[1] = this.horse2;
			hHorse[2] = this.horse3;
			hHorse[3] = this.horse4;
			hHorse[4] = this.horse5;
			hHorse[5] = this.horse6;
			
			return ;
		}
		isGambleDataInited = true;//0517
		isGamblePause = false;//0520
		
		Game.horseShowPanelW = 500;//0520
		Game.horseShowPanelH = 35;//0520
		this.one_road_length = 90;//0520
		//2014 Feb
		ScreenDrawer.init();
		//2014 Feb
		
		//2014 Feb;
		winW = 600;
		winH = 590;
		//2014Feb
		MIN_WIN_OFFSET = (int)(15*ScreenDrawer.scale);
		MID_WIN_OFFSET= MIN_WIN_OFFSET*3;
		MAX_WIN_OFFSET = (int)(winW*ScreenDrawer.scale + MIN_WIN_OFFSET);
		winOffset = MAX_WIN_OFFSET;
		// Centres the window on screen using ScreenDrawer.w and ScreenDrawer.h as the screen size.
		giftWindowX = (int)((ScreenDrawer.w-winW)*ScreenDrawer.scale/2);
		// Example: with ScreenDrawer.h 800, winH 590 and scale 1, giftWindowY is (800 − 590) / 2 =
		// 105.
		giftWindowY = (int)((ScreenDrawer.h-winH)*ScreenDrawer.scale/2);
		//2014Feb
		
		BUTTON_W = (int)(200*ScreenDrawer.scale);
		BUTTON_H = (int)(60*ScreenDrawer.scale);
		
		// Keeps an existing array, so hHorse from an earlier scene is overwritten slot by slot
		// rather than reallocated.
		if ( hHorse == null )
			hHorse = new Transform[H_MAX];
		
		//0509
		hHorse[0] = this.horse1;
		hHorse[1] = this.horse2;
		hHorse[2] = this.horse3;
		hHorse[3] = this.horse4;
		hHorse[4] = this.horse5;
		hHorse[5] = this.horse6;
		//0509
		
		//0509
		gamblehorseposition = new Vector3[H_MAX];//0509
		int k;
		for(k = 0; k < H_MAX; k ++)
		{
			gamblehorseposition[k] = hHorse[k].position;
		}
		
		//0513
		HORSE_TOTAL_RATE = 21;//0515
		        
		HORSE_RATE = new float[ H_MAX ];
		
		curHorse = 0;

		curRateSort = new byte[H_MAX];
		//0519
		HORSE_RATE_TEMP = new float[H_MAX];
		
		
		
		// Column headers for the betting table and the result table.
		GAMBLE_STRING = new string[ 4 ];//0514
		GAMBLE_STRING[0] = "History";//0520
		GAMBLE_STRING[1] = "Odds";//0520
		GAMBLE_STRING[2] = "Stake";//0520
		GAMBLE_STRING[3] = "My Cash";//0520
		//0520
		GAMBLE_RESULT_STRING = new string[ 6 ];
		GAMBLE_RESULT_STRING[0] = "NO.";//0520
		GAMBLE_RESULT_STRING[1] = "Odds";//0520
		GAMBLE_RESULT_STRING[2] = "Stack";//0520
		GAMBLE_RESULT_STRING[3] = " + ";//0520
		GAMBLE_RESULT_STRING[4] = " - ";//0520
		GAMBLE_RESULT_STRING[5] = "Final Statistics:";//0520
		
		
		//new parameter
		curStake = new int[H_MAX];//0514
		curFoodStake = new int[H_MAX];//2014 Feb

		//0509
		POS_GAMBLE_X = new int[ 7 ] ;//0514
		//0509
		POS_GAMBLE_X[0] = 25;//0514
		//0509
		POS_GAMBLE_X[1] = 130;//0514
		//0509
		POS_GAMBLE_X[2] = 260;//0514
		//0509
		POS_GAMBLE_X[3] = 415;//0514
		//0509
		POS_GAMBLE_X[4] = 510;//0514
		//0509
		POS_GAMBLE_X[5] = 35;//0514
		//0509
		POS_GAMBLE_X[6] = 200;//0514
		
		POS_GAMBLE_RESULT_X = new int[ 4 ] ;//0514
		//0509
		POS_GAMBLE_RESULT_X[0] = 15;//0514
		//0509
		POS_GAMBLE_RESULT_X[1] = 100;//0514
		//0509
		POS_GAMBLE_RESULT_X[2] = 210;//0514
		//0509
		POS_GAMBLE_RESULT_X[3] = 280;//0514
		
		
		POS_GAMBLE_Y = new int[ 4 ] ;//0514
		//0509
		POS_GAMBLE_Y[0] = 80;//0514
		//0509
		POS_GAMBLE_Y[1] = 70;//0514
		//0509
		POS_GAMBLE_Y[2] = 65;//0514
		//0509
		POS_GAMBLE_Y[3] = 50;//0514
		//0509
		
		
		winRace = new int[H_MAX];//0514
		loseRace = new int[H_MAX];//0514
		
		//0515
		Game.TOTAL_RACE_LENGTH = 500;//0515
		Game.BASE_SPEED = 0.6F;//0515
		
		//0516
		Game.ACCEL_BASE_SPEED = 0.255F;//0516
		Game.CHECK_BASE_TIME = 100;//0516
		Game.TOTAL_LUCK_POINT = 100;//0516
		Game.RAN_GAMBLE_INDEX = 4;//0516
		Game.MIN_LUCK_VALUE = 10;//0516
		Game.MAX_LUCK_VALUE = 15;//0516
		Game.curGambleIndex = new int[ Game.RAN_GAMBLE_INDEX ];//0516
		Game.MAX_PLAY_TIMES = 20;//0516
		Game.ACCEL_SPEED_DOWN = 0.0007F;//0516
		
		
		Game.CHECK_BASE_TIME_EACH_HORSE = new int [ Game.H_MAX ];//0516
		Game.CHECK_EXTRA_RAN_TIME = new int[ Game.H_MAX ];//0516
		Game.CHECK_CUR_TIME = new int[ Game.H_MAX ];//0516
		Game.CHECK_isNeedToCheckSpeedUp = new bool[ Game.H_MAX ];//0517
		Game.CHECK_curCheckingTime = new int[ Game.H_MAX ];//0517
		
		//0516
		Game.ACCEL_EXTRA_RAN_SPEED = new float[ Game.H_MAX ];//0516
		Game.ACCEL_CUR_SPEED = new float[ Game.H_MAX ];//0516
		Game.ACCEL_curAccelSpeed = new float[ Game.H_MAX ];//0516
		Game.LUCK_EACH_HORSE = new int[ Game.H_MAX ];//0516
		Game.IS_ACCEL_STATE = new bool[ Game.H_MAX ];//0516
		
		Game.curHorseSort = new int[ Game.H_MAX ];//0517
		Game.RATE_SORT = new float[ Game.H_MAX ];//0517
		// Every horse starts with speed checks enabled and no acceleration, sort place or extra
		// timing left from an earlier race.
		int i;//0516
		for(i = 0 ; i < Game.H_MAX ; i ++)
		{
			Game.CHECK_BASE_TIME_EACH_HORSE[i] = 0;//0516
			Game.CHECK_EXTRA_RAN_TIME[i] = 0;//0516
			Game.CHECK_CUR_TIME[i] = 0;//0516
			Game.CHECK_isNeedToCheckSpeedUp[i] = true;//0517
			Game.CHECK_curCheckingTime[i] = 0;//0517
			Game.ACCEL_EXTRA_RAN_SPEED[i] = 0;//0516
			Game.ACCEL_CUR_SPEED[i] = 0;//0516
			Game.ACCEL_curAccelSpeed[i] = 0;//0516
			Game.IS_ACCEL_STATE[i] = false;//0516
			
			Game.curHorseSort[i] = 0;//0517
			Game.curRateSort[i] = 0;//0517
		}
		Game.RATE_SORT[0] = 1.5F;//0517
		Game.RATE_SORT[1] = 2.0F;//0517
		Game.RATE_SORT[2] = 2.5F;//0517
		Game.RATE_SORT[3] = 3.0F;//0517
		Game.RATE_SORT[4] = 3.5F;//0517
		Game.RATE_SORT[5] = 4.0F;//0517
		//0516
		Game.isGambleDataSaved = PlayerPrefs.GetInt("isGambleDataSaved");//0516
		if( Game.isGambleDataSaved == 0 )//0516
		{
			//0516
			Game.isGambleDataSaved = 1;//0516
			PlayerPrefs.SetInt("isGambleDataSaved",Game.isGambleDataSaved);//0516
			//0516
			Game.curPlayTimes = 0;//0516
			PlayerPrefs.SetInt("curPlayTimes",Game.curPlayTimes);//0516

			for(i = 0; i < Game.H_MAX; i ++)//0514
			{
				LUCK_EACH_HORSE[i] = 10;
				winRace[i] = 0;//0514
				loseRace[i] = 0;//0514
				
				HORSE_RATE[i] = 3;//0517
				
				this.saveGambleData();//0516
			}
		}else//0516
		{
			this.loadGambleData();//0516
		}
	}
	
	/// <summary>
	/// Entry point for a betting round. It runs both setup steps in order, zeroes and saves
	/// gambletimes again, lets dealWithHorseRateAfterGamble adjust the odds, and saves the result.
	/// </summary>
	public virtual void gambleStart()
	{
		this.initGambleOnlyFirstTime();
		this.initGambleBeforeGame();
		
		
		
		//0523
		Game.gambletimes = 0;//0523
		PlayerPrefs.SetInt("gambletimes",Game.gambletimes);//0523
		
		//0524
		this.dealWithHorseRateAfterGamble();//0524

		this.saveGambleData();
	}
	
	/// <summary>
	/// Mouse y counts up from the bottom of the screen, so it is flipped with ScreenDrawer.h into
	/// top-down coordinates. A press and a release in the same frame are both handled, press first.
	/// </summary>
	public virtual void gambleTouch()
	{
		//2014 Feb
		if (Input.GetMouseButtonDown (0))
			this.gambleTouchPressed((int)Input.mousePosition.x, (int)(ScreenDrawer.h-Input.mousePosition.y));
		if (Input.GetMouseButtonUp (0))
			this.gambleTouchReleased((int)Input.mousePosition.x, (int)(ScreenDrawer.h-Input.mousePosition.y));
		//2014 Feb
		
	}
	
	/// <summary>
	/// Prepares every horse's speed-check timing and extra acceleration for a betting race, then
	/// hands each horse to initHorseSpeedRelatedWhileGaming.
	/// </summary>
	public virtual void initHorseSpeedRelatedBeforeGamble()
	{
		// With MAX_PLAY_TIMES 20, new picks are drawn at plays 0, 20, 40 and so on, and reused for
		// the plays in between.
		if( Game.curPlayTimes == 0 || (Game.curPlayTimes%Game.MAX_PLAY_TIMES == 0) )
			this.getCurGambleIndex();

		int i;
		//0516
		int length = Game.TOTAL_RACE_LENGTH;
		Vector3 finishPos = finishLine.position;
		finishPos.z = length;
		finishLine.position = finishPos;
		
		
		
		curBeforeCamaraMoveLength = 0;
		
		for (i = 0; i < H_MAX; i++) {

			Game.CHECK_BASE_TIME_EACH_HORSE [i] = Game.CHECK_BASE_TIME;
			// Extra time is either 0 or CHECK_BASE_TIME, plus an integer luck share. Example: base
			// 100, luck 10, total 100 gives 100 * 10 / 100 = 10. The horse gets 10 when manual
			// control applies, it holds the biggest cash or food stake, it is the getCurBigrate
			// horse, and getRanFrom_0_100 returns above 30. Otherwise it gets 110.
			Game.CHECK_EXTRA_RAN_TIME [i] = (( this.manualControlGamble() &&
			                                	( i == this.getCurBigStack() && this.getCurBigStack() >= 0
			                                	|| i == this.getCurBigFoodStack() && this.getCurBigFoodStack() >= 0 ) && 
			                                 	( i == this.getCurBigrate() && this.getRanFrom_0_100() > 30 ) )?0:Game.CHECK_BASE_TIME ) + Game.CHECK_BASE_TIME * Game.LUCK_EACH_HORSE [i] / Game.TOTAL_LUCK_POINT;
			// Floating-point share of ACCEL_BASE_SPEED. Example: 0.255 * 10 / 100 = 0.0255 for a
			// horse with luck 10.
			Game.ACCEL_EXTRA_RAN_SPEED [i] = Game.ACCEL_BASE_SPEED * Game.LUCK_EACH_HORSE [i] / Game.TOTAL_LUCK_POINT;
			this.initHorseSpeedRelatedWhileGaming (i);
		}
	}
	
	/// <summary>
	/// Returns true outright while the current horse has fewer than two recorded races. After that,
	/// it needs this play to be one of the picked play numbers and getRanValue(RAN_GAMBLE_INDEX) to
	/// return 0.
	/// </summary>
	public virtual bool manualControlGamble()
	{
		return ( winRace[curHorse] + loseRace[curHorse] < 2 )?true:( this.isCurGambleRaceNeedToCheck() && this.getRanValue(Game.RAN_GAMBLE_INDEX) == 0 );
	}

	/// <summary>
	/// Linear scan of the RAN_GAMBLE_INDEX picks for one equal to curPlayTimes.
	/// </summary>
	public virtual bool isCurGambleRaceNeedToCheck()
	{
		int i = 0;
		for(;i < Game.RAN_GAMBLE_INDEX;i ++)
			if( Game.curGambleIndex[i] == Game.curPlayTimes )
				return true;
		return false;
	}
	
	/// <summary>
	/// Fills curGambleIndex with distinct values from getRanValue(MAX_PLAY_TIMES), using -1 to mark
	/// an empty slot.
	/// </summary>
	public virtual void getCurGambleIndex()
	{
		int i = 0;
		for(;i < Game.RAN_GAMBLE_INDEX;i ++)
			Game.curGambleIndex[i] = -1;
		
		bool isDuplicated = false;
		for(i = 0;i < Game.RAN_GAMBLE_INDEX;i ++)
		{
			// Draws again until the slot holds a value not used by an earlier slot. Example: draws
			// 7, 3, then 7 again; the repeat is cleared to -1 and redrawn. The loop can only
			// finish if the draws can yield RAN_GAMBLE_INDEX distinct values other than -1.
			while( Game.curGambleIndex[i] == -1 )
			{
				Game.curGambleIndex[i] = (int)this.getRanValue(Game.MAX_PLAY_TIMES);
				
				int j;
				for(j = 0; j < i;j++)
				{
					if( Game.curGambleIndex[i] == Game.curGambleIndex[j] )
						isDuplicated = true;
				}
				
				if( isDuplicated )
				{
					Game.curGambleIndex[i] = -1;
					isDuplicated = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the highest-numbered horse that carries any cash or food stake and has odds above
	/// 3.5. It returns 0 both when horse 0 is that horse and when no horse qualifies.
	/// </summary>
	public virtual int getCurBigrate()
	{
		int curIndex = 0;

		int i;
		for(i = 0;i < Game.H_MAX;i ++)
		{
			if( Game.curStake[i] > 0 ||  Game.curFoodStake[i] > 0 )//2014 Feb
			{
				if( !(Game.HORSE_RATE[i] <= 3.5F) )
				{
					curIndex = i;
				}
			}
		}
		return curIndex;
	}
	
	/// <summary>
	/// Index of the horse with the largest cash stake, or -1 when every stake is 0 or less.
	/// </summary>
	public virtual int getCurBigStack()
	{
		int curStake = 0;
		int curIndex = -1;

		
		int i;
		for(i = 0;i < Game.H_MAX;i ++)
		{
			// The strict comparison keeps the lowest index on a tie. Example: stakes {0, 50, 50,
			// 20, 0, 0} give 1.
			if( curStake < Game.curStake[i] )
			{
				curStake = Game.curStake[i];
				curIndex = i;
			}
		}
		return curIndex;
	}
	
	//2014 Feb
	public virtual int getCurBigFoodStack()
	{
		// Same scan as getCurBigStack but over food stakes: the lowest index wins ties, and -1
		// means no positive food stake.
		int curStake = 0;
		int curIndex = -1;

		
		int i;
		for(i = 0;i < Game.H_MAX;i ++)
		{
			if( curStake < Game.curFoodStake[i] )
			{
				curStake = Game.curFoodStake[i];
				curIndex = i;
			}
		}
		return curIndex;
	}
}
