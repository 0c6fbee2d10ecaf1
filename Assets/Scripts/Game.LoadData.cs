/*
 * Builds the static stage and horse tables and loads the save from Unity's PlayerPrefs into the
 * static fields of Game. initGameData fills the in-memory tables and allocates the per-horse
 * arrays that loadGame then writes into, so it must run first. loadGame reads five "dataInited…"
 * flags and runs each matching init method once to write default keys; each of those methods
 * writes its own flag as 1, so later launches skip it. After that, loadGame copies the stored
 * values into the fields, one set per horse index.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Fills fixed tables that don't depend on the save: four per-stage int tables, map
    /// coordinates, ids and names, and per-horse default and limit stats. It indexes stages 0..29
    /// and horses 0..7, so H_STAGE_MAX must be at least 30 and MY_HORSE_MAX at least 8, or an
    /// assignment throws IndexOutOfRangeException.
    /// </summary>
    public static void initGameData()
    {
        // The static flag makes repeat calls do nothing. mapname therefore holds the
        // MainScene.txts strings from the first call, and later changes to that array don't reach
        // it.
        if (hStageDataInited) {return;}
        // Each stage table holds two runs of 15 entries, indices 0..14 and 15..29, and the second
        // run starts over at a low value.
        hStageM = new int[H_STAGE_MAX];
        hStageM[0] = 300;
        hStageM[1] = 400;
        hStageM[2] = 500;
        hStageM[3] = 600;
        hStageM[4] = 700;
        hStageM[5] = 700;
        hStageM[6] = 750;
        hStageM[7] = 750;
        hStageM[8] = 800;
        hStageM[9] = 800;
        hStageM[10] = 800;
        hStageM[11] = 800;
        hStageM[12] = 900;
        hStageM[13] = 900;
        hStageM[14] = 990;
        hStageM[15] = 300;
        hStageM[16] = 400;
        hStageM[17] = 500;
        hStageM[18] = 600;
        hStageM[19] = 700;
        hStageM[20] = 700;
        hStageM[21] = 750;
        hStageM[22] = 750;
        hStageM[23] = 800;
        hStageM[24] = 800;
        hStageM[25] = 600;
        hStageM[26] = 700;
        hStageM[27] = 750;
        hStageM[28] = 800;
        hStageM[29] = 990;
        // Apart from indices 0 and 15 (where this is 0), every hStageG entry below is exactly
        // twice the hStageD entry at the same index, e.g. index 3: 800 here, 1600 in hStageG.
        hStageD = new int[H_STAGE_MAX];
        hStageD[0] = 0;
        hStageD[1] = 300;
        hStageD[2] = 500;
        hStageD[3] = 800;
        hStageD[4] = 1200;
        hStageD[5] = 1500;
        hStageD[6] = 1800;
        hStageD[7] = 2400;
        hStageD[8] = 3000;
        hStageD[9] = 3600;
        hStageD[10] = 4500;
        hStageD[11] = 5200;
        hStageD[12] = 6000;
        hStageD[13] = 7000;
        hStageD[14] = 8200;
        hStageD[15] = 0;
        hStageD[16] = 800;
        hStageD[17] = 1600;
        hStageD[18] = 3000;
        hStageD[19] = 4000;
        hStageD[20] = 4000;
        hStageD[21] = 5000;
        hStageD[22] = 6500;
        hStageD[23] = 7800;
        hStageD[24] = 9000;
        hStageD[25] = 10000;
        hStageD[26] = 12000;
        hStageD[27] = 15000;
        hStageD[28] = 18000;
        hStageD[29] = 22000;
        hStageG = new int[H_STAGE_MAX];
        hStageG[0] = 100;
        hStageG[1] = 600;
        hStageG[2] = 1000;
        hStageG[3] = 1600;
        hStageG[4] = 2400;
        hStageG[5] = 3000;
        hStageG[6] = 3600;
        hStageG[7] = 4800;
        hStageG[8] = 6000;
        hStageG[9] = 7200;
        hStageG[10] = 9000;
        hStageG[11] = 10400;
        hStageG[12] = 12000;
        hStageG[13] = 14000;
        hStageG[14] = 16400;
        hStageG[15] = 600;
        hStageG[16] = 1600;
        hStageG[17] = 3200;
        hStageG[18] = 6000;
        hStageG[19] = 8000;
        hStageG[20] = 8000;
        hStageG[21] = 10000;
        hStageG[22] = 13000;
        hStageG[23] = 15600;
        hStageG[24] = 18000;
        hStageG[25] = 20000;
        hStageG[26] = 24000;
        hStageG[27] = 30000;
        hStageG[28] = 36000;
        hStageG[29] = 44000;
        // Never decreases within each run: 0 up to 10 for indices 0..14, and 3 up to 20 for
        // 15..29.
        hStageF = new int[H_STAGE_MAX];
        hStageF[0] = 0;
        hStageF[1] = 1;
        hStageF[2] = 2;
        hStageF[3] = 3;
        hStageF[4] = 4;
        hStageF[5] = 5;
        hStageF[6] = 6;
        hStageF[7] = 7;
        hStageF[8] = 8;
        hStageF[9] = 8;
        hStageF[10] = 8;
        hStageF[11] = 8;
        hStageF[12] = 9;
        hStageF[13] = 9;
        hStageF[14] = 10;
        hStageF[15] = 3;
        hStageF[16] = 4;
        hStageF[17] = 5;
        hStageF[18] = 6;
        hStageF[19] = 7;
        hStageF[20] = 7;
        hStageF[21] = 8;
        hStageF[22] = 8;
        hStageF[23] = 10;
        hStageF[24] = 10;
        hStageF[25] = 12;
        hStageF[26] = 14;
        hStageF[27] = 15;
        hStageF[28] = 16;
        hStageF[29] = 20;
        // Four parallel arrays indexed by stage. Entry i takes its name from MainScene.txts[172 +
        // i], so index 0 reads 172 and index 29 reads 201. MainScene.txts must therefore be filled
        // with at least 202 entries before this runs. mapid is 1 or 2 for indices 0..14 and 3 or 4
        // for 15..29.
        mapx = new int[H_STAGE_MAX];
        mapy = new int[H_STAGE_MAX];
        mapid = new int[H_STAGE_MAX];
        mapname = new string[H_STAGE_MAX];
        mapx[0] = 804;
        mapy[0] = 454;
        mapid[0] = 2;
        mapname[0] = MainScene.txts[172];
        mapx[1] = 716;
        mapy[1] = 424;
        mapid[1] = 1;
        mapname[1] = MainScene.txts[173];
        mapx[2] = 675;
        mapy[2] = 350;
        mapid[2] = 1;
        mapname[2] = MainScene.txts[174];
        mapx[3] = 615;
        mapy[3] = 297;
        mapid[3] = 2;
        mapname[3] = MainScene.txts[175];
        mapx[4] = 459;
        mapy[4] = 394;
        mapid[4] = 2;
        mapname[4] = MainScene.txts[176];
        mapx[5] = 434;
        mapy[5] = 267;
        mapid[5] = 2;
        mapname[5] = MainScene.txts[177];
        mapx[6] = 251;
        mapy[6] = 440;
        mapid[6] = 2;
        mapname[6] = MainScene.txts[178];
        mapx[7] = 222;
        mapy[7] = 333;
        mapid[7] = 2;
        mapname[7] = MainScene.txts[179];
        mapx[8] = 186;
        mapy[8] = 259;
        mapid[8] = 1;
        mapname[8] = MainScene.txts[180];
        mapx[9] = 122;
        mapy[9] = 241;
        mapid[9] = 1;
        mapname[9] = MainScene.txts[181];
        mapx[10] = 177;
        mapy[10] = 191;
        mapid[10] = 1;
        mapname[10] = MainScene.txts[182];
        mapx[11] = 381;
        mapy[11] = 195;
        mapid[11] = 1;
        mapname[11] = MainScene.txts[183];
        mapx[12] = 496;
        mapy[12] = 185;
        mapid[12] = 2;
        mapname[12] = MainScene.txts[184];
        mapx[13] = 619;
        mapy[13] = 220;
        mapid[13] = 1;
        mapname[13] = MainScene.txts[185];
        mapx[14] = 684;
        mapy[14] = 254;
        mapid[14] = 1;
        mapname[14] = MainScene.txts[186];
        mapx[15] = 744;
        mapy[15] = 467;
        mapid[15] = 3;
        mapname[15] = MainScene.txts[187];
        mapx[16] = 681;
        mapy[16] = 353;
        mapid[16] = 4;
        mapname[16] = MainScene.txts[188];
        mapx[17] = 666;
        mapy[17] = 224;
        mapid[17] = 4;
        mapname[17] = MainScene.txts[189];
        mapx[18] = 572;
        mapy[18] = 330;
        mapid[18] = 3;
        mapname[18] = MainScene.txts[190];
        mapx[19] = 568;
        mapy[19] = 460;
        mapid[19] = 3;
        mapname[19] = MainScene.txts[191];
        mapx[20] = 440;
        mapy[20] = 375;
        mapid[20] = 3;
        mapname[20] = MainScene.txts[192];
        mapx[21] = 518;
        mapy[21] = 265;
        mapid[21] = 4;
        mapname[21] = MainScene.txts[193];
        mapx[22] = 600;
        mapy[22] = 170;
        mapid[22] = 3;
        mapname[22] = MainScene.txts[194];
        mapx[23] = 438;
        mapy[23] = 173;
        mapid[23] = 4;
        mapname[23] = MainScene.txts[195];
        mapx[24] = 248;
        mapy[24] = 133;
        mapid[24] = 3;
        mapname[24] = MainScene.txts[196];
        mapx[25] = 193;
        mapy[25] = 198;
        mapid[25] = 3;
        mapname[25] = MainScene.txts[197];
        mapx[26] = 340;
        mapy[26] = 315;
        mapid[26] = 3;
        mapname[26] = MainScene.txts[198];
        mapx[27] = 310;
        mapy[27] = 445;
        mapid[27] = 4;
        mapname[27] = MainScene.txts[199];
        mapx[28] = 237;
        mapy[28] = 360;
        mapid[28] = 3;
        mapname[28] = MainScene.txts[200];
        mapx[29] = 102;
        mapy[29] = 307;
        mapid[29] = 4;
        mapname[29] = MainScene.txts[201];
        // Per-horse arrays: index i matches the PlayerPrefs keys that start with "my" + (i + 1),
        // so index 0 goes with "my1…" and "buyHorse1". Only the _def, _max and horsetame_max
        // tables get values here. The rest are allocated empty for loadGame to fill.
        buyHorse = new int[MY_HORSE_MAX];
        mySpeed_def = new float[MY_HORSE_MAX];
        myRecovery_def = new float[MY_HORSE_MAX];
        myStamina_def = new float[MY_HORSE_MAX];
        mySpeedPower_def = new float[MY_HORSE_MAX];
        mySpeed_max = new float[MY_HORSE_MAX];
        myRecovery_max = new float[MY_HORSE_MAX];
        myStamina_max = new float[MY_HORSE_MAX];
        mySpeedPower_max = new float[MY_HORSE_MAX];
        myhorsefood = new int[MY_HORSE_MAX];
        myhorsefood_def = new int[MY_HORSE_MAX];
        myhorsefood_max = new int[MY_HORSE_MAX];
        horsename = new string[MY_HORSE_MAX];
        horsenamed = new int[MY_HORSE_MAX];
        horsesex = new string[MY_HORSE_MAX];
        horsehometown = new string[MY_HORSE_MAX];
        horsetame = new int[MY_HORSE_MAX];
        horsetame_max = new int[MY_HORSE_MAX];
        horsewinprice = new int[MY_HORSE_MAX];

        //速度
        mySpeed_def[0] = 0.155f;
        // The _def and _max float tables hold one value per horse type, indices 0..7. The starting
        // stats that initSaveData and its follow-ups write for horses 1..8 sit near these
        // defaults, e.g. horse 5 (index 4) starts at speed 0.19, the same as mySpeed_def[4].
        mySpeed_def[1] = 0.180f;
        mySpeed_def[2] = 0.200f;
        mySpeed_def[3] = 0.200f;
        mySpeed_def[4] = 0.190f;
        mySpeed_def[5] = 0.220f;
        mySpeed_def[6] = 0.260f;
        mySpeed_def[7] = 0.290f;
        //恢复力
        myRecovery_def[0] = 0.01f;
        myRecovery_def[1] = 0.012f;
        myRecovery_def[2] = 0.014f;
        myRecovery_def[3] = 0.016f;
        myRecovery_def[4] = 0.012f;
        myRecovery_def[5] = 0.014f;
        myRecovery_def[6] = 0.013f;
        myRecovery_def[7] = 0.015f;
        //体力
        myStamina_def[0] = 0.00122f;
        myStamina_def[1] = 0.00112f;
        myStamina_def[2] = 0.00104f;
        myStamina_def[3] = 0.00104f;
        myStamina_def[4] = 0.00104f;
        myStamina_def[5] = 0.00104f;
        myStamina_def[6] = 0.00084f;
        myStamina_def[7] = 0.00074f;
        //瞬发力
        mySpeedPower_def[0] = 0.135f;
        mySpeedPower_def[1] = 0.165f;
        mySpeedPower_def[2] = 0.200f;
        mySpeedPower_def[3] = 0.220f;
        mySpeedPower_def[4] = 0.220f;
        mySpeedPower_def[5] = 0.240f;
        mySpeedPower_def[6] = 0.270f;
        mySpeedPower_def[7] = 0.300f;
        //食物
        myhorsefood_def[0] = 0;
        // myhorsefood_def is set only for indices 0..3 and myhorsefood_max only for 0..5. Every
        // entry not assigned keeps the int default of 0.
        myhorsefood_max[0] = 100;
        myhorsefood_def[1] = 0;
        myhorsefood_max[1] = 100;
        myhorsefood_def[2] = 0;
        myhorsefood_max[2] = 100;
        myhorsefood_def[3] = 0;
        myhorsefood_max[3] = 100;
        myhorsefood_max[4] = 100;
        myhorsefood_max[5] = 100;
        //速度上限
        mySpeed_max[0] = 0.170f;
        mySpeed_max[1] = 0.200f;
        mySpeed_max[2] = 0.230f;
        mySpeed_max[3] = 0.240f;
        mySpeed_max[4] = 0.230f;
        mySpeed_max[5] = 0.260f;
        mySpeed_max[6] = 0.300f;
        mySpeed_max[7] = 0.330f;
        //恢复力上限
        myRecovery_max[0] = 0.0115f;
        myRecovery_max[1] = 0.014f;
        myRecovery_max[2] = 0.0155f;
        myRecovery_max[3] = 0.018f;
        myRecovery_max[4] = 0.014f;
        myRecovery_max[5] = 0.016f;
        myRecovery_max[6] = 0.017f;
        myRecovery_max[7] = 0.018f;
        //体力上限
        myStamina_max[0] = 0.00112f;
        myStamina_max[1] = 0.00102f;
        myStamina_max[2] = 0.00084f;
        myStamina_max[3] = 0.00084f;
        myStamina_max[4] = 0.00084f;
        myStamina_max[5] = 0.00084f;
        myStamina_max[6] = 0.00064f;
        myStamina_max[7] = 0.00054f;
        //瞬发力上限
        mySpeedPower_max[0] = 0.155f;
        mySpeedPower_max[1] = 0.200f;
        mySpeedPower_max[2] = 0.260f;
        mySpeedPower_max[3] = 0.280f;
        mySpeedPower_max[4] = 0.300f;
        mySpeedPower_max[5] = 0.280f;
        mySpeedPower_max[6] = 0.310f;
        mySpeedPower_max[7] = 0.340f;
        //调教上限
        horsetame_max[0] = 500;
        // Rises by 500 per horse, from 500 at index 0 to 3000 at index 5. Indices 6 and 7 both
        // hold 3500.
        horsetame_max[1] = 1000;
        horsetame_max[2] = 1500;
        horsetame_max[3] = 2000;
        horsetame_max[4] = 2500;
        horsetame_max[5] = 3000;
        horsetame_max[6] = 3500;
        horsetame_max[7] = 3500;
        // Allocated last, with the default and max tables. loadGame writes into these four arrays
        // and into the ones above without allocating them, so calling it before this method throws
        // NullReferenceException.
        mySpeed = new float[MY_HORSE_MAX];
        myRecovery = new float[MY_HORSE_MAX];
        myStamina = new float[MY_HORSE_MAX];
        mySpeedPower = new float[MY_HORSE_MAX];

        // Set only after every table is built, so a call that throws partway doesn't mark the data
        // as ready.
        hStageDataInited = true;
    }

    /// <summary>
    /// Writes the full first-run save for horses 1..3 and the shared counters. loadGame calls it
    /// when "dataInited" reads 0, which includes a fresh install where the key is missing. Calling
    /// it again overwrites progress already in the store.
    /// </summary>
    public static void initSaveData()
    {
        // Setting the flag stops loadGame from calling this method again on the next launch.
        PlayerPrefs.SetInt("dataInited", 1);                    //初始化調教游戲用數據
        PlayerPrefs.SetInt("myPts", 0);                        //初始化得分
        PlayerPrefs.SetInt("myMoney", H_MONEY_DEF);                    //初始化持有現金
        PlayerPrefs.SetInt("myFood", H_FOOD_DEF);                        //初始化持有食物 
        PlayerPrefs.SetInt("myTimes", 0);                        //初始化比赛(通过)次数
        PlayerPrefs.SetInt("openStage", 1);                        //初始化开放赛场
        // Stores the current k_getTimestamp() result as the starting value.
        PlayerPrefs.SetInt("xtime", k_getTimestamp());                        //初始化时间戳
		PlayerPrefs.SetInt("my1", 0);                          //1号马完成赛次数，达到一定次数成长
		PlayerPrefs.SetInt("my2", 0);                          //2号马完成赛次数，达到一定次数成长
        PlayerPrefs.SetInt("my3", 0);                          //3号马完成赛次数，达到一定次数成长
        // Horse 1 is marked as owned from the start. Every other buyHorse key begins at 0.
        PlayerPrefs.SetInt("buyHorse1", 1);                    //马买入。1已买，0未买
        PlayerPrefs.SetInt("buyHorse2", 0);
        PlayerPrefs.SetInt("buyHorse3", 0);
        // The starting stats are slightly above the matching _def table values, e.g. 0.157 against
        // mySpeed_def[0] = 0.155.
        PlayerPrefs.SetFloat("my1Speed", 0.157f);              //马能力：速度(出厂固定初始值)
        PlayerPrefs.SetFloat("my1Recovery", 0.0102f);          //马能力：恢复力(恢复体力值/秒)
        PlayerPrefs.SetFloat("my1Stamina", 0.00121f);          //马能力：体力(持续时间)
        PlayerPrefs.SetFloat("my1SpeedPower", 0.138f);          //马能力：瞬发力(加速度)
        PlayerPrefs.SetFloat("my2Speed", 0.188f);              //马能力：速度(出厂固定初始值)
        PlayerPrefs.SetFloat("my2Recovery", 0.0126f);          //马能力：恢复力(恢复体力值/秒)
        PlayerPrefs.SetFloat("my2Stamina", 0.00109f);          //马能力：体力(持续时间)
        PlayerPrefs.SetFloat("my2SpeedPower", 0.172f);          //马能力：瞬发力(加速度)
        PlayerPrefs.SetFloat("my3Speed", 0.21f);               //马能力：速度(出厂固定初始值)
        PlayerPrefs.SetFloat("my3Recovery", 0.0145f);          //马能力：恢复力(恢复体力值/秒)
        PlayerPrefs.SetFloat("my3Stamina", 0.00098f);          //马能力：体力(持续时间)
        PlayerPrefs.SetFloat("my3SpeedPower", 0.22f);          //马能力：瞬发力(加速度)
    }

    /// <summary>
    /// Adds the save keys for horse 4 to saves that already exist, without touching anything
    /// initSaveData wrote. loadGame runs it once, when "dataInitedtonewhorse" reads 0.
    /// </summary>
    public static void initnewdata()
    {
        // The flag is written before the horse 4 keys. All these writes go to PlayerPrefs in one
        // synchronous call.
        PlayerPrefs.SetInt("dataInitedtonewhorse", 1);
        PlayerPrefs.SetInt("my4", 0);
        PlayerPrefs.SetInt("buyHorse4", 0);
        PlayerPrefs.SetFloat("my4Speed", 0.204f);
        PlayerPrefs.SetFloat("my4Recovery", 0.017f);
        PlayerPrefs.SetFloat("my4Stamina", 0.001f);
        PlayerPrefs.SetFloat("my4SpeedPower", 0.226f);
    }

    /// <summary>
    /// Adds per-horse profile keys for horses 1..4, and both stats and profile keys for horses 5
    /// and 6, under the "dataInited3" flag. Existing stat and purchase keys for horses 1..4 are
    /// left as they are, but their profile keys are reset to these defaults.
    /// </summary>
    public static void initdata3()
    {
        //小马食物、昵称、性别、生地、调教次数、获奖次数
        PlayerPrefs.SetInt("dataInited3", 1);                    
		// Each profile key has the form "my" + horse number + field, the same pattern loadGame
		// builds in its loop. A key renamed here has to be renamed there too.
		PlayerPrefs.SetInt("my1horsefood", 0);					//持有食物量
		PlayerPrefs.SetString("my1horsename", "unnamed");		//小马昵称
		PlayerPrefs.SetInt("my1horsenamed", 0);					//小马是否已命名
		PlayerPrefs.SetString("my1horsesex", "female");			//小马性别
        PlayerPrefs.SetString("my1horsehometown", "SouthAfrica");		    //小马出生地
		PlayerPrefs.SetInt("my1horsetame", 0);					//小马调教次数
		PlayerPrefs.SetInt("my1horsewinprice", 0);					//小马比赛获奖次数

		// Horses 2 and 3 follow the same seven-key pattern as horse 1. Only sex and hometown
		// differ.
		PlayerPrefs.SetInt("my2horsefood", 0);
		PlayerPrefs.SetString("my2horsename", "unnamed");
		PlayerPrefs.SetInt("my2horsenamed", 0);
		PlayerPrefs.SetString("my2horsesex", "male");
		PlayerPrefs.SetString("my2horsehometown", "Spain");
		PlayerPrefs.SetInt("my2horsetame", 0);
		PlayerPrefs.SetInt("my2horsewinprice", 0);

		PlayerPrefs.SetInt("my3horsefood", 0);
		PlayerPrefs.SetString("my3horsename", "unnamed");
		PlayerPrefs.SetInt("my3horsenamed", 0);
		PlayerPrefs.SetString("my3horsesex", "male");
		PlayerPrefs.SetString("my3horsehometown", "Germany");
		PlayerPrefs.SetInt("my3horsetame", 0);
		PlayerPrefs.SetInt("my3horsewinprice", 0);


		// Horse 4's stats came from initnewdata. This block adds only its profile keys.
		PlayerPrefs.SetInt("my4horsefood", 0);					
		PlayerPrefs.SetString("my4horsename", "unnamed");		
		PlayerPrefs.SetInt("my4horsenamed", 0);					
		PlayerPrefs.SetString("my4horsesex", "unknown");			
		PlayerPrefs.SetString("my4horsehometown", "NorthAfrica");		    
		PlayerPrefs.SetInt("my4horsetame", 0);					
		PlayerPrefs.SetInt("my4horsewinprice", 0);

		//马能力：设定初始值为每匹马的最小值
		PlayerPrefs.SetInt("my5", 0);
		// Horses 5 and 6 get all their keys here: the race counter, purchase flag, four stats and
		// the profile fields.
		PlayerPrefs.SetInt("buyHorse5", 0);
		PlayerPrefs.SetFloat("my5Speed", 0.19f);              
		PlayerPrefs.SetFloat("my5Recovery", 0.0122f);          
		PlayerPrefs.SetFloat("my5Stamina", 0.00104f);          
		PlayerPrefs.SetFloat("my5SpeedPower", 0.22f);          

		PlayerPrefs.SetInt("my5horsefood", 0);
		PlayerPrefs.SetString("my5horsename", "unnamed");
		PlayerPrefs.SetInt("my5horsenamed", 0);
		PlayerPrefs.SetString("my5horsesex", "female");
		PlayerPrefs.SetString("my5horsehometown", "America");
		PlayerPrefs.SetInt("my5horsetame", 0);
		PlayerPrefs.SetInt("my5horsewinprice", 0);

		PlayerPrefs.SetInt("my6", 0);
		PlayerPrefs.SetInt("buyHorse6", 0);
		PlayerPrefs.SetFloat("my6Speed", 0.224f);              
		PlayerPrefs.SetFloat("my6Recovery", 0.0142f);          
		PlayerPrefs.SetFloat("my6Stamina", 0.00104f);          
		PlayerPrefs.SetFloat("my6SpeedPower", 0.244f);          

		PlayerPrefs.SetInt("my6horsefood", 0);
		PlayerPrefs.SetString("my6horsename", "unnamed");
		PlayerPrefs.SetInt("my6horsenamed", 0);
		PlayerPrefs.SetString("my6horsesex", "male");
		PlayerPrefs.SetString("my6horsehometown", "Pandora");
		PlayerPrefs.SetInt("my6horsetame", 0);
		PlayerPrefs.SetInt("my6horsewinprice", 0);

    }

    /// <summary>
    /// Adds horses 7 and 8 and a few shop counters under the "dataInited4" flag. It writes no
    /// profile keys for horses 7 and 8, so loadGame reads PlayerPrefs defaults for those fields.
    /// </summary>
    public static void initdata4()
    {
        // Each init method sets its own flag inside its own writes. A failure between two methods
        // leaves the later flags at 0, and the next loadGame retries them.
        PlayerPrefs.SetInt("dataInited4", 1);
        PlayerPrefs.SetInt("my7", 0);
        PlayerPrefs.SetInt("buyHorse7", 0);
        PlayerPrefs.SetFloat("my7Speed", 0.26f);
        PlayerPrefs.SetFloat("my7Recovery", 0.0142f);
        PlayerPrefs.SetFloat("my7Stamina", 0.00084f);
        PlayerPrefs.SetFloat("my7SpeedPower", 0.27f);

        PlayerPrefs.SetInt("my8", 0);
        PlayerPrefs.SetInt("buyHorse8", 0);
        PlayerPrefs.SetFloat("my8Speed", 0.294f);
        PlayerPrefs.SetFloat("my8Recovery", 0.015f);
        PlayerPrefs.SetFloat("my8Stamina", 0.00074f);
        PlayerPrefs.SetFloat("my8SpeedPower", 0.3f);

        // These counters are written only here, once per save, and aren't read back in loadGame.
        PlayerPrefs.SetInt("failstime", 0);
        PlayerPrefs.SetInt("giftbuy", 1);
        PlayerPrefs.SetInt("giftbuytime", 0);
        PlayerPrefs.SetInt("horse7buytime", 0);
        PlayerPrefs.SetInt("horse8buytime", 0);
    }

    /// <summary>
    /// The newest group of defaults, written once under "dataInited5".
    /// </summary>
    public static void initdata5()
    {
        PlayerPrefs.SetInt("dataInited5", 1);
        PlayerPrefs.SetInt("isdafened", 0);
        PlayerPrefs.SetInt("isdafenedtime", 0);
        PlayerPrefs.SetInt("getreword", 0);
    }

    /// <summary>
    /// Loads the save into the static fields. It requires initGameData to have run, because it
    /// writes into arrays that method allocates. The five flag checks below run in order on every
    /// call, so a save from any earlier layout is brought up to date before it is read.
    /// </summary>
    public static void loadGame()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install every flag reads 0
        // and all five init methods run.
        dataInited = PlayerPrefs.GetInt("dataInited");                        //初始化调教游戏用数据
        dataInitedtonewhorse = PlayerPrefs.GetInt("dataInitedtonewhorse");
        dataInited3 = PlayerPrefs.GetInt("dataInited3");
        dataInited4 = PlayerPrefs.GetInt("dataInited4");
        dataInited5 = PlayerPrefs.GetInt("dataInited5");
        // The order matters. initSaveData writes the base keys, and each later method only adds or
        // resets its own group. For example, a save with only "dataInited" = 1 runs the other four
        // methods and keeps its money and points.
        if (dataInited == 0) { initSaveData(); }
        if (dataInitedtonewhorse == 0) { initnewdata(); }
        if (dataInited3 == 0) { initdata3(); }
        if (dataInited4 == 0) { initdata4(); }
        if (dataInited5 == 0) { initdata5(); }
        // No init method writes "starslevel", so it reads 0 until some other code stores it.
        starslevel = PlayerPrefs.GetInt("starslevel");
        myPts = PlayerPrefs.GetInt("myPts");						//初始化得分
        myMoney = PlayerPrefs.GetInt("myMoney");					//初始化持有现金
        myFood = PlayerPrefs.GetInt("myFood");						//初始化持有食物
        // A stored value of 0 or less becomes 0. A positive value is reclassified below.
        unusual = PlayerPrefs.GetInt("unusual") <= 0 ? 0 : PlayerPrefs.GetInt("unusual");						//异常
        if (unusual > 0)
        {
            // The reclassified value depends only on current food. For example, a stored 5 with
            // myFood = 95000 becomes 1, and the same 5 with myFood = 90000 becomes 2. The new
            // value is written back at once.
            if (myFood > 90000) { unusual = 1; }
            else { unusual = 2; }
            PlayerPrefs.SetInt("unusual", unusual);
        }
        // The race counters for horses 1..3 are stored under keys my1..my3 but loaded into
        // firstPlaces, secondPlaces and thirdPlaces. Horses 4..6 keep their key names as field
        // names.
        firstPlaces = PlayerPrefs.GetInt("my1");
        secondPlaces = PlayerPrefs.GetInt("my2");
        thirdPlaces = PlayerPrefs.GetInt("my3");
        my4 = PlayerPrefs.GetInt("my4");
        my5 = PlayerPrefs.GetInt("my5");
        my6 = PlayerPrefs.GetInt("my6");
        // Array index i reads key "buyHorse" + (i + 1). The loop below reads all indices again
        // with the same keys, including index 0.
        buyHorse[1] = PlayerPrefs.GetInt("buyHorse2");
        buyHorse[2] = PlayerPrefs.GetInt("buyHorse3");
        buyHorse[3] = PlayerPrefs.GetInt("buyHorse4");
        buyHorse[4] = PlayerPrefs.GetInt("buyHorse5");
        buyHorse[5] = PlayerPrefs.GetInt("buyHorse6");
        buyHorse[6] = PlayerPrefs.GetInt("buyHorse7");
        buyHorse[7] = PlayerPrefs.GetInt("buyHorse8");
        // Both values come from the keys initSaveData wrote: 0 completed races and stage 1 open on
        // a new save.
        myTimes = PlayerPrefs.GetInt("myTimes");                        //初始化比赛次数
        openStage = PlayerPrefs.GetInt("openStage");                        //初始化开放赛场

        // Covers every horse slot up to MY_HORSE_MAX. For i = 0 the keys read are "buyHorse1",
        // "my1Speed" and so on. A slot with no stored key gets GetInt or GetFloat's default of 0.
        for (int i = 0; i < MY_HORSE_MAX; i++)
        {
            buyHorse[i] = PlayerPrefs.GetInt("buyHorse" + (i + 1));
            // The four stats go into the arrays initGameData allocated last. The _def and _max
            // tables are not applied here, so values are used exactly as stored.
            mySpeed[i] = PlayerPrefs.GetFloat("my" + (i + 1) + "Speed");
            myRecovery[i] = PlayerPrefs.GetFloat("my" + (i + 1) + "Recovery");
            myStamina[i] = PlayerPrefs.GetFloat("my" + (i + 1) + "Stamina");
            mySpeedPower[i] = PlayerPrefs.GetFloat("my" + (i + 1) + "SpeedPower");
				// Profile fields, as written by initdata3. Horses 7 and 8 have no such keys, so
				// their entries come back as the PlayerPrefs defaults.
				myhorsefood[i] = PlayerPrefs.GetInt("my" + (i+1) + "horsefood");
				horsename[i] = PlayerPrefs.GetString("my" + (i+1) + "horsename");
				horsenamed[i] = PlayerPrefs.GetInt("my" + (i+1) + "horsenamed");
				horsesex[i] = PlayerPrefs.GetString("my" + (i+1) + "horsesex");
				horsehometown[i] = PlayerPrefs.GetString("my" + (i+1) + "horsehometown");
				horsetame[i] = PlayerPrefs.GetInt("my" + (i+1) + "horsetame");
				horsewinprice[i] = PlayerPrefs.GetInt("my" + (i+1) + "horsewinprice");
        }
    }
}
