/*
 * Stage setup and per-frame helpers for the Game partial class, most of them working on static
 * Game state shared across the class. runStage checks money and food through checkFoodAndMoney. If
 * both suffice, it resets the road and the static flags and restarts; otherwise it returns to
 * scene 0 with a shortage window. init clears gInited, so initGame rebuilds the static texture and
 * horse arrays on its next call, and the setHorsePlay methods index into those arrays.
 * FixedUpdate1 advances frame counters whose indices the Drawbutton and Drawhs methods read to
 * animate on-screen images, while LoadPowerImage, initMoneyBox and initBoxPos handle the power
 * gauge and pickup placement.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Does nothing once the game is over, while paused, or while hPower[0] is below 3, the same
    /// value below which LoadPowerImage stays at level 0; otherwise hands off to addSpeed with
    /// argument 0.
    /// </summary>
    public virtual void rushSpeed()
    {
        if (Game.gOver || Game.isPause || Game.hPower[0] < 3)
            return;
        addSpeed(0);
    }

    public virtual void LoadPowerImage()
    {
        // The chain below maps power to a gauge level of power / 3, capped at 12. For example,
        // power 20 fails every test down to >= 18 and gets index 6, and power 40 gets 12. Negative
        // power matches no branch and keeps 0.
        int index = 0;
        if (Game.hPower[0] >= 36) index = 12;
        else if (Game.hPower[0] >= 33) index = 11;
        else if (Game.hPower[0] >= 30) index = 10;
        else if (Game.hPower[0] >= 27) index = 9;
        else if (Game.hPower[0] >= 24) index = 8;
        else if (Game.hPower[0] >= 21) index = 7;
        else if (Game.hPower[0] >= 18) index = 6;
        else if (Game.hPower[0] >= 15) index = 5;
        else if (Game.hPower[0] >= 12) index = 4;
        else if (Game.hPower[0] >= 9) index = 3;
        else if (Game.hPower[0] >= 6) index = 2;
        else if (Game.hPower[0] >= 3) index = 1;
        else if (Game.hPower[0] >= 0) index = 0;
        // plv caches the level last shown; when it matches, nothing below runs, so textures are
        // only loaded on a level change.
        int plv = this.plv;
        if (plv == index)
            return;
        this.plv = index;
        // Textures are loaded lazily and kept per level. The power image name uses the power
        // threshold while the number image uses the index itself, so index 6 loads GUI/Power18 and
        // GUI/p6.
        if (this.power36Img[index] == null)
            this.power36Img[index] = (Texture2D)Resources.Load("GUI/Power" + 3 * index, typeof(Texture2D));
        if (this.powerImgNum[index] == null)
            this.powerImgNum[index] = (Texture2D)Resources.Load("GUI/p" + index, typeof(Texture2D));
    }

    public virtual void runStage(int st)
    {
        // checkFoodAndMoney returns 1 when both resources suffice, -1 when money is short and -2
        // when food is short.
        int num = checkFoodAndMoney(st);
        if (num > 0)
        {
            // The road and audio are reset before the static flags are cleared and Start is called
            // again, restarting the stage in the current scene.
            initRoad();
            init(st);
            Start();
        }
        else if (num == -1)
        {
            // On a money shortage, goes back to scene 0 in the stage state matching starslevel and
            // opens window 4. A starslevel other than 0 or 1 matches neither branch, so nothing
            // happens.
            if (Game.starslevel == 0)
            {
                MainScene.state = MainScene.ST_STAGE;
                Application.LoadLevel(0);
                MainScene.openWindow(4, MainScene.WM_BACK);
                MainScene.startTimes = 0;
            }
            else if (Game.starslevel == 1)
            {
                MainScene.state = MainScene.ST_STAGEPDL;
                Application.LoadLevel(0);
                MainScene.openWindow(4, MainScene.WM_BACK);
                MainScene.startTimes = 0;
            }
        }
        else if (num == -2)
            if (Game.starslevel == 0)
            {
                // A food shortage takes the same path as a money shortage but opens window 18.
                MainScene.state = MainScene.ST_STAGE;
                Application.LoadLevel(0);
                MainScene.openWindow(18, MainScene.WM_BACK);
                MainScene.startTimes = 0;
            }
            else if (Game.starslevel == 1)
            {
                MainScene.state = MainScene.ST_STAGEPDL;
                Application.LoadLevel(0);
                MainScene.openWindow(18, MainScene.WM_BACK);
                MainScene.startTimes = 0;
            }
    }

    /// <summary>
    /// Puts the two road segments back at z 0 and z -90, 90 units apart, then stops the audio
    /// source and turns off play-on-awake.
    /// </summary>
    public virtual void initRoad()
    {
        Vector3 vector3 = road1.position;
        vector3.z = 0;
        road1.position = vector3;
        Vector3 vector32 = road2.position;
        vector32.z = -90;
        road2.position = vector32;
        myAudio.Stop();
        myAudio.playOnAwake = false;
    }

    /// <summary>
    /// Static reset for a stage start. Clearing gInited lets initGame run its setup again, and
    /// startTimes is zeroed here as well as on the shortage paths of runStage.
    /// </summary>
    public static void init(int stage)
    {
        Game.hInited = false;
        Game.gInited = false;
        Game.hStage = stage;
        Game.gStart = false;
        Game.addfails = false;
        MainScene.startTimes = 0;
        Game.touchDDown = false;
        Game.touchUDown = false;
        Game.dizzy = false;
    }

    /// <summary>
    /// Each counter ticks once per call, and its image index steps every 7 ticks and wraps over the
    /// frame array. For example, counter 20 with 3 frames gives 20 / 7 = 2 and 2 % 3 = 2. The
    /// division is done in long arithmetic.
    /// </summary>
    public virtual void FixedUpdate1()
    {
        this.curCounter++;
        this.indexOfImg = (int)(this.curCounter / 7L % this.fingerone.Length);
        this.curCounter2++;
        this.indexOfImg1 = (int)(this.curCounter2 / 7L % this.fingertwo.Length);
        this.curCounter3++;
        this.indexOfImg2 = (int)(this.curCounter3 / 7L % this.hsImg1.Length);
        this.curCounter4++;
        this.indexOfImg3 = (int)(this.curCounter4 / 7L % this.hsImg2.Length);
    }

    /// <summary>
    /// Draws the current fingerone frame at the left edge, bottom-aligned to the scaled height of
    /// ctrlImg. Only indices 0 to 2 draw, so frames past the third are never shown.
    /// </summary>
    public virtual void Drawbutton1()
    {
        if (this.indexOfImg == 0)
        {
            ScreenDrawer.drawImage3(this.fingerone[0], 0, (int)(ScreenDrawer.h - this.ctrlImg.height * ScreenDrawer.scale));
        }
        else if (this.indexOfImg == 1)
        {
            ScreenDrawer.drawImage3(this.fingerone[1], 0, (int)(ScreenDrawer.h - (this.ctrlImg.height) * ScreenDrawer.scale));
        }
        else if (this.indexOfImg == 2)
        {
            ScreenDrawer.drawImage3(this.fingerone[2], 0, (int)(ScreenDrawer.h - (this.ctrlImg.height) * ScreenDrawer.scale));
        }
    }


    /// <summary>
    /// Draws the current fingertwo frame near the bottom right. x is the screen width less half the
    /// scaled rushImg width and 30 scaled units, and y sits the scaled rushImg height plus 40
    /// scaled units above the bottom. Only indices 0 and 1 draw.
    /// </summary>
    public virtual void Drawbutton2()
    {
        if (this.indexOfImg1 == 0)
        {
            ScreenDrawer.drawImage3(this.fingertwo[0], (int)(ScreenDrawer.w - this.rushImg.width * ScreenDrawer.scale / 2 - 30 * ScreenDrawer.scale), (int)(ScreenDrawer.h - (this.rushImg.height) * ScreenDrawer.scale - 40 * ScreenDrawer.scale));
        }
        else if (this.indexOfImg1 == 1)
        {
            ScreenDrawer.drawImage3(this.fingertwo[1], (int)(ScreenDrawer.w - this.rushImg.width * ScreenDrawer.scale / 2 - 30 * ScreenDrawer.scale), (int)(ScreenDrawer.h - (this.rushImg.height) * ScreenDrawer.scale - 40 * ScreenDrawer.scale));
        }
    }



    /// <summary>
    /// Draws the hsImg1 frame in a 117 by 129 scaled box whose left edge is 149 scaled units from
    /// the right of the screen and 22 below the top. Indices 0 to 2 are drawn.
    /// </summary>
    public virtual void Drawhs1()
    {
        if (this.indexOfImg2 == 0)
        {
            GUI.DrawTexture(new Rect(Screen.width - 160 * ScreenDrawer.scale + 11 * ScreenDrawer.scale, 22 * ScreenDrawer.scale, 117 * ScreenDrawer.scale, 129 * ScreenDrawer.scale), this.hsImg1[0]);
        }
        else if (this.indexOfImg2 == 1)
        {
            GUI.DrawTexture(new Rect(Screen.width - 160 * ScreenDrawer.scale + 11 * ScreenDrawer.scale, 22 * ScreenDrawer.scale, 117 * ScreenDrawer.scale, 129 * ScreenDrawer.scale), this.hsImg1[1]);
        }
        else if (this.indexOfImg2 == 2)
        {
            GUI.DrawTexture(new Rect(Screen.width - 160 * ScreenDrawer.scale + 11 * ScreenDrawer.scale, 22 * ScreenDrawer.scale, 117 * ScreenDrawer.scale, 129 * ScreenDrawer.scale), this.hsImg1[2]);
        }
    }

    /// <summary>
    /// Uses the same box as Drawhs1, cycling hsImg2 over indices 0 to 3.
    /// </summary>
    public virtual void Drawhs2()
    {
        if (this.indexOfImg3 == 0)
        {
            GUI.DrawTexture(new Rect(Screen.width - 160 * ScreenDrawer.scale + 11 * ScreenDrawer.scale, 22 * ScreenDrawer.scale, 117 * ScreenDrawer.scale, 129 * ScreenDrawer.scale), this.hsImg2[0]);
        }
        else if (this.indexOfImg3 == 1)
        {
            GUI.DrawTexture(new Rect(Screen.width - 160 * ScreenDrawer.scale + 11 * ScreenDrawer.scale, 22 * ScreenDrawer.scale, 117 * ScreenDrawer.scale, 129 * ScreenDrawer.scale), this.hsImg2[1]);
        }
        else if (this.indexOfImg3 == 2)
        {
            GUI.DrawTexture(new Rect(Screen.width - 160 * ScreenDrawer.scale + 11 * ScreenDrawer.scale, 22 * ScreenDrawer.scale, 117 * ScreenDrawer.scale, 129 * ScreenDrawer.scale), this.hsImg2[2]);
        }
        else if (this.indexOfImg3 == 3)
        {
            GUI.DrawTexture(new Rect(Screen.width - 160 * ScreenDrawer.scale + 11 * ScreenDrawer.scale, 22 * ScreenDrawer.scale, 117 * ScreenDrawer.scale, 129 * ScreenDrawer.scale), this.hsImg2[3]);
        }
    }

    public virtual void initGame()
    {
        // Runs once, until init clears gInited again.
        if (Game.gInited)
            return;
        // The first three characters of the operating system string pick the speed: Win or Mac
        // runs at 1, anything else at GAME_SPEED. RTMAX is 150 either way.
        Game.OS = SystemInfo.operatingSystem.Substring(0, 3);
        if (Game.OS == "Win" || Game.OS == "Mac")
        {
            Game.gameSpeed = 1f;
            Game.RTMAX = 150;
        }
        else
        {
            Game.gameSpeed = Game.GAME_SPEED;
            Game.RTMAX = 150;
        }
        loadGame();
        // Copies the seven inspector textures and six horse transforms into static arrays so
        // static methods such as setHorsePlay can reach them; gInited is set only after these are
        // filled.
        Game.hTexture = new Texture2D[7];
        Game.hTexture[0] = this.hTexture1;
        Game.hTexture[1] = this.hTexture2;
        Game.hTexture[2] = this.hTexture3;
        Game.hTexture[3] = this.hTexture4;
        Game.hTexture[4] = this.hTexture5;
        Game.hTexture[5] = this.hTexture6;
        Game.hTexture[6] = this.hTexture7;
        Game.hHorse = new Transform[6];
        Game.hHorse[0] = this.horse1;
        Game.hHorse[1] = this.horse2;
        Game.hHorse[2] = this.horse3;
        Game.hHorse[3] = this.horse4;
        Game.hHorse[4] = this.horse5;
        Game.hHorse[5] = this.horse6;
        Game.gInited = true;
    }

    /// <summary>
    /// Spawns 6 to 11 coins, since the integer Range excludes its maximum. Coin i gets rowZ =
    /// horse1 z + 20 + 20i and a z drawn from rowZ + 20 to rowZ + 30; for example, with the horse
    /// at z 0, coin 2 lands between 80 and 90. x is a whole number from -6 to 5.
    /// </summary>
    public virtual void initMoneyBox(int stage)
    {
        int count;
        int i;
        float rowZ = 0f;
        count = UnityEngine.Random.Range(6, 12);
        this.monBox = new Transform[count];
        this.mobj = new GameObject[count];
        this.moneyobj = (GameObject)Resources.Load("Object/Other/money", typeof(GameObject));
        int index = 0;
        int rowCap = 30;
        for (i = 0; i < this.monBox.Length; i++)
        {
            // rowCap limits rows to 30, so with at most 11 coins every coin gets its own row.
            if (index < rowCap) rowZ = this.horse1.position.z + 20 + index * 20f;
            this.mobj[i] = (GameObject)UnityEngine.Object.Instantiate(moneyobj, new Vector3(UnityEngine.Random.Range(-6, 6), 0.8067284f, UnityEngine.Random.Range(rowZ + 20f, rowZ + 30f)), Quaternion.identity);
            ++index;
            this.monBox[i] = this.mobj[i].transform;
            this.monBox[i].localScale = new Vector3(1.447899f, 1.447899f, 1.447899f);
        }
    }


    public virtual void initBoxPos()
    {
        if (Game.gOver)
            return;
        // Pickups are placed in a 60-unit band starting 35 units ahead of hHorse[0].
        float z = Game.hHorse[0].position.z + 35f;
        Vector3 position1 = this.strBox.position;
        // This is an integer Range, so box x values are whole numbers from -6 to 5.
        position1.x = UnityEngine.Random.Range(-6, 6);
        this.strBox.position = position1;
        Vector3 position2 = this.moneyBox.position;
        position2.x = UnityEngine.Random.Range(-6, 6);
        this.moneyBox.position = position2;
        Vector3 position3 = this.foodBox.position;
        position3.x = UnityEngine.Random.Range(-6, 6);
        this.foodBox.position = position3;
        Vector3 position4 = this.speedBox.position;
        position4.x = UnityEngine.Random.Range(-6, 6);
        this.speedBox.position = position4;
        // With starslevel 0, the trap and mushroom are parked at (-100, -100, -100), far from the
        // band. Otherwise they are placed at random z in the band, with trap x from -5 to 4 and
        // mushroom x from -4 to 3.
        if (Game.starslevel == 0)
        {
            Vector3 position5 = this.trapBox.position;
            position5.x = -100;
            this.trapBox.position = position5;
            Vector3 position6 = this.mushroom.position;
            position6.x = -100;
            this.mushroom.position = position6;
            Vector3 position7 = this.trapBox.position;
            position7.y = -100;
            this.trapBox.position = position7;
            Vector3 position8 = this.mushroom.position;
            position8.y = -100;
            this.mushroom.position = position8;
            Vector3 position9 = this.trapBox.position;
            position9.z = -100;
            this.trapBox.position = position9;
            Vector3 position10 = this.mushroom.position;
            position10.z = -100;
            this.mushroom.position = position10;
        }
        else
        {
            Vector3 position5 = this.trapBox.position;
            position5.x = UnityEngine.Random.Range(-5, 5);
            this.trapBox.position = position5;
            Vector3 position6 = this.mushroom.position;
            position6.x = UnityEngine.Random.Range(-4, 4);
            this.mushroom.position = position6;
            Vector3 position7 = this.trapBox.position;
            position7.z = UnityEngine.Random.Range(z, z + 60f);
            this.trapBox.position = position7;
            Vector3 position8 = this.mushroom.position;
            position8.z = UnityEngine.Random.Range(z, z + 60f);
            this.mushroom.position = position8;
        }
        Vector3 position11 = this.strBox.position;
        position11.z = UnityEngine.Random.Range(z, z + 60f);
        this.strBox.position = position11;
        Vector3 position12 = this.speedBox.position;
        position12.z = UnityEngine.Random.Range(z, z + 60f);
        this.speedBox.position = position12;
        Vector3 position13 = this.moneyBox.position;
        position13.z = UnityEngine.Random.Range(z, z + 60f);
        this.moneyBox.position = position13;
        // Range(1, 5) yields 1 to 4, so the food box moves forward on one call in four. Otherwise
        // it keeps its old z, though its x was still changed above.
        if (UnityEngine.Random.Range(1, 5) == 2)
        {
            Vector3 position14 = this.foodBox.position;
            position14.z = UnityEngine.Random.Range(z, z + 60f);
            this.foodBox.position = position14;
        }
    }

    /// <summary>
    /// hid indexes the static hHorse array that initGame fills, so initGame must have run first.
    /// Playing also sets the animation to loop.
    /// </summary>
    public static void setHorsePlay(int hid, bool play)
    {
        if (play)
        {
            Game.hHorse[hid].animation.Play();
            Game.hHorse[hid].animation.wrapMode = WrapMode.Loop;
        }
        else
            Game.hHorse[hid].animation.Stop();
    }

    /// <summary>
    /// Applies to hHorse indices 0 to H_MAX - 1.
    /// </summary>
    public static void setAllHorsePlay(bool play)
    {
        for (int index = 0; index < Game.H_MAX; ++index)
            Game.setHorsePlay(index, play);
    }

    public static void setAllHorseRewind()
    {
        for (int index = 0; index < Game.H_MAX; ++index)
            Game.hHorse[index].animation.Rewind();
    }

    /// <summary>
    /// stage is 1-based, indexing hStageD for the money cost and hStageF for food. Money is checked
    /// first, so when both are short the result is -1; for example, money 50 against a cost of 60
    /// gives -10 and returns -1.
    /// </summary>
    public static int checkFoodAndMoney(int stage)
    {
        if (Game.myMoney - Game.hStageD[stage - 1] < 0)
            return -1;
        // Food check adds MainScene.nowHorseId to the stage's food need, as initRaceStart takes
        // it; e.g. need 10, horse id 2, food 12 passes (12 - 12 = 0).
        return Game.myFood - (Game.hStageF[stage - 1] + MainScene.nowHorseId) >= 0 ? 1 : -2;
    }
}
