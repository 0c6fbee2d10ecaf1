/*
 * Moves each race runner forward every frame, handles the pickups it touches, and records its
 * finishing place, prizes and stage unlocks in the static Game state. Each Horse updates only
 * during a started, unpaused race, and it finds its slot in Game's per-runner arrays from its
 * object name. A trap slows one runner through static fields that dropSpeed later counts down and
 * restores. The dizziness and trap timers advance only from the player's runner at index 0, and
 * that runner's finish also resets the pickups and saves the game.
 */
using UnityEngine;

[System.Serializable]
public class Horse : MonoBehaviour
{
	/// <summary>
	/// The six pickups every runner tests each frame; the player's finish puts all six back at z 0.
	/// </summary>
	public Transform strBox;
	public Transform speedBox;
	public Transform foodBox;
	public Transform moneyBox;
	public Transform mushroom;
	public Transform trapBox;
	
	/// <summary>
	/// dropTime counts the slowed frames left, droppedIndex is the slowed runner, and savedSpeed is
	/// the speed dropSpeed restores.
	/// </summary>
	[System.NonSerialized]
	public static int dropTime;
	[System.NonSerialized]
	public static bool dropped;
	[System.NonSerialized]
	public static int droppedIndex;
	[System.NonSerialized]
	public static float savedSpeed;
	[System.NonSerialized]
	public static float savedSpeedAdd;
	
	public AudioSource myAudio;
	public AudioSource getAudio;
	
	/// <summary>
	/// Each call while dizzytime is positive uses one tick and keeps dizzy on, so the 500 a
	/// mushroom sets lasts 500 player frames before dizzy turns off.
	/// </summary>
	public static void dizzychange()
	{
		if (Game.dizzytime > 0)
		{
		    Game.dizzytime--;
		    Game.dizzy = true;
		}
		else
			Game.dizzy = false;
	}

	/// <summary>
	/// While ticks remain, the trapped runner holds savedSpeed minus 0.1, so 0.6 becomes 0.5; the
	/// call that finds zero gives savedSpeed back and ends the slowdown.
	/// </summary>
	public void dropSpeed()
	{
		if (dropTime > 0)
		{
		    dropTime--;
		    Game.hSpeed[droppedIndex] = savedSpeed - 0.1f;
		    dropped = true;
		}
		else
		{
		    Game.hSpeed[droppedIndex] = savedSpeed;
		    dropped = false;
		}
	}

	public void Update()
	{
		int state = Game.curState;
		
		// Runners move only in the race state, and only once the race has started, both sides are
		// initialized and the game is not paused.
		if (state == Game.STATE_GAMBLE || state == Game.STATE_GAMBLE_RACE)
			return;
		
		if (state != Game.STATE_RACE)
		    return;

		if(!Game.gStart || !Game.hInited || !Game.gInited || Game.isPause)
			return;

		float jitter = Random.Range(0.1f,0.3f);
		// The sixth character of the object's name is read as a 1-based digit, so a '3' there
		// selects slot 2 of Game's arrays.
		int index = int.Parse(transform.name.Substring(5, 1)) - 1;
		Game.hTimes[index] = Game.hTimes[index] + 1;
	
		// On the player's 20th update its sound starts once; playOnAwake is set afterwards and
		// serves as the played marker.
		if (Game.hTimes[index] == 20 && index == 0)
		    if (!myAudio.playOnAwake)
		    {
		        myAudio.Play();
		        myAudio.playOnAwake = true;
		    }
		
		if (index == 0)
		{
			// Trail size and rate grow with the boost: hSpeedAdd 0.1 gives size 1 + 2 = 3 and
			// emission 15 + 5 = 20, and no boost turns the trail off.
			ParticleEmitter particle = (ParticleEmitter)Game.hHorse[index].GetComponentInChildren(typeof(ParticleEmitter));
		    if (!(Game.hSpeedAdd[index] <= 0))
		    {
		        particle.emit = true;
		        particle.minSize =  1 + Game.hSpeedAdd[index]*20;
		        particle.maxSize = 1 + Game.hSpeedAdd[index]*20;
		        particle.minEmission = (15 + (int)(Game.hSpeedAdd[index]*50));
		        particle.maxEmission = (15 + (int)(Game.hSpeedAdd[index]*50));
		    }
		    else
		       particle.emit = false;
		}
		
		
		float gapZ;
		float gapX;
		
		// Distance per frame is (hSpeed + hSpeedAdd) * gameSpeed, not scaled by frame time: 0.5 +
		// 0.1 at gameSpeed 2 moves 1.2 units.
		float newZ = transform.position.z + (Game.hSpeed[index] + Game.hSpeedAdd[index]) * Game.gameSpeed;
		    Vector3 position = transform.position;
		    position.z = newZ;
		    transform.position = position;
		// Reaching Game.RaceM ends the run; hRunning drops to 0 so the place is recorded only
		// once.
		if (!(index >= 0 && index < Game.H_MAX) || !(transform.position.z < Game.RaceM))
		{
		if (Game.hRunning[index] == 1)
		{
		    Game.hRunning[index] = 0;
		    Game.hEnds++;
		    // hEnds counts finishers, so the order of crossing gives each runner's place.
		    Game.hSort[index] = Game.hEnds;
		    Game.myTimes++;
		    if (index == 0)
		    {
		       Game.getMoney = 0;
				Game.getPts = 0;
		        Game.hMySort = Game.hEnds;
		        // The prize comes from the stage's hStageG entry: with 900 and hStage 4, first
		        // earns 900 and 12 points, second 450 and 8, third 300 and 4. Points also raise
		        // this horse's tame value up to its horsetame_max, and lower places earn nothing.
		        if (Game.hMySort == 1)
		        {
					Game.getMoney = Game.hStageG[Game.hStage - 1];
					Game.getPts = Game.hStage * 3;
		            Game.myMoney += Game.getMoney;
		            Game.firstPlaces++;
		            Game.myPts += Game.getPts;
		            Game.horsetame[MainScene.nowHorseId] = Game.horsetame[MainScene.nowHorseId] + Game.getPts;
		            if (Game.horsetame[MainScene.nowHorseId] > Game.horsetame_max[MainScene.nowHorseId])
		                Game.horsetame[MainScene.nowHorseId] = Game.horsetame_max[MainScene.nowHorseId];
		            Game.horsewinprice[MainScene.nowHorseId] = Game.horsewinprice[MainScene.nowHorseId] + Game.getMoney;
		        }
		        else if (Game.hMySort == 2)
		        {
					Game.getMoney = Game.hStageG[Game.hStage - 1] / 2;
					Game.getPts = Game.hStage * 2;
		            Game.myMoney += Game.getMoney;
		            Game.secondPlaces++;
		            Game.myPts += Game.getPts;
		            Game.horsetame[MainScene.nowHorseId] = Game.horsetame[MainScene.nowHorseId] + Game.getPts;
		            if (Game.horsetame[MainScene.nowHorseId] > Game.horsetame_max[MainScene.nowHorseId])
		                Game.horsetame[MainScene.nowHorseId] = Game.horsetame_max[MainScene.nowHorseId];
		            Game.horsewinprice[MainScene.nowHorseId] = Game.horsewinprice[MainScene.nowHorseId] + Game.getMoney;
		        }
		        else if (Game.hMySort == 3)
		        {
			        Game.getMoney = Game.hStageG[Game.hStage - 1] / 3;
					Game.getPts = Game.hStage;
		            Game.myMoney += Game.getMoney;
		            Game.thirdPlaces++;
		            Game.myPts += Game.getPts;
		            Game.horsetame[MainScene.nowHorseId] = Game.horsetame[MainScene.nowHorseId] + Game.getPts;
		            if (Game.horsetame[MainScene.nowHorseId] > Game.horsetame_max[MainScene.nowHorseId])
		                Game.horsetame[MainScene.nowHorseId] = Game.horsetame_max[MainScene.nowHorseId];
		            Game.horsewinprice[MainScene.nowHorseId] = Game.horsewinprice[MainScene.nowHorseId] + Game.getMoney;
		        }
		        Game.overTimes = 0;

		        Vector3 position2 = strBox.position;
		        position2.z = 0;
		        strBox.position = position2;
		        
		        Vector3 position4 = speedBox.position;
		        position4.z = 0;
		        speedBox.position = position4;
		        
		        Vector3 position5 = foodBox.position;
		        position5.z = 0;
		        foodBox.position = position5;
		        
		        Vector3 position6 = moneyBox.position;
		        position6.z = 0;
		        moneyBox.position = position6;
		        
		        Vector3 position7 = mushroom.position;
		        position7.z = 0;
		        mushroom.position = position7;
		        
		        Vector3 position8 = trapBox.position;
		        position8.z = 0;
		        trapBox.position = position8;
		        
		        Game.gOver = true;
		        // A top-three finish on the highest open stage unlocks the next one while
		        // openStage is below H_STAGE_MAX. At starslevel 1 this needs openStage of at least
		        // 16, and other starslevel values unlock nothing.
		        if (Game.hMySort <= 3 && Game.gOver && Game.hStage == Game.openStage && Game.openStage < Game.H_STAGE_MAX)
		        {
		            if (Game.starslevel == 0)
		                Game.openStage++;
		            else if (Game.starslevel == 1 && Game.openStage - 1 > 14)
		                Game.openStage++;
		        }
		        
		        Game.saveGame();
		        
		        Resources.UnloadUnusedAssets();
		    }
		}
		}
		
		// A pickup is hit within 2 units on each axis.
		gapZ = Mathf.Abs(transform.position.z - strBox.position.z);
		gapX = Mathf.Abs(transform.position.x - strBox.position.x);
		if (!(gapZ > 2) && !(gapX > 2))
		{
		    Vector3 position9 = strBox.position;
		    position9.z = -100;
		    strBox.position = position9;
		    // The strength pickup refills this runner's power to H_POWER_MAX.
		    Game.hPower[index] = Game.H_POWER_MAX;
		}
		
		gapZ = Mathf.Abs(transform.position.z - speedBox.position.z);
		gapX = Mathf.Abs(transform.position.x - speedBox.position.x);
		// The speed pickup sets the boost to twice H_ADD_MAX, which also drives the trail shown
		// above.
		if (!(gapZ > 2) && !(gapX > 2))
		{
		    Vector3 position10 = speedBox.position;
		    position10.z = -100;
		    speedBox.position = position10;
		    Game.hSpeedAdd[index] = Game.H_ADD_MAX * 2;
		}
		
		gapZ = Mathf.Abs(transform.position.z - trapBox.position.z);
		gapX = Mathf.Abs(transform.position.x - trapBox.position.x);
		if (!(gapZ > 2) && !(gapX > 2))
		{
		    Vector3 position111 = trapBox.position;
		    position111.z = -100;
		    trapBox.position = position111;
		    // Trap state is static and shared. A later trap first gives the slowed horse back its
		    // speed, then slows this one.
		    if (Horse.dropped)
		        Game.hSpeed[Horse.droppedIndex] = Horse.savedSpeed;
		    // This runner's current speed is saved and 500 slowed frames start.
		    Game.droptime = 160;
		    Horse.dropTime = 500;
		    Game.dropnumber = index;
		    Horse.droppedIndex = index;
		    Horse.dropped = true;
		    Horse.savedSpeed = Game.hSpeed[index];
		}
		
		gapZ = Mathf.Abs(transform.position.z - mushroom.position.z);
		gapX = Mathf.Abs(transform.position.x - mushroom.position.x);
		// The mushroom's z window is 1 unit, tighter than the other pickups; any runner touching
		// it sets Game.dizzytime to 500.
		if (!(gapZ > 1) && !(gapX > 2))
		{
		    Vector3 position1111 = mushroom.position;
		    position1111.z = -100;
		    mushroom.position = position1111;
		    Game.dizzytime = 500;
		}
		
		gapZ = Mathf.Abs(transform.position.z - moneyBox.position.z);
		gapX = Mathf.Abs(transform.position.x - moneyBox.position.x);
		if (!(gapZ > 2) && !(gapX > 2))
		{
		    Vector3 position12 = moneyBox.position;
		    position12.z = -100;
		    moneyBox.position = position12;
		    // Money and food reward only the player, but any runner that touches them still
		    // removes the pickup.
		    if (index == 0)
		        Game.myMoney += 100;
		}
		
		gapZ = Mathf.Abs(transform.position.z - foodBox.position.z);
		gapX = Mathf.Abs(transform.position.x - foodBox.position.x);
		if (!(gapZ > 2) && !(gapX > 2))
		{
		    Vector3 position13 = foodBox.position;
		    position13.z = -100;
		    foodBox.position = position13;
		    // Food adds a hundredth of the stage's hStageM entry, so 2500 gives 25.
		    if (index == 0)
		        Game.myFood += Game.hStageM[Game.hStage - 1] / 100;
		}
		
		    // Only the player's runner runs these, so the shared timers fall once each frame.
		    if (Horse.dropped && index == 0)
		    dropSpeed();
		// dizzychange runs even when no mushroom was taken, and then it just keeps dizzy false.
		if (index == 0) dizzychange();
	}
}
