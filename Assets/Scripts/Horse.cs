using UnityEngine;

[System.Serializable]
public class Horse : MonoBehaviour
{
	public Transform strBox;
	public Transform speedBox;
	public Transform foodBox;
	public Transform moneyBox;
	public Transform mushroom;
	public Transform trapBox;
	
	[System.NonSerialized]
	public static int drtime;
	[System.NonSerialized]
	public static bool dr;
	[System.NonSerialized]
	public static int number;
	[System.NonSerialized]
	public static float temphsd;
	[System.NonSerialized]
	public static float temphsad;
	
	public AudioSource myAudio;
	public AudioSource getAudio;
	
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

	public void dropSpeed()
	{
		if (drtime > 0)
		{
		    drtime--;
		    Game.hSpeed[number] = temphsd - 0.1f;
		    dr = true;
		}
		else
		{
		    Game.hSpeed[number] = temphsd;
		    dr = false;
		}
	}

	public void Update()
	{
		int temp = Game.curState;
		
		if (temp == Game.STATE_GAMBLE || temp == Game.STATE_GAMBLE_RACE)
			return;
		
		if (temp != Game.STATE_RACE)
		    return;

		if(!Game.gStart || !Game.hInited || !Game.gInited || Game.isPause)
			return;

		float tx = 0;
		tx = Random.Range(0.1f,0.3f);
		// The character at index 5 of the object's name must be a single digit from 1 to 9, e.g.
		// '3' gives lane index 2. A shorter name throws.
		int xx = int.Parse(transform.name.Substring(5, 1)) - 1;
		Game.hTimes[xx] = Game.hTimes[xx] + 1;
	
		// Horse 0 starts its sound on its 20th race frame. playOnAwake serves as the
		// already-played flag, so Play runs only once.
		if (Game.hTimes[xx] == 20 && xx == 0)
		    if (!myAudio.playOnAwake)
		    {
		        myAudio.Play();
		        myAudio.playOnAwake = true;
		    }
		
		if (xx == 0)
		{
			// Trail size and rate grow with the boost. A boost of 0.1 gives size 3 and emission
			// 20.
			ParticleEmitter particle = (ParticleEmitter)Game.hHorse[xx].GetComponentInChildren(typeof(ParticleEmitter));
		    if (!(Game.hSpeedAdd[xx] <= 0))
		    {
		        particle.emit = true;
		        particle.minSize =  1 + Game.hSpeedAdd[xx]*20;
		        particle.maxSize = 1 + Game.hSpeedAdd[xx]*20;
		        particle.minEmission = (15 + (int)(Game.hSpeedAdd[xx]*50));
		        particle.maxEmission = (15 + (int)(Game.hSpeedAdd[xx]*50));
		    }
		    else
		       particle.emit = false;
		}
		
		
		float x1;
		float z1;
		
		// The step is per frame and not scaled by frame time.
		float tempz = transform.position.z + (Game.hSpeed[xx] + Game.hSpeedAdd[xx]) * Game.gameSpeed;
		    Vector3 position = transform.position;
		    position.z = tempz;
		    transform.position = position;
		if (!(xx >= 0 && xx < Game.H_MAX) || !(transform.position.z < Game.RaceM))
		{
		// hRunning is cleared here, so each horse's finish is handled only once.
		if (Game.hRunning[xx] == 1)
		{
		    Game.hRunning[xx] = 0;
		    Game.hEnds++;
		    // hSort holds the finishing place, starting at 1.
		    Game.hSort[xx] = Game.hEnds;
		    Game.myTimes++;
		    // Only the player's horse (index 0) earns money and points.
		    if (xx == 0)
		    {
		       Game.getMoney = 0;
				Game.getPts = 0;
		        Game.hMySort = Game.hEnds;
		        if (Game.hMySort == 1)
		        {
					// First place takes the full stage prize and stage*3 points, so stage 4 gives
					// 12 points. Second and third take 1/2 and 1/3 with stage*2 and stage*1
					// points.
					Game.getMoney = Game.hStageG[Game.hStage - 1];
					Game.getPts = Game.hStage * 3;
		            Game.myMoney += Game.getMoney;
		            Game.my1++;
		            Game.myPts += Game.getPts;
		            Game.horsetame[MainScene.nowHorseId] = Game.horsetame[MainScene.nowHorseId] + Game.getPts;
		            // Points added to the horse are capped at its horsetame_max.
		            if (Game.horsetame[MainScene.nowHorseId] > Game.horsetame_max[MainScene.nowHorseId])
		                Game.horsetame[MainScene.nowHorseId] = Game.horsetame_max[MainScene.nowHorseId];
		            Game.horsewinprice[MainScene.nowHorseId] = Game.horsewinprice[MainScene.nowHorseId] + Game.getMoney;
		        }
		        else if (Game.hMySort == 2)
		        {
					Game.getMoney = Game.hStageG[Game.hStage - 1] / 2;
					Game.getPts = Game.hStage * 2;
		            Game.myMoney += Game.getMoney;
		            Game.my2++;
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
		            Game.my3++;
		            Game.myPts += Game.getPts;
		            Game.horsetame[MainScene.nowHorseId] = Game.horsetame[MainScene.nowHorseId] + Game.getPts;
		            if (Game.horsetame[MainScene.nowHorseId] > Game.horsetame_max[MainScene.nowHorseId])
		                Game.horsetame[MainScene.nowHorseId] = Game.horsetame_max[MainScene.nowHorseId];
		            Game.horsewinprice[MainScene.nowHorseId] = Game.horsewinprice[MainScene.nowHorseId] + Game.getMoney;
		        }
		        Game.overTimes = 0;

		        // At the finish every pickup is moved back to z = 0.
		        int tempz2 = 0;
		        Vector3 position2 = strBox.position;
		        position2.z = tempz2;
		        strBox.position = position2;
		        
				int tempz4 = 0;
		        Vector3 position4 = speedBox.position;
		        position4.z = tempz4;
		        speedBox.position = position4;
		        
				int tempz5 = 0;
		        Vector3 position5 = foodBox.position;
		        position5.z = tempz5;
		        foodBox.position = position5;
		        
				int tempz6 = 0;
		        Vector3 position6 = moneyBox.position;
		        position6.z = tempz6;
		        moneyBox.position = position6;
		        
				int tempz7 = 0;
		        Vector3 position7 = mushroom.position;
		        position7.z = tempz7;
		        mushroom.position = position7;
		        
				int tempz8 = 0;
		        Vector3 position8 = trapBox.position;
		        position8.z = tempz8;
		        trapBox.position = position8;
		        
		        Game.gOver = true;
		        // Only a top-three finish on the newest open stage unlocks the next one. When
		        // starslevel is 1, openStage must be 16 or more.
		        if (Game.hMySort <= 3 && Game.gOver && Game.hStage == Game.openStage && Game.openStage < Game.H_STAGE_MAX)
		        {
		            if (Game.starslevel == 0)
		                Game.openStage++;
		            else if (Game.starslevel == 1 && Game.openStage - 1 > 14)
		                Game.openStage++;
		        }
		        
		        // Saving comes after rewards and the unlock so both are kept.
		        Game.saveGame();
		        
		        Resources.UnloadUnusedAssets();
		    }
		}
		}
		
		// x1 holds the z gap and z1 the x gap. A pickup is hit within 2 units on each axis.
		x1 = Mathf.Abs(transform.position.z - strBox.position.z);
		z1 = Mathf.Abs(transform.position.x - strBox.position.x);
		if (!(x1 > 2) && !(z1 > 2))
		{
		    // A collected pickup goes to z = -100, behind the horses, so it can't be hit again.
		    int tempz9 = -100;
		    Vector3 position9 = strBox.position;
		    position9.z = tempz9;
		    strBox.position = position9;
		    Game.hPower[xx] = 36;
		}
		
		x1 = Mathf.Abs(transform.position.z - speedBox.position.z);
		z1 = Mathf.Abs(transform.position.x - speedBox.position.x);
		if (!(x1 > 2) && !(z1 > 2))
		{
		    int tempz10 = -100;
		    Vector3 position10 = speedBox.position;
		    position10.z = tempz10;
		    speedBox.position = position10;
		    Game.hSpeedAdd[xx] = Game.H_ADD_MAX * 2;
		}
		
		x1 = Mathf.Abs(transform.position.z - trapBox.position.z);
		z1 = Mathf.Abs(transform.position.x - trapBox.position.x);
		if (!(x1 > 2) && !(z1 > 2))
		{
		   int tempz111 = -100;
		    Vector3 position111 = trapBox.position;
		    position111.z = tempz111;
		    trapBox.position = position111;
		    // Trap state is static and shared. A later trap first gives the slowed horse back its
		    // speed, then slows this one.
		    if (Horse.dr)
		        Game.hSpeed[Horse.number] = Horse.temphsd;
		    Game.droptime = 160;
		    Horse.drtime = 500;
		    Game.dropnumber = xx;
		    Horse.number = xx;
		    Horse.dr = true;
		    Horse.temphsd = Game.hSpeed[xx];
		}
		
		x1 = Mathf.Abs(transform.position.z - mushroom.position.z);
		z1 = Mathf.Abs(transform.position.x - mushroom.position.x);
		// The mushroom needs a closer z gap, 1 unit instead of 2.
		if (!(x1 > 1) && !(z1 > 2))
		{
		    int tempz1111 = -100;
		    Vector3 position1111 = mushroom.position;
		    position1111.z = tempz1111;
		    mushroom.position = position1111;
		    // Dizziness lasts 500 dizzychange calls and is global, not per horse.
		    Game.dizzytime = 500;
		}
		
		x1 = Mathf.Abs(transform.position.z - moneyBox.position.z);
		z1 = Mathf.Abs(transform.position.x - moneyBox.position.x);
		if (!(x1 > 2) && !(z1 > 2))
		{
		    int tempz12 = -100;
		    Vector3 position12 = moneyBox.position;
		    position12.z = tempz12;
		    moneyBox.position = position12;
		    if (xx == 0)
		        Game.myMoney += 100;
		}
		
		x1 = Mathf.Abs(transform.position.z - foodBox.position.z);
		z1 = Mathf.Abs(transform.position.x - foodBox.position.x);
		if (!(x1 > 2) && !(z1 > 2))
		{
		    int tempz13 = -100;
		    Vector3 position13 = foodBox.position;
		    position13.z = tempz13;
		    foodBox.position = position13;
		    if (xx == 0)
		        Game.myFood += Game.hStageM[Game.hStage - 1] / 100;
		}
		
		    // Only the player's runner runs these, so the shared timers fall once each frame.
		    if (Horse.dr && xx == 0)
		    dropSpeed();
		if (xx == 0) dizzychange();
	}
}
