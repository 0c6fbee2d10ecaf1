/*
 * Runs the horse-race betting mode of the Game class. While the race state is active and not
 * paused, gambleUpdate calls dealWithGambleHorseSpeed. That method gives each horse random speed
 * bursts gated by its luck value, moves the horses, camera and two road pieces, and ranks the
 * horses by z. When a horse passes TOTAL_RACE_LENGTH, stakes are paid at the leader's HORSE_RATE
 * and saved to PlayerPrefs. dealWithGambleFinish moves luck from the winner to the last horse,
 * counts wins and losses, and recomputes rates from the win ranking. Per-horse arrays carry state
 * between these calls, including LUCK_EACH_HORSE, curHorseSort, HORSE_RATE and the CHECK_ and
 * ACCEL_ arrays.
 */
using System;
using UnityEngine;

public partial class Game : global::UnityEngine.MonoBehaviour
{
	public virtual void initHorseSpeedRelatedWhileGaming(int index)
	{
		// Sets how many calls the cooldown lasts after this burst ends: a random float in [0,
		// CHECK_EXTRA_RAN_TIME], truncated to int.
		CHECK_CUR_TIME[index] = (int)this.getRanValue(CHECK_EXTRA_RAN_TIME[index]);
		CHECK_curCheckingTime[index] = 0;
		// Under manual control, the horse from getCurBigStack gets the full extra speed and every
		// other horse gets a random part of it. With a base of 1 and an extra of 0.5, that horse
		// gets 1.5 and the others get 1 to 1.5.
		ACCEL_CUR_SPEED[index] = ACCEL_BASE_SPEED + ((!this.manualControlGamble() || index != this.getCurBigStack()) ? this.getRanValue(ACCEL_EXTRA_RAN_SPEED[index]) : ACCEL_EXTRA_RAN_SPEED[index]);
	}

	public virtual void dealWithGambleFinish()
	{
		// Once total luck reaches the cap, luck is moved rather than added, so the total stays
		// fixed. The winner loses a point and the last-placed horse gains one.
		if (this.iSLuckTo100())
		{
			// The winner must be above MIN_LUCK_VALUE, so it never drops below that value.
			if (LUCK_EACH_HORSE[curHorseSort[0]] > MIN_LUCK_VALUE)
			{
				LUCK_EACH_HORSE[curHorseSort[0]] = LUCK_EACH_HORSE[curHorseSort[0]] - 1;
				LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] = LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] + 1;
				// If the last horse would pass MAX_LUCK_VALUE, the transfer is undone and both
				// values stay as they were.
				if (LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] > MAX_LUCK_VALUE)
				{
					LUCK_EACH_HORSE[curHorseSort[0]] = LUCK_EACH_HORSE[curHorseSort[0]] + 1;
					LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] = LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] - 1;
				}
			}
		}
		else
		{
			// Below the cap, only the last horse gains a point, and the gain is undone if it
			// passes MAX_LUCK_VALUE.
			LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] = LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] + 1;
			if (LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] > MAX_LUCK_VALUE)
			{
				LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] = LUCK_EACH_HORSE[curHorseSort[H_MAX - 1]] - 1;
			}
		}
		// The race winner gains one win; every other horse gains one loss.
		for (int i = 0; i < H_MAX; i++)
		{
			if (i == curHorseSort[0])
			{
				winRace[i] = winRace[i] + 1;
			}
			else
			{
				loseRace[i] = loseRace[i] + 1;
			}
		}
		// Rates depend on the updated winRace counts, so this call must come after them.
		this.dealWithHorseRateAfterGamble();
	}

	public virtual void dealWithHorseRateAfterGamble()
	{
		// Fills curRateSort with horse indices ordered by win count, most wins first.
		this.getCurHorseScore();
		gambletimes = global::UnityEngine.PlayerPrefs.GetInt("gambletimes");
		for (int i = 0; i < H_MAX; i++)
		{
			// Sort position 5, the sixth by wins, gets its base rate plus one per stored gamble;
			// every other position gets RATE_SORT unchanged. For example, RATE_SORT[5]=3 with
			// gambletimes=2 gives 5.
			if (i == 5)
			{
				HORSE_RATE[curRateSort[i]] = RATE_SORT[i] + 1f * gambletimes;
			}
			else
			{
				HORSE_RATE[curRateSort[i]] = RATE_SORT[i];
			}
		}
	}

	public virtual int getCurHorseIndex(int index)
	{
		// Returns the horse's place in the race order, where 0 is the leader. An index not found
		// in curHorseSort also returns 0.
		for (int i = 0; i < H_MAX; i++)
		{
			if (index == curHorseSort[i])
			{
				return i;
			}
		}
		return 0;
	}

	public virtual void getCurHorseScore()
	{
		int[] scores = new int[H_MAX];
		int i;
		for (i = 0; i < H_MAX; i++)
		{
			scores[i] = winRace[i];
			curRateSort[i] = (byte)i;
		}
		int tempScore = 0;
		int tempSort = 0;
		i = 0;
		// Descending exchange sort: for each position i, any later entry with a higher score is
		// swapped in, so position i ends with the highest remaining score.
		while (i < H_MAX)
		{
			for (int j = i + 1; j < H_MAX; j++)
			{
				if (scores[i] >= scores[j])
				{
					continue;
				}
				tempScore = scores[i];
				tempSort = curRateSort[i];
				scores[i] = scores[j];
				curRateSort[i] = curRateSort[j];
				scores[j] = tempScore;
				curRateSort[j] = (byte)tempSort;
			}
			i++;
		}
	}

	public virtual bool iSLuckTo100()
	{
		int total = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			total += LUCK_EACH_HORSE[i];
		}
		bool result;
		// A total exactly equal to TOTAL_LUCK_POINT counts as reached.
		if (total < TOTAL_LUCK_POINT)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	public virtual void dealWithGambleHorseSpeed()
	{
		int i = 0;
		while (i < H_MAX)
		{
			// Each horse is in one of three phases: accelerating, cooling down, or idle. When
			// idle, it rolls 0-99 against its luck each call, so a luck of 30 gives a 30% chance
			// per call.
			if (IS_ACCEL_STATE[i])
			{
				// The burst shrinks by half to all of ACCEL_SPEED_DOWN each call. At zero or below
				// it is set to 0 and the cooldown counter restarts.
				ACCEL_curAccelSpeed[i] -= ACCEL_SPEED_DOWN / 2 + this.getRanValue(ACCEL_SPEED_DOWN / 2);
				if (!(ACCEL_curAccelSpeed[i] > 0f))
				{
					CHECK_curCheckingTime[i] = 0;
					ACCEL_curAccelSpeed[i] = 0f;
					IS_ACCEL_STATE[i] = false;
				}
			}
			else if (CHECK_isNeedToCheckSpeedUp[i])
			{
				// The cooldown ends once the counter exceeds CHECK_CUR_TIME, so it lasts
				// CHECK_CUR_TIME + 1 calls.
				int checkingTime = CHECK_curCheckingTime[i] + 1;
				CHECK_curCheckingTime[i] = checkingTime;
				if (checkingTime > CHECK_CUR_TIME[i])
				{
					CHECK_isNeedToCheckSpeedUp[i] = false;
					CHECK_curCheckingTime[i] = 0;
				}
			}
			else if (this.getRanFrom_0_100() < LUCK_EACH_HORSE[i])
			{
				IS_ACCEL_STATE[i] = true;
				CHECK_curCheckingTime[i] = 0;
				CHECK_isNeedToCheckSpeedUp[i] = true;
				this.initHorseSpeedRelatedWhileGaming(i);
				// The burst starts one full decay step below the rolled speed.
				ACCEL_curAccelSpeed[i] = ACCEL_CUR_SPEED[i] - ACCEL_SPEED_DOWN;
			}
			Transform horseTransform = hHorse[i].transform;
			// Each horse advances in z by BASE_SPEED plus its current burst.
			float z = horseTransform.position.z + (BASE_SPEED + ACCEL_curAccelSpeed[i]);
			Vector3 horsePosition = horseTransform.position;
			horsePosition.z = z;
			horseTransform.position = horsePosition;
			i++;
		}
		// The order is refreshed first, so the camera follows the current leader's speed.
		this.getTheHorseSort();
		float riderZ = horse1.position.z;
		Vector3 riderPosition = horse1Man.position;
		riderPosition.z = riderZ;
		horse1Man.position = riderPosition;
		this.moveTheCamara(BASE_SPEED + ACCEL_curAccelSpeed[curHorseSort[0]]);
		if (this.checkIsGambleFinished())
		{
			// curPlayTimes wraps to 0 when it reaches MAX_PLAY_TIMES.
			curPlayTimes++;
			if (curPlayTimes >= MAX_PLAY_TIMES)
			{
				curPlayTimes = 0;
			}
			this.getCurRate();
			this.getTheHorseSort();
			// Payout is stake units × price × winner rate, added to the balance and truncated. For
			// example, stake 3 × price 10 × rate 2.5 adds 75.
			myMoney = (int)(myMoney + curStake[curHorseSort[0]] * price * HORSE_RATE[curHorseSort[0]]);
			global::UnityEngine.PlayerPrefs.SetInt("myMoney", myMoney);
			myFood = (int)(myFood + curFoodStake[curHorseSort[0]] * foods * HORSE_RATE[curHorseSort[0]]);
			global::UnityEngine.PlayerPrefs.SetInt("myFood", myFood);
			this.setHorseRunSoundOff();
			Game.setAllHorseRewind();
			Game.setAllHorsePlay(false);
			curState = STATE_GAMBLE_RESULT;
		}
		// nowd is the number of whole road lengths the leader has covered. The two road pieces
		// leapfrog each other. With one_road_length 100 and a leader at 60, distance is
		// 110-100=10, so road2 moves to z=100. At 160, road1 moves to 200.
		nowd = UnityScript.Lang.UnityBuiltins.parseInt(this.getGambleCurLength() / one_road_length);
		float roadOffset = this.getGambleCurLength() % (one_road_length * 2);
		if (!(roadOffset > one_road_length))
		{
			int distance = UnityScript.Lang.UnityBuiltins.parseInt(roadOffset + 50f) - one_road_length;
			if (distance >= 0 && distance < 25)
			{
				int roadZ = one_road_length * (1 + nowd);
				Vector3 road2Position = road2.position;
				road2Position.z = roadZ;
				road2.position = road2Position;
			}
		}
		else
		{
			int distance = UnityScript.Lang.UnityBuiltins.parseInt(roadOffset - one_road_length + 50f) - one_road_length;
			if (distance >= 0 && distance < 25)
			{
				int roadZ = one_road_length * (1 + nowd);
				Vector3 road1Position = road1.position;
				road1Position.z = roadZ;
				road1.position = road1Position;
			}
		}
	}

	public virtual void getCurRate()
	{
		for (int i = 0; i < H_MAX; i++)
		{
			HORSE_RATE_TEMP[i] = HORSE_RATE[i];
		}
	}

	public virtual void saveGambleData()
	{
		global::UnityEngine.PlayerPrefs.SetInt("curPlayTimes", curPlayTimes);
		for (int i = 0; i < H_MAX; i++)
		{
			global::UnityEngine.PlayerPrefs.SetInt("LUCK_EACH_HORSE" + i, LUCK_EACH_HORSE[i]);
			global::UnityEngine.PlayerPrefs.SetInt("winRace" + i, winRace[i]);
			global::UnityEngine.PlayerPrefs.SetInt("loseRace" + i, loseRace[i]);
			global::UnityEngine.PlayerPrefs.SetFloat("horseRate" + i, HORSE_RATE[i]);
		}
	}

	public virtual void loadGambleData()
	{
		gambletimes = global::UnityEngine.PlayerPrefs.GetInt("gambletimes");
		curPlayTimes = global::UnityEngine.PlayerPrefs.GetInt("curPlayTimes");
		for (int i = 0; i < H_MAX; i++)
		{
			LUCK_EACH_HORSE[i] = global::UnityEngine.PlayerPrefs.GetInt("LUCK_EACH_HORSE" + i);
			winRace[i] = global::UnityEngine.PlayerPrefs.GetInt("winRace" + i);
			loseRace[i] = global::UnityEngine.PlayerPrefs.GetInt("loseRace" + i);
			HORSE_RATE[i] = global::UnityEngine.PlayerPrefs.GetFloat("horseRate" + i);
		}
	}

	/// <summary>
	/// Returns the largest horse z. It starts from 0, so if every horse has a negative z, the
	/// result is 0.
	/// </summary>
	public virtual float getGambleCurLength()
	{
		float result = 0f;
		for (int i = 0; i < hHorse.Length; i++)
		{
			if (!(hHorse[i].position.z <= result))
			{
				result = hHorse[i].position.z;
			}
		}
		return result;
	}

	public virtual void initHorseStatusBeforeGamble()
	{
		int i = 0;
		Vector3 arrowPosition = arrow.position;
		arrowPosition.x = -5.1f;
		arrow.position = arrowPosition;
		arrowPosition = arrow.position;
		arrowPosition.y = 6.5f;
		arrow.position = arrowPosition;
		arrowPosition = arrow.position;
		arrowPosition.z = -0.57f;
		arrow.position = arrowPosition;
		curHorse = 0;
		isReadyForGambleHorse = false;
		while (i < H_MAX)
		{
			Vector3 horsePosition = hHorse[i].position;
			horsePosition.z = -0.437f;
			hHorse[i].position = horsePosition;
			i++;
		}
		float riderZ = horse1.position.z - 0.4f;
		Vector3 riderPosition = horse1Man.position;
		riderPosition.z = riderZ;
		horse1Man.position = riderPosition;
		float riderX = horse1.position.x;
		riderPosition = horse1Man.position;
		riderPosition.x = riderX;
		horse1Man.position = riderPosition;
		// Saves the z of the item boxes, camera and roads so initBeforeResume can restore them,
		// then parks the items at z=-100. mushroomZ and trapBoxZ are not saved here.
		strBoxZ = strBox.position.z;
		speedBoxZ = speedBox.position.z;
		foodBoxZ = foodBox.position.z;
		moneyBoxZ = moneyBox.position.z;
		camaraZ = base.transform.position.z;
		road1Z = road1.position.z;
		road2Z = road2.position.z;
		Vector3 strBoxPosition = strBox.position;
		strBoxPosition.z = -100f;
		strBox.position = strBoxPosition;
		Vector3 speedBoxPosition = speedBox.position;
		speedBoxPosition.z = -100f;
		speedBox.position = speedBoxPosition;
		Vector3 foodBoxPosition = foodBox.position;
		foodBoxPosition.z = -100f;
		foodBox.position = foodBoxPosition;
		Vector3 moneyBoxPosition = moneyBox.position;
		moneyBoxPosition.z = -100f;
		moneyBox.position = moneyBoxPosition;
		Vector3 trapBoxPosition = trapBox.position;
		trapBoxPosition.z = -100f;
		trapBox.position = trapBoxPosition;
		Vector3 mushroomPosition = mushroom.position;
		mushroomPosition.z = -100f;
		mushroom.position = mushroomPosition;
	}

	/// <summary>
	/// Restores the saved z of the items, camera and roads, undoing the parking done in
	/// initHorseStatusBeforeGamble.
	/// </summary>
	public virtual void initBeforeResume()
	{
		Vector3 strBoxPosition = strBox.position;
		strBoxPosition.z = strBoxZ;
		strBox.position = strBoxPosition;
		Vector3 speedBoxPosition = speedBox.position;
		speedBoxPosition.z = speedBoxZ;
		speedBox.position = speedBoxPosition;
		Vector3 foodBoxPosition = foodBox.position;
		foodBoxPosition.z = foodBoxZ;
		foodBox.position = foodBoxPosition;
		Vector3 moneyBoxPosition = moneyBox.position;
		moneyBoxPosition.z = moneyBoxZ;
		moneyBox.position = moneyBoxPosition;
		Vector3 mushroomPosition = mushroom.position;
		mushroomPosition.z = mushroomZ;
		mushroom.position = mushroomPosition;
		Vector3 trapBoxPosition = trapBox.position;
		trapBoxPosition.z = trapBoxZ;
		trapBox.position = trapBoxPosition;
		Vector3 cameraPosition = base.transform.position;
		cameraPosition.z = camaraZ;
		base.transform.position = cameraPosition;
		Vector3 road1Position = road1.position;
		road1Position.z = road1Z;
		road1.position = road1Position;
		Vector3 road2Position = road2.position;
		road2Position.z = road2Z;
		road2.position = road2Position;
	}

	public virtual void getTheHorseSort()
	{
		float[] positions = new float[H_MAX];
		float tempPosition = 0f;
		int tempSort = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			positions[i] = hHorse[i].position.z;
			curHorseSort[i] = i;
		}
		// Uses the same descending exchange sort as getCurHorseScore, but on z. Afterwards
		// curHorseSort[0] is the leader and curHorseSort[H_MAX - 1] is the last horse.
		for (int j = 0; j < H_MAX; j++)
		{
			for (int k = j + 1; k < H_MAX; k++)
			{
				if (positions[j] >= positions[k])
				{
					continue;
				}
				tempPosition = positions[j];
				tempSort = curHorseSort[j];
				positions[j] = positions[k];
				curHorseSort[j] = curHorseSort[k];
				positions[k] = tempPosition;
				curHorseSort[k] = tempSort;
			}
		}
	}

	public virtual bool checkIsGambleFinished()
	{
		for (int i = 0; i < H_MAX; i++)
		{
			// The race ends as soon as any horse is strictly past TOTAL_RACE_LENGTH.
			if (!(hHorse[i].position.z <= TOTAL_RACE_LENGTH))
			{
				return true;
			}
		}
		return false;
	}

	public virtual int getRanFrom_0_100()
	{
		// The integer overload excludes the upper bound, so the result is 0 to 99.
		return UnityEngine.Random.Range(0, 100);
	}

	public virtual float getRanValue(float num)
	{
		// The float overload includes both ends, 0 and num.
		return UnityEngine.Random.Range(0f, num);
	}

	public virtual void setHorseRunSoundOn()
	{
		myAudio.loop = true;
		myAudio.Play();
	}

	public virtual void setHorseRunSoundOff()
	{
		myAudio.Stop();
	}

	/// <summary>
	/// Adds up the money staked on all horses: stake units × price.
	/// </summary>
	public virtual int getGambleMoneyBack()
	{
		int total = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			total += curStake[i] * price;
		}
		return total;
	}

	public virtual int getGambleFoodBack()
	{
		int total = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			total += curFoodStake[i] * foods;
		}
		return total;
	}

	public virtual void gambleOnGUI()
	{
	}

	public virtual void gambleTouchReleased(int x, int y)
	{
		int state = curState;
		if (state == STATE_GAMBLE_RACE && x > 0 && y > 0)
		{
			// Releasing a touch at positive coordinates during the race sets BASE_SPEED, which
			// every horse uses.
			BASE_SPEED = 0.6f;
		}
	}

	public virtual void gambleTouchMoved(int x, int y)
	{
	}

	public virtual void gambleTouchPressed(int x, int y)
	{
	}

	public static void drawHit()
	{
		// Draws the notice set by showHit once per call until its 80-call count runs out.
		if (hitTimes <= 0)
		{
			return;
		}
		hitTimes--;
		// Above 500 wide the notice has a fixed size. Below that, it is scaled by
		// ScreenDrawer.scale.
		if (ScreenDrawer.w > 500)
		{
			global::UnityEngine.GUI.Box(new global::UnityEngine.Rect((ScreenDrawer.w - 420) / 2, ScreenDrawer.h - 50, 420, 40), hitStr);
		}
		else
		{
			// For example, with w=400 and scale 0.8 the box is 336 wide at x=32. Its height stays
			// 40.
			global::UnityEngine.GUI.Box(new global::UnityEngine.Rect((float)((ScreenDrawer.w - 420 * ScreenDrawer.scale) / 2), ScreenDrawer.h - 50f * ScreenDrawer.scale, 420f * ScreenDrawer.scale, 40), hitStr);
		}
	}

	public virtual void showHit(string msg)
	{
		hitTimes = 80;
		hitStr = msg;
	}

	public virtual void DoWindow(int id)
	{
	}

	public virtual int getCurTotalStack()
	{
		int total = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			total += curStake[i];
		}
		return total;
	}

	public virtual int getCurTotalFoodStack()
	{
		int total = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			total += curFoodStake[i];
		}
		return total;
	}

	public virtual int getFinalStatistics()
	{
		int total = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			// Each stake is subtracted. The winner's stake then comes back multiplied by its rate,
			// with the running total truncated. For example, a losing stake of 30 plus a winning
			// stake of 20 at rate 3 gives -30-20+60=10.
			if (i == curHorseSort[0])
			{
				total -= curStake[i] * price;
				total = (int)(total + curStake[i] * price * HORSE_RATE[i]);
			}
			else
			{
				total -= curStake[i] * price;
			}
		}
		return total;
	}

	public virtual int getFinalFoodStatistics()
	{
		int total = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			if (i == curHorseSort[0])
			{
				total -= curFoodStake[i] * foods;
				total = (int)(total + curFoodStake[i] * foods * HORSE_RATE[i]);
			}
			else
			{
				total -= curFoodStake[i] * foods;
			}
		}
		return total;
	}

	public virtual void gambleUpdate()
	{
		Game.checkFoodAdd2();
		this.gambleTouch();
		int state = curState;
		// Horses move only in the race state, after the race is ready and while it is not paused.
		if (state != STATE_GAMBLE)
		{
			if (state == STATE_GAMBLE_RACE)
			{
				if (isReadyForGambleHorse && !isGamblePause)
				{
					this.dealWithGambleHorseSpeed();
				}
			}
		}
	}

	public virtual bool isOneSecondPassed()
	{
		int timestamp = k_getTimestamp();
		bool result;
		// Returns true at most once per new timestamp value, because curGambleTime is moved
		// forward to it.
		if (curGambleTime < timestamp)
		{
			curGambleTime = timestamp;
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public virtual void moveTheCamara(float z)
	{
		// The camera stays still until the summed movement reaches 10. After that it moves by z
		// each call.
		if (!(curBeforeCamaraMoveLength < 10f))
		{
			float cameraZ = base.transform.position.z + z;
			Vector3 cameraPosition = base.transform.position;
			cameraPosition.z = cameraZ;
			base.transform.position = cameraPosition;
		}
		else
		{
			curBeforeCamaraMoveLength += z;
		}
	}

	public virtual int getTheFirstHorsePos()
	{
		int firstPos = 0;
		for (int i = 0; i < H_MAX; i++)
		{
			// Same as getGambleCurLength, but the result is truncated to int.
			if (!(firstPos >= hHorse[i].position.z))
			{
				firstPos = (int)hHorse[i].position.z;
			}
		}
		return firstPos;
	}

	public virtual void buttonAudio()
	{
		// Sets playOnAwake only after starting playback.
		if (btnAudio != null)
		{
			btnAudio.Play();
			btnAudio.playOnAwake = true;
		}
		else
		{
			global::UnityEngine.MonoBehaviour.print("Audio is null!");
		}
	}
}
