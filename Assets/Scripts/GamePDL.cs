/*
 * Drives a single-horse runner along the z axis. Start scatters coins ahead of horse1 and sets up
 * ScreenDrawer. Each Update pins the camera ahead of the horse, moves the horse forward, leapfrogs
 * road1 and road2, and sometimes reshuffles the mushroom and trapBox. It then runs steering and
 * the two frame timers. Steering state is shared between the keyboard path in myHorseAI and the
 * touch handlers, and dropSpeed overrides gameSpeed.
 */
using System;
using UnityEngine;

public class GamePDL : MonoBehaviour
{
	public Transform horse1;

	static public bool touchUDown;
	static public int[] hRunning;
	static public int ctrlFid = 2;
	static public int rushFid = 0;
	static public int RTMAX = 300;
	public int Mycash = 0;
	static public float gameSpeed = 2;
	static public float GAME_SPEED = 2;
	public Transform road1, road2;
	static public Transform[] moneyBox;
	public Transform mushroom;
	public Transform trapBox;
	static public GameObject[] coins;
	public GameObject obj1;
	static public Transform[] hHorse;
	public int one_road_length;
	public int target_startz;
	public int roadx;
	public int nowd;
	public int readyTimes;
	static public int H_MAX = 6;
	static public float camaraZ;
	static public float road1Z;

	static public int droptime;
	static public int dizzytime;
	public GameObject horseLight;
	public Texture2D main;

	public bool gOver;
	public bool dizzy;
	public float curBeforeCamaraMoveLength;
	public bool touchDDown;
	public bool isCtrlMode;
	public bool rushTouched;
	static public Vector3[] horseposition;

	/// <summary>
	/// With z = 4 per call the total goes 4, 8, 12 with no camera move, because the call that
	/// crosses 10 only adds; from the fourth call the camera moves 4 each time.
	/// </summary>
	public void moveTheCamara(float z)
	{
		if (curBeforeCamaraMoveLength >= 10) {
			float cameraZ = this.transform.position.z + z;
			Vector3 position = this.transform.position;
			position.z = cameraZ;
			this.transform.position = position;
		} else {
			curBeforeCamaraMoveLength += z;
		}
	}

	public void Start()
	{
		// Range with ints excludes the upper bound, so there are 50 to 59 coins, and moneyBox[i]
		// is always coins[i]'s transform.
		int coinCount = UnityEngine.Random.Range(50, 60);
		moneyBox = new Transform[coinCount];
		int rowCap = 30;
		coins = new GameObject[coinCount];
		horseposition = new Vector3[GamePDL.H_MAX];
		horseposition[0] = horse1.position;

		obj1 = (GameObject)Resources.Load("Object/Other/money", typeof(GameObject));
		int row = 0;
		float rowZ = default(float);
		for (int i = 0; i < moneyBox.Length; i++) {
			// Once row reaches rowCap (30), rowZ stops advancing, so every later coin reuses the
			// last row's z range and they bunch together there.
			if (row < rowCap) {
				rowZ = horse1.position.z + 20 + row * 20;
			}
			// Each coin lands at x in -6..5 and z in rowZ+30..rowZ+40; for row = 2 that is 60 to 70
			// units past the horse.
			coins[i] = (GameObject)GameObject.Instantiate(obj1, new Vector3(UnityEngine.Random.Range(-6, 6), 0.8067284f, UnityEngine.Random.Range(rowZ + 30, rowZ + 40)), Quaternion.identity);
			row++;
			moneyBox[i] = coins[i].transform;
			moneyBox[i].localScale = new Vector3(1.447899f, 1.447899f, 1.447899f);
		}
		hRunning = new int[] { 1 };
		ScreenDrawer.init();
	}

	 public void OnGUI()
	{
		GUI.Label(new Rect(20 * ScreenDrawer.scale, 35 * ScreenDrawer.scale, 300 * ScreenDrawer.scale, 36), "My Money: "+Mycash.ToString());
		GUI.Label(new Rect(20 * ScreenDrawer.scale, 75 * ScreenDrawer.scale, 300 * ScreenDrawer.scale, 36), "wo z: "+this.transform.position.z.ToString());
		GUI.Label(new Rect(20 * ScreenDrawer.scale, 115 * ScreenDrawer.scale, 300 * ScreenDrawer.scale, 36), "wo x: "+horse1.position.x.ToString());
		GUI.Label(new Rect(20 * ScreenDrawer.scale, 155 * ScreenDrawer.scale, 300 * ScreenDrawer.scale, 36), "droptime: "+droptime.ToString());
		GUI.Label(new Rect(20 * ScreenDrawer.scale, 195 * ScreenDrawer.scale, 300 * ScreenDrawer.scale, 36), "dizzytime: "+dizzytime.ToString());
	}

	public void initRoad()
	{
		int roadZ = 180;
		Vector3 position = road1.position;
		position.z = roadZ;
		road1.position = position;
	}

	public void initGame()
	{
		// Reads the first three characters of the OS string; on Windows or macOS GAME_SPEED is
		// overwritten with 1, so later calls there keep 1.
		string os = UnityEngine.SystemInfo.operatingSystem.Substring(0, 3);
		if (os == "Win" || os == "Mac") {
			gameSpeed = GAME_SPEED = 1;
			RTMAX = 600;
		} else {
			gameSpeed = GAME_SPEED;
			RTMAX = 300;
		}
	}

	public bool initRaceStart(int stage)
	{
		initGame();
		if (hHorse == null) {
			hHorse = new Transform[1];
		}
		hHorse[0] = horse1;
		// Throws if horse1 has no ParticleEmitter child, since emitter is used without a null
		// check.
		ParticleEmitter emitter = (ParticleEmitter)hHorse[0].GetComponentInChildren(typeof(ParticleEmitter));
		emitter.emit = false;
		Vector3 cameraPosition = this.transform.position;
		cameraPosition.z = horse1.position.z + 3;
		this.transform.position = cameraPosition;
		target_startz = (int)getz();
		obposition();
		return true;
	}
	 
	public float getz()
	{
		return horse1.position.z;
	}

	public void Update()
	{
		float cycleOffset;
		int distance1, distance2;
		// The camera is placed from the z before this frame's step: horse at 10 with gameSpeed 2
		// gives camera 13 and horse 10.1.
		float cameraZ = horse1.position.z + 3;
		Vector3 cameraPosition = this.transform.position;
		cameraPosition.z = cameraZ;
		this.transform.position = cameraPosition;
		float horseZ = horse1.position.z + (0.05f * gameSpeed*1);
		Vector3 horsePosition = horse1.position;
		horsePosition.z = horseZ;
		horse1.position = horsePosition;
		roadx++;
		nowd = (int)(getz()/one_road_length);
		// cycleOffset is the position inside a two-road cycle; the first half decides when road2
		// leaps ahead, the second half when road1 does.
		cycleOffset = (getz()%(one_road_length*2));

		// True for every frame whose z lies in [60, 61) of each 170-unit span, so at 0.1 per frame
		// obstacles reshuffle about ten frames running.
		if((int)(getz()%170) == 60)
		{
			obposition();
		}

		if (cycleOffset <= one_road_length) {
			// distance1 lands in [0, 2) when the horse is 48 to 50 units short of the end of the
			// current road length, and the road behind then jumps ahead.
			distance1 = (int)(cycleOffset + 50) - one_road_length;
			if (distance1 >= 0 && distance1 < 2) {
				// With one_road_length 100 and z 51, cycleOffset is 51 and distance1 is 101 - 100
				// = 1, so road2 moves to 100, the start of the next length.
				int roadZ = one_road_length * (1 + nowd);
				Vector3 roadPosition = road2.position;
				roadPosition.z = roadZ;
				road2.position = roadPosition;
			}
		} else {
			// With z 151, nowd is 1 and distance2 = (int)(151 - 100 + 50) - 100 = 1, so road1
			// moves to 200.
			distance2 = (int)(cycleOffset - one_road_length + 50) - one_road_length;
			if (distance2 >= 0 && distance2 < 2) {
				int roadZ = one_road_length * (1 + nowd);
				Vector3 roadPosition = road1.position;
				roadPosition.z = roadZ;
				road1.position = roadPosition;
			}
		}
		myHorseAI();

		dropSpeed();
		dizzychange();
	}

	public void obposition()
	{
		float startZ = horse1.position.z+35;
		// Each object gets an integer x from -6 to 5 and a z 35 to 95 ahead of the horse, drawn
		// separately, so they can overlap.
		int lane = UnityEngine.Random.Range(-6, 6);
		Vector3 lanePosition = mushroom.position;
		lanePosition.x = lane;
		mushroom.position = lanePosition;
		lane = UnityEngine.Random.Range(-6, 6);
		lanePosition = trapBox.position;
		lanePosition.x = lane;
		trapBox.position = lanePosition;

		float boxZ = UnityEngine.Random.Range(startZ, startZ+60);
		Vector3 boxPosition = mushroom.position;
		boxPosition.z = boxZ;
		mushroom.position = boxPosition;

		boxZ = UnityEngine.Random.Range(startZ, startZ+60);
		boxPosition = trapBox.position;
		boxPosition.z = boxZ;
		trapBox.position = boxPosition;
	}

	public void addSpeed(int hid)
	{
	}

	public void dropSpeed()
	{
		// A droptime of n holds gameSpeed at 1 for n frames; full speed returns the frame after it
		// reaches 0.
		if (droptime > 0) {
			droptime--;
			gameSpeed = 1;
		} else {
			// Speed goes back to the platform's speed that initGame chose.
			gameSpeed = GAME_SPEED;
		}
	}

	public void dizzychange()
	{
		if (dizzytime > 0) {
			dizzytime--;
			dizzy = true;
		} else {
			dizzy = false;
		}
	}

	public void rushSpeed() {
		addSpeed(0);
	}

	public void touchReleased(int dx, int dy)
	{
		rushFid = 0;
		if (dx < 300) {
			ctrlFid = 2;
			touchDDown = false;
			touchUDown = false;
			isCtrlMode = false;
		} else {
			rushTouched = false;
		}
	}

	public void touchMoved(int dx, int dy)
	{
		int band = 0;
		// Only touches left of x 250 steer, while touchReleased uses 300, so a touch between 250
		// and 300 never steers but its release still resets steering.
		if (dx < 250) {
			isCtrlMode = true;
			// offset is dy measured from the top of a 188 * scale strip whose bottom is 20 * scale
			// above ScreenDrawer.h; with scale 1 and h 600 the strip starts at 392 and dy 500
			// gives band 2.
			float offset = dy - (ScreenDrawer.h - 188 * ScreenDrawer.scale - 20 * ScreenDrawer.scale);
			// bandHeight is a fifth of the 188 * scale high strip.
			float bandHeight = 188 * ScreenDrawer.scale / 5;
			// The band index is clamped to 0..4, but the up/down flags use the raw band, so values
			// outside the range still steer.
			band = (int)((offset) / bandHeight);
			ctrlFid = band;
			if (ctrlFid < 0)
				ctrlFid = 0;
			if (ctrlFid > 4)
				ctrlFid = 4;
			touchDDown = false;
			touchUDown = false;
			// The int cast truncates toward zero, so offsets just above the strip also give band
			// 0; band 0 or 1 lowers x, band 3 or 4 raises it.
			if (band < 2)
				touchDDown = true;
			if (band > 2)
				touchUDown = true;
		}
	}

	public void myHorseAI()
	{
		//按鍵輸入
		if (gOver) {
			// After game over no keys are read and steering stays neutral.
			rushFid = 0;
			ctrlFid = 2;
			return;
		} else {
			// While dizzy the arrow mapping is the reverse of the one below; only one key press is
			// taken per frame, Space first, but each release is checked.
			if (dizzy) {
				if (Input.GetKeyDown(KeyCode.Space)) {
					rushFid = 1;
					rushSpeed();
				} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
					ctrlFid = 0;
					touchDDown = true;
				} else if (Input.GetKeyDown(KeyCode.UpArrow)) {
					ctrlFid = 4;
					touchUDown = true;
				}
				if (Input.GetKeyUp(KeyCode.Space)) {
					rushFid = 0;
				}
				if (Input.GetKeyUp(KeyCode.DownArrow)) {
					touchDDown = false;
					ctrlFid = 2;
				}
				if (Input.GetKeyUp(KeyCode.UpArrow)) {
					touchUDown = false;
					ctrlFid = 2;
				}
			} else {
				if (Input.GetKeyDown(KeyCode.Space)) {
					rushFid = 1;
					rushSpeed();
				} else if (Input.GetKeyDown(KeyCode.UpArrow)) {
					ctrlFid = 0;
					touchDDown = true;
				} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
					ctrlFid = 4;
					touchUDown = true;
				} 
				if (Input.GetKeyUp(KeyCode.Space)) {
					rushFid = 0;
				}
				if (Input.GetKeyUp(KeyCode.UpArrow)) {
					touchDDown = false;
					ctrlFid = 2;
				}
				if (Input.GetKeyUp(KeyCode.DownArrow)) {
					touchUDown = false;
					ctrlFid = 2;
				}
			}
			int horseIndex = 0;
			if (touchUDown) {
				// The bound is checked before the step, so x can end just past it: 5.95 plus 0.1
				// gives 6.05.
				if (horse1.position.x < 6)
				{
					if (hRunning[horseIndex] == 1) {
						float x = horse1.position.x + 0.05f * gameSpeed;
						Vector3 position = horse1.position;
						position.x = x;
						horse1.position = position;
					}
				}
			}
			if (touchDDown) {
				if (horse1.position.x > -6.4f)
				{
					if (hRunning[horseIndex] == 1) {
						float x = horse1.position.x - 0.05f * gameSpeed;
						Vector3 position = horse1.position;
						position.x = x;
						horse1.position = position;
					}
				}
			}
		}
	}
}
