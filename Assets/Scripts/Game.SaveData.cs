/*
 * Saves and restores race game state and prepares a scene when it starts. saveGame writes the
 * player's totals and per-horse stats from static fields into PlayerPrefs under fixed keys.
 * k_getTimestamp builds a seconds-like counter from the local clock and, while isPause is set,
 * pushes startTime forward by the time elapsed since its previous call. Start loads the power
 * textures, gathers the six horse transforms, records their starting positions, then either sets
 * up the gambling view or runs the normal race initialization.
 */
using UnityEngine;
using System;

public partial class Game : MonoBehaviour
{
	public static void saveGame()
	{
		PlayerPrefs.SetInt ("dataInitedtonewhorse",dataInitedtonewhorse);
		// The flag is set to 1 on every save, so it is already present the first time any progress
		// is stored.
		PlayerPrefs.SetInt ("dataInited",1);
		
		PlayerPrefs.SetInt ("myPts", myPts);
		PlayerPrefs.SetInt ("myMoney", myMoney);
		PlayerPrefs.SetInt ("myFood", myFood);
		PlayerPrefs.SetInt ("starslevel", starslevel);
		PlayerPrefs.SetInt ("my1", firstPlaces);
		PlayerPrefs.SetInt ("my2", secondPlaces);
		PlayerPrefs.SetInt ("my3", thirdPlaces);
		PlayerPrefs.SetInt ("myTimes", myTimes);
		PlayerPrefs.SetInt ("openStage", openStage);
		
		// Keys are numbered from 1, so i = 0 writes "my1Speed", "my1horsefood" and so on. These
		// are separate keys from the plain "my1" used for first places.
		for (int i = 0; i < MY_HORSE_MAX; i++) {
			PlayerPrefs.SetFloat ("my" + (i + 1) + "Speed", mySpeed [i]);
			PlayerPrefs.SetFloat ("my" + (i + 1) + "Recovery", myRecovery [i]);
			PlayerPrefs.SetFloat ("my" + (i + 1) + "Stamina", myStamina [i]);
			PlayerPrefs.SetFloat ("my" + (i + 1) + "SpeedPower", mySpeedPower [i]);
			PlayerPrefs.SetInt ("my" + (i + 1) + "horsefood", myhorsefood [i]);
			PlayerPrefs.SetInt ("my" + (i + 1) + "horsetame", horsetame [i]);
			PlayerPrefs.SetInt ("my" + (i + 1) + "horsewinprice", horsewinprice [i]);

		}
	}
	
	public static int k_getTimestamp()
	{
		System.DateTime now = System.DateTime.Now;
	 	int year = now.Year;
        	int month = now.Month;
        	int day = now.Day;
        	int hh = now.Hour;
        	int mm = now.Minute;
        	int ss = now.Second;
	
		// Packs the current time into seconds with every month counted as 31 days and every year
		// as 12 such months, so values only grow; for example, 10:00:05 gives 5 + 0 + 36000 =
		// 36005 before the day, month and year terms.
		int currTimestamp = ss + mm * 60 + hh * 3600 + day * 86400 + month * 2678400 + (year - 2000) * 32140800;
		
		if (isPause == true) {			//本局游戏暂停过了，那么开始时间需要加上这段暂停的时间,防通过作弊改时间骗取奖励
			startTime += (currTimestamp - Game.lastFinalTime);		//将暂停时间累加到开始时间上，使项目开始运行时间实际是项目开始运行时间+累加的暂停时间
		}
		// Storing the value on each call means the next paused call adds only the gap since this
		// one. For example, with a last value of 100 and a current value of 130, startTime grows
		// by 30.
		Game.lastFinalTime = currTimestamp;
		return currTimestamp;
	
	}
	
	void Start()
	{	
		power36Img = new Texture2D[13];
		powerImgNum = new Texture2D[13];
		
		for (int i = 0; i < 13; i++) {
        		// Power textures are named in steps of three, so i = 4 loads "GUI/Power12" and
        		// "GUI/p4".
        		power36Img[i] = (Texture2D)Resources.Load("GUI/Power" + 3*i, typeof(Texture2D)); 
		        powerImgNum[i] = (Texture2D)Resources.Load("GUI/p" + i, typeof(Texture2D)); 
		}
		
		myStr = SystemInfo.operatingSystem;
		
		hHorse = new Transform[6];
		hHorse[0] = horse1;
		hHorse[1] = horse2;
		hHorse[2] = horse3;
		hHorse[3] = horse4;
		hHorse[4] = horse5;
		hHorse[5] = horse6;
		
		
		if (!isPosInited) {
			isPosInited = true;
			// H_MAX cannot exceed 6, because hHorse holds only six entries.
			horseposition = new Vector3[H_MAX];
			for (int j = 0; j < H_MAX; j++) {
				horseposition [j] = hHorse [j].position;
			}
			
		}
		
		horseman1position = horse1Man.position;
		horsemanoffset = horse1Man.position.z - hHorse[0].position.z;
		jiangshiposition = jiangshi.position;
		
		arrowposition1 = arrow1.position;
		
		jiantou3.active = false;
		
		fireup = true;
		MainScene.hitTimes = 0;
		
		times = Time.time;
		
		if (curState == STATE_GAMBLE) {				//如果是玩猜马场景
			
			jiantou2.active = true;
			
			// Transform.position returns a copy, so each changed axis has to be written back to
			// take effect.
			Vector3 temppoint = arrow.position;
			temppoint.x = -5.1F;
			arrow.position = temppoint;
			
			temppoint = arrow.position;
			temppoint.y = 6.5F;
			arrow.position = temppoint;
			
			temppoint = arrow.position;
			temppoint.z = -0.57F;
			arrow.position = temppoint;
			
			temppoint = arrow1.position;
			temppoint.z = -100F;
			arrow1.position = temppoint;

    			getCurGambleIndex();
    			
			gambleStart();
			
			curPlayTimes = 0;
			
		} else {
			ScreenDrawer.init();
			initGameData();
			this.initGame();
			this.initRaceStart(Game.hStage);
			Resources.UnloadUnusedAssets();
		}
	}
}
