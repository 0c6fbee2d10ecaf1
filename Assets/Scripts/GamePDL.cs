using System;
using UnityEngine;

/// <summary>
/// Drives the player's horse forward each frame, steers it sideways from keys or touch, recycles
/// the two road pieces ahead of it and runs the slow-down and dizzy countdowns.
/// </summary>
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
	static public GameObject[] obj;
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
	/// Until the accumulated distance reaches 10 the camera stays put and only the counter grows;
	/// after that every call shifts the camera by z.
	/// </summary>
	public void moveTheCamara(float z)
	{
		if (curBeforeCamaraMoveLength >= 10) {
			float cz = this.transform.position.z + z;
			Vector3 poi = this.transform.position;
			poi.z = cz;
			this.transform.position = poi;
		} else {
			curBeforeCamaraMoveLength += z;
		}
	}

	public void Start()
	{
		// The coin count is a random int in 50..59, since the int overload of Random.Range
		// excludes its upper bound.
		int vr = UnityEngine.Random.Range(50, 60);
		moneyBox = new Transform[vr];
		int cc = 30;
		obj = new GameObject[vr];
		horseposition = new Vector3[GamePDL.H_MAX];
		horseposition[0] = horse1.position;

		obj1 = (GameObject)Resources.Load("Object/Other/money", typeof(GameObject));
		int ts = 0;
		float zz = default(float);
		for (int i = 0; i < moneyBox.Length; i++) {
			// Once ts reaches cc (30), zz stops advancing, so every later coin reuses the last
			// row's z range and they bunch together there.
			if (ts < cc) {
				zz = horse1.position.z + 20 + ts * 20;
			}
			// Each coin lands at x in -6..5 and z in zz+30..zz+40; for ts = 2 that is 60 to 70
			// units past the horse.
			obj[i] = ((GameObject)(GameObject.Instantiate(obj1, new Vector3(UnityEngine.Random.Range(-6, 6), (float)0.8067284, UnityEngine.Random.Range(zz + 30, zz + 40)), Quaternion.identity)));
			ts++;
			moneyBox[i] = obj[i].transform;
			moneyBox[i].localScale = new Vector3((float)1.447899, (float)1.447899, (float)1.447899);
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
		int cc = 180;
		Vector3 vv = road1.position;
		vv.z = cc;
		road1.position = vv;
	}

	public void initGame()
	{
		string os = null;
		// Substring(0, 3) throws if the OS string is shorter than three characters.
		os = UnityEngine.SystemInfo.operatingSystem.Substring(0, 3);
		// Desktop platforms run at half the mobile speed and double RTMAX.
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
		// Throws if horse1 has no ParticleEmitter child, since pyy is used without a null check.
		ParticleEmitter pyy = (ParticleEmitter)hHorse[0].GetComponentInChildren(typeof(ParticleEmitter));
		pyy.emit = false;
		Vector3 v = this.transform.position;
		v.z = horse1.position.z + 3;
		this.transform.position = v;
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
		float ctdd;
		int id1, id2;
		// The camera is pinned 3 units ahead of the horse every frame, so moveTheCamara has no
		// lasting effect while this runs.
		float zz = horse1.position.z + 3;
		Vector3 v = this.transform.position;
		v.z = zz;
		this.transform.position = v;
		// Forward speed is per frame, not per second: 0.05 * gameSpeed, i.e. 0.1 at speed 2.
		float z1 = horse1.position.z + (0.05f * gameSpeed*1);
		Vector3 poi = horse1.position;
		poi.z = z1;
		horse1.position = poi;
		roadx++;
		nowd = (int)(getz()/one_road_length);
		// ctdd is the position inside a two-road cycle; the first half decides when road2 leaps
		// ahead, the second half when road1 does.
		ctdd = (getz()%(one_road_length*2));

		// The cast truncates, so pickups are re-placed while z % 170 lies in [60, 61), which can
		// span several frames and reroll each time.
		if((int)(getz()%170) == 60)
		{
			obposition();
		}

		if (ctdd <= one_road_length) {
			// id1 lands in [0, 2) when the horse is 48 to 50 units short of the end of the current
			// road length, and the road behind then jumps ahead.
			id1 = (int)(ctdd + 50) - one_road_length;
			if (id1 >= 0 && id1 < 2) {
				int z11 = one_road_length * (1 + nowd);
				Vector3 poq = road2.position;
				poq.z = z11;
				road2.position = poq;
			}
		} else {
			id2 = (int)(ctdd - one_road_length + 50) - one_road_length;
			if (id2 >= 0 && id2 < 2) {
				int z11 = one_road_length * (1 + nowd);
				Vector3 poq = road1.position;
				poq.z = z11;
				road1.position = poq;
			}
		}
		myHorseAI();

		// These run every frame, so droptime and dizzytime count frames, not seconds.
		dropSpeed();
		dizzychange();
	}

	public void obposition()
	{
		float cc = horse1.position.z+35;
		int aa = UnityEngine.Random.Range(-6, 6);
		Vector3 poii = mushroom.position;
		poii.x = aa;
		mushroom.position = poii;
		aa = UnityEngine.Random.Range(-6, 6);
		poii = trapBox.position;
		poii.x = aa;
		trapBox.position = poii;

		float z11 = UnityEngine.Random.Range(cc, cc+60);
		Vector3 poq = mushroom.position;
		poq.z = z11;
		mushroom.position = poq;

		z11 = UnityEngine.Random.Range(cc, cc+60);
		poq = trapBox.position;
		poq.z = z11;
		trapBox.position = poq;
	}

	public void addSpeed(int hid)
	{
	}

	public void dropSpeed()
	{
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

	/// <summary>
	/// A release on the left (dx &lt; 300) recentres steering; elsewhere it ends the rush touch.
	/// </summary>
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
		int aa = 0;
		if (dx < 250) {
			isCtrlMode = true;
			float hh = dy - (ScreenDrawer.h - 188 * ScreenDrawer.scale - 20 * ScreenDrawer.scale);
			// kk is a fifth of the 188 * scale high strip.
			float kk = 188 * ScreenDrawer.scale / 5;
			// The band index is clamped to 0..4, but the up/down flags use the raw aa, so values
			// outside the range still steer.
			aa = (int)((hh) / kk);
			ctrlFid = aa;
			if (ctrlFid < 0)
				ctrlFid = 0;
			if (ctrlFid > 4)
				ctrlFid = 4;
			touchDDown = false;
			touchUDown = false;
			if (aa < 2)
				touchDDown = true;
			if (aa > 2)
				touchUDown = true;
		}
	}

	public void myHorseAI()
	{
		//按鍵輸入
		if (gOver) {
			rushFid = 0;
			ctrlFid = 2;
			return;
		} else {
			// While dizzy the up and down keys are swapped relative to the normal branch below.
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
			int zs = 0;
			if (touchUDown) {
				// Sideways movement is confined to x between -6.4 and 6 by these bounds checks,
				// give or take one step.
				if (horse1.position.x < 6)
				{
					if (hRunning[zs] == 1) {
						float dd = horse1.position.x + 0.05f * gameSpeed;
						Vector3 vv = horse1.position;
						vv.x = dd;
						horse1.position = vv;
					}
				}
			}
			if (touchDDown) {
				if (horse1.position.x > -6.4f)
				{
					if (hRunning[zs] == 1) {
						float dd = horse1.position.x - 0.05f * gameSpeed;
						Vector3 vv = horse1.position;
						vv.x = dd;
						horse1.position = vv;
					}
				}
			}
		}
	}
}
