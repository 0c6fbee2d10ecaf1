/*
 * Tests races at two depths. RaceTests run the player process through Play.Run and read the
 * printed screens and the save; seed 1 makes the rivals' randomness repeat, so a rushed run wins
 * and an idle one loses. RaceSceneTests run in this process through Here: Race and Running set up
 * a first-stage race, and the tests then move runners and boxes or call handlers directly,
 * checking the game's static fields after single frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// A race as a player runs it, through the player.
public class RaceTests
{
	// Rushes every 100 frames until the finish; seed 1 wins the first stage.
	static readonly string RushToTheEnd = "seed 1;" + Play.RaceFirstStage + ";frames 80" + string.Concat(Enumerable.Repeat(";key Space;frames 100", 30));

	[Fact]
	public void FeeAndFoodAreTakenAtTheStartAndSaved()
	{
		string save = Play.Save(("openStage", 2));
		Assert.Contains("Stage 2", Play.Run(save, Play.RaceFirstStage + ";screen"));
		// Stage 2's fee is 300 and its food cost 1: 1000 becomes 700 and 50 becomes 49.
		Assert.Equal("700", Play.Read(save)["myMoney"]);
		Assert.Equal("49", Play.Read(save)["myFood"]);
	}

	[Fact]
	public void CountdownPicturesRiseInTurn()
	{
		string output = Play.Run(Play.NewSaveFile(), Play.RaceFirstStage + ";screen;frames 1;screen;frames 15;screen;frames 15;screen;frames 15;screen;frames 15;screen;frames 20;screen");
		string[] pictures = { "readyImg", "oneImg", "twoImg", "threeImg", "goImg" };
		// Each picture is matched by its 141 by 61 size; ascending indices mean the pictures
		// appear in the order listed.
		int[] at = pictures.Select(picture => output.IndexOf("141 61 " + picture)).ToArray();
		Assert.All(at, index => Assert.True(index > 0));
		Assert.Equal(at.OrderBy(index => index), at);
		Assert.Contains("texture 456 539 141 61 readyImg", output);
		Assert.Contains("texture 456 506 141 61 readyImg", output);
		string afterGo = output.Substring(output.LastIndexOf("pauseImg"));
		Assert.DoesNotContain("goImg", afterGo);
	}

	[Fact]
	public void PauseStopsTheRaceUntilResumeAndMenuGoesBackToTheMap()
	{
		string pause = Play.RaceFirstStage + ";frames 100;click 920 150;frames 1";
		string output = Play.Run(Play.NewSaveFile(), pause + ";screen;frames 50;screen;click 594 358;frames 50;screen");
		// The text after each pause-button image, up to the next one, holds the rest of one dump:
		// the one just after pausing, the one 50 frames later, and the one after Resume.
		string[] screens = output.Split("texture 891 130 64 64 pauseImg");
		Assert.Contains("label 405 270 114 36 Paused", screens[1]);
		Assert.Contains("button 309 335 114 46 Menu", screens[1]);
		Assert.Contains("button 537 335 114 46 Resume", screens[1]);
		Assert.Equal(Distance(screens[1]), Distance(screens[2]));
		Assert.DoesNotContain("Paused", screens[3]);
		Assert.True(Distance(screens[3]) < Distance(screens[2]));
		Assert.Contains("button 777 587 168 46 Race", Play.Run(Play.NewSaveFile(), pause + ";click 365 358;frames 3;screen"));
	}

	// The distance left, as the race screen's digits show it.
	static int Distance(string screen)
	{
		// Takes the last character of each digit line in printed order, so parts 1, 2 and 0 read
		// as 120; each digit line has to end in a single digit.
		return int.Parse(string.Concat(screen.Split('\n').Where(line => line.Contains("num3Img part")).Select(line => line.Substring(line.Length - 1))));
	}

	[Fact]
	public void WinOpensTheNextStageAndNextSelectsItOnTheMap()
	{
		string save = Play.NewSaveFile();
		// 490 365 is Next on the result screen, which leads back to the map with stage 2 chosen.
		string output = Play.Run(save, RushToTheEnd + ";screen;click 490 365;frames 5;screen");
		Assert.Contains("texture 307 332 64 64 sortImg1", output);
		Assert.Contains("button 417 342 152 46 Next", output);
		Assert.Contains("label 747 140 229 36 River Bend", output);
		var saved = Play.Read(save);
		Assert.Equal("2", saved["openStage"]);
		Assert.True(int.Parse(saved["myMoney"]) >= 1100);
		Assert.Equal("3", saved["myPts"]);
		Assert.Equal("3", saved["my1horsetame"]);
	}

	[Fact]
	public void LossCountsAFailAndMenuGoesBackToTheMap()
	{
		string save = Play.NewSaveFile();
		// 3000 frames with no rush let the rivals win, so the race is lost.
		string output = Play.Run(save, "seed 1;" + Play.RaceFirstStage + ";frames 3000;screen;click 510 365;frames 5;screen");
		Assert.Contains("failedImg", output);
		Assert.Contains("button 674 342 152 46 Retry", output);
		Assert.Contains("button 434 340 152 46 Menu", output);
		Assert.Contains("button 777 587 168 46 Race", output);
		Assert.Equal("1", Play.Read(save)["failstime"]);
		Assert.Equal("1", Play.Read(save)["openStage"]);
	}
}

// What the race screen does not show: runners, power, boxes and places, on the first stage.
[Collection("here")]
public class RaceSceneTests
{
	static Player Race(int mount = 0)
	{
		Player player = Here.Start(0);
		player.Do("frames 1");
		// The mount is marked bought both in the save and in Game.buyHorse, and 5000 coins cover
		// the fee, so the race starts whichever mount is given.
		PlayerPrefs.SetInt("buyHorse" + (mount + 1), 1);
		PlayerPrefs.SetInt("myMoney", 5000);
		MainScene.nowHorseId = mount;
		Game.buyHorse[mount] = 1;
		player.Do(Play.RaceFirstStage);
		return player;
	}

	static Player Running()
	{
		Player player = Race();
		player.Do("frames 80");
		Assert.True(Game.gStart);
		return player;
	}

	[Fact]
	public void RunnersStartAtGoAndMoveBySpeedEachFrame()
	{
		Player player = Race();
		Assert.All(Game.hHorse, horse => Assert.False(horse.animation.isPlaying));
		player.Do("frames 80");
		Assert.All(Game.hHorse, horse => Assert.True(horse.animation.isPlaying));
		float[] before = Game.hHorse.Select(horse => horse.position.z).ToArray();
		player.Frame();
		for (int i = 0; i < Game.H_MAX; i++)
			Assert.Equal(before[i] + (Game.hSpeed[i] + Game.hSpeedAdd[i]) * Game.gameSpeed, Game.hHorse[i].position.z, 4);
		// gameSpeed is 0.75 here, so a speed of 1 moves a runner 0.75 per frame.
		Assert.Equal(0.75f, Game.gameSpeed, 4);
	}

	[Fact]
	public void RivalsBoostAtRandomAndBoostsFadeWhilePowerRecovers()
	{
		Player player = Running();
		bool boosted = false;
		for (int i = 0; i < 300 && !boosted; i++)
		{
			player.Frame();
			// Rivals are runners 1 to 5; runner 0 is the player's.
			boosted = Enumerable.Range(1, 5).Any(rival => Game.hSpeedAdd[rival] > 0);
		}
		Assert.True(boosted);
		player.Do("key Space");
		// A rush takes 3 from full power, and that frame's recovery is already added back.
		Assert.Equal(Game.H_POWER_MAX - 3 + Game.hRecovery[0], Game.hPower[0], 4);
		float boost = Game.hSpeedAdd[0], power = Game.hPower[0];
		player.Frame();
		// Each frame the boost falls by the runner's stamina and power rises by its recovery.
		Assert.Equal(boost - Game.hStamina[0], Game.hSpeedAdd[0], 5);
		Assert.Equal(power + Game.hRecovery[0], Game.hPower[0], 5);
	}

	[Fact]
	public void RushSpendsThreePowerAndNoneBelowThree()
	{
		Player player = Running();
		player.Do("key Space");
		// The rush sets the boost to hMySpeedPower, less one frame's stamina.
		Assert.Equal(Game.hMySpeedPower - Game.hStamina[0], Game.hSpeedAdd[0], 5);
		Game.hPower[0] = 10;
		player.Do("click 930 600");
		// Clicking at 930 600 rushes as Space does: 10 becomes 7 plus recovery.
		Assert.Equal(7 + Game.hRecovery[0], Game.hPower[0], 4);
		Game.hPower[0] = 2.5f;
		Game.hSpeedAdd[0] = 0;
		player.Do("frames 1;key Space");
		// Below 3 power, Space gives no boost.
		Assert.Equal(0, Game.hSpeedAdd[0]);
		Assert.True(Game.hPower[0] < 3);
	}

	[Fact]
	public void UpAndDownSteerWithinTheTrackAndDizzinessSwapsThem()
	{
		Player player = Running();
		Transform horse = Game.hHorse[0];
		player.Do("keydown UpArrow;frames 300;keyup UpArrow;frames 1");
		// 300 frames of Up hold the runner near -6.5, the edge on that side.
		Assert.InRange(horse.position.x, -6.6f, -6.4f);
		player.Do("keydown DownArrow;frames 500;keyup DownArrow;frames 1");
		Assert.InRange(horse.position.x, 6f, 6.2f);
		Game.dizzytime = 600;
		player.Do("frames 1;keydown UpArrow;frames 20;keyup UpArrow;frames 1");
		// With dizzytime set, Up moves toward positive x, where the runner already sits at the
		// limit, so it stays put.
		Assert.InRange(horse.position.x, 6f, 6.2f);
		player.Do("keydown DownArrow;frames 40;keyup DownArrow;frames 1");
		Assert.True(horse.position.x < 5);
	}

	[Fact]
	public void DragOnTheSteeringStripPicksOneOfFiveBands()
	{
		Running();
		Game game = (Game)Here.Find("Main Camera").GetComponent(typeof(Game));
		ScreenDrawer.scale = 0.625f;
		ScreenDrawer.h = 400;
		// The strip is 188 * scale high and ends 20 * scale above the bottom: bands of 23.5 from 270.
		game.touchMoved(10, 328);
		// 328 is 58 below 270, band 2 (58 / 23.5 = 2.47), the middle band, where touchUDown stays
		// false.
		Assert.Equal(2, Game.ctrlFid);
		Assert.False(Game.touchUDown);
		game.touchMoved(10, 352);
		// 352 is 82 below 270, band 3 (82 / 23.5 = 3.49), and touchUDown turns true.
		Assert.Equal(3, Game.ctrlFid);
		Assert.True(Game.touchUDown);
		Here.Start(5).Do("frames 1");
		GamePDL run = (GamePDL)Here.Find("Main Camera").GetComponent(typeof(GamePDL));
		ScreenDrawer.scale = 0.625f;
		ScreenDrawer.h = 400;
		run.touchMoved(10, 352);
		// GamePDL in scene 5 splits the strip into bands the same way.
		Assert.Equal(3, GamePDL.ctrlFid);
	}

	[Fact]
	public void DisplayModelShownOrHiddenByItsOwnIndex()
	{
		Running();
		GameObject[] models = MainCamvas1.instance.gbs;
		MainCamvas1.ShowModel(5, true);
		Assert.True(models[5].transform.children[0].gameObject.active);
		Assert.False(models[7].transform.children[0].gameObject.active);
		MainCamvas1.ShowModel(0, false);
		Assert.False(models[0].active);
		Assert.False(models[0].transform.children[0].gameObject.active);
	}

	static Transform Box(string name)
	{
		Transform box = Here.Find(name);
		Transform horse = Game.hHorse[0];
		// Half a unit ahead of the player's runner and in its lane, so the next frame reaches the
		// box.
		box.position = new Vector3(horse.position.x, 0.8f, horse.position.z + 0.5f);
		return box;
	}

	[Fact]
	public void BoxesGiveWhatTheyHoldAndGoBehind()
	{
		Player player = Running();
		Game.hPower[0] = 4;
		Transform power = Box("strBox");
		player.Frame();
		Assert.Equal(36f, Game.hPower[0]);
		// A collected box is moved to z -100, behind the start.
		Assert.Equal(-100, power.position.z);
		Game.hSpeedAdd[0] = 0;
		Box("speedBox");
		player.Frame();
		Assert.Equal(Game.H_ADD_MAX * 2, Game.hSpeedAdd[0], 4);
		int money = Game.myMoney, food = Game.myFood;
		Box("moneyBox");
		Box("foodBox");
		player.Frame();
		Assert.Equal(money + 100, Game.myMoney);
		// The food box gives the first stage's hStageM value divided by 100.
		Assert.Equal(food + Game.hStageM[0] / 100, Game.myFood);
		float speed = Game.hSpeed[0];
		Box("trapBox");
		player.Frame();
		Assert.Equal(speed - 0.1f, Game.hSpeed[0], 4);
		Box("trapBox");
		player.Frame();
		// A second trap while the first is in effect takes no more speed.
		Assert.Equal(speed - 0.1f, Game.hSpeed[0], 4);
		Box("mushroom");
		player.Frame();
		Assert.True(Game.dizzy);
		player.Do("frames 501");
		// 500 frames later the dizziness has ended and the speed is back to its value before the
		// trap.
		Assert.Equal(speed, Game.hSpeed[0]);
		Assert.False(Game.dizzy);
	}

	[Fact]
	public void BoxesArePlacedAgainAheadEvery170()
	{
		Player player = Running();
		Transform horse = Game.hHorse[0];
		// With the runner put at z 230, the next frame places the power, speed and money boxes
		// between 265 and 326, while the trap box stays at -100.
		horse.position = new Vector3(horse.position.x, horse.position.y, 230f);
		player.Frame();
		foreach (string name in new[] { "strBox", "speedBox", "moneyBox" })
			Assert.InRange(Here.Find(name).position.z, 265f, 326f);
		Assert.Equal(-100, Here.Find("trapBox").position.z);
	}

	static void Finish(Transform runner)
	{
		// 0.01 short of RaceM, so the next frame carries the runner over the line.
		runner.position = new Vector3(runner.position.x, runner.position.y, Game.RaceM - 0.01f);
	}

	[Fact]
	public void PlacesFollowTheCrossingAndThirdPaysAThird()
	{
		Player player = Running();
		Finish(Game.hHorse[4]);
		player.Frame();
		Finish(Game.hHorse[2]);
		player.Frame();
		Finish(Game.hHorse[0]);
		player.Frame();
		// hSort holds each runner's place by index, 0 for one still running: runner 4 came first,
		// 2 second and 0 third.
		Assert.Equal(new[] { 3, 0, 2, 0, 1, 0 }, Game.hSort);
		Assert.Equal(3, Game.hMySort);
		Assert.True(Game.gOver);
		Assert.Equal(Game.hStageG[0] / 3, Game.getMoney);
		// Third place pays a third of hStageG[0] on top of the 5000 that Race set.
		Assert.Equal(5000 + Game.hStageG[0] / 3, PlayerPrefs.GetInt("myMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("my1horsetame"));
		Assert.Equal(2, PlayerPrefs.GetInt("openStage"));
	}

	[Fact]
	public void FourthPlaceOpensNothing()
	{
		Player player = Running();
		for (int i = 1; i <= 3; i++)
			Finish(Game.hHorse[i]);
		player.Frame();
		Finish(Game.hHorse[0]);
		player.Frame();
		Assert.Equal(4, Game.hMySort);
		Assert.Equal(0, Game.getMoney);
		Assert.Equal(1, PlayerPrefs.GetInt("openStage"));
	}

	// A race on stage 2, won and at its result screen.
	static Player WonOnStage2()
	{
		Player player = Here.Start(0);
		player.Do("frames 1");
		Game.openStage = 2;
		// stageSelect 1 picks the second stage, so hStage is 2 and hStageD and hStageF are read at
		// index 1 below.
		MainScene.stageSelect = 1;
		player.Do(Play.RaceFirstStage + ";frames 80");
		Assert.Equal(2, Game.hStage);
		Finish(Game.hHorse[0]);
		player.Do("frames 100");
		return player;
	}

	[Fact]
	public void RetryTakesFeeAndFoodAgainAndRestartsInPlace()
	{
		Player player = WonOnStage2();
		int money = Game.myMoney, food = Game.myFood;
		player.Do("click 750 365");
		Assert.Equal(money - Game.hStageD[1], Game.myMoney);
		Assert.Equal(food - Game.hStageF[1], Game.myFood);
		Assert.False(Game.gOver);
		Assert.False(Game.gStart);
		// Retry puts the runner back at z 0, and the race needs another 80 frames of countdown.
		Assert.Equal(0, Game.hHorse[0].position.z);
		player.Do("frames 80");
		Assert.True(Game.gStart);
	}

	[Fact]
	public void RetryShortOfMoneyOrFoodGoesBackToTheMapWithItsWindow()
	{
		Player player = WonOnStage2();
		Game.myMoney = Game.hStageD[1] - 1;
		player.Do("click 750 365;frames 2");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(MainScene.ST_STAGE, MainScene.state);
		Assert.True(MainScene.showWindow);
		// Window 6 opens for too few coins, and window 18 below for too little food.
		Assert.Equal(6, MainScene.windowId);
		player = WonOnStage2();
		Game.myFood = 0;
		player.Do("click 750 365;frames 2");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(18, MainScene.windowId);
	}

	[Fact]
	public void MountsFourToSevenRaceOnTheirOwnModels()
	{
		string[] models = { "tiger1", "mybug1", "hrchr1", "drago1" };
		for (int mount = 4; mount < 8; mount++)
		{
			Player player = Race(mount);
			Assert.Equal(models[mount - 4], Game.hHorse[0].name);
			Assert.False(Here.Find("horse1").gameObject.active);
			player.Do("frames 80;keydown UpArrow;frames 10");
			Assert.True(Game.hHorse[0].position.z > 0);
			// After the countdown, ten frames of Up already take these mounts past -6 in x.
			Assert.True(Game.hHorse[0].position.x < -6);
		}
		Race(1);
		Assert.Equal("horse1", Game.hHorse[0].name);
		Assert.False(Here.Find("tiger1").gameObject.active);
		// Mount 1 races on horse1, with the tiger model hidden and horse1Man's skinned mesh
		// renderer active.
		Assert.True(Here.Find("horse1Man").GetComponentInChildren(typeof(SkinnedMeshRenderer)).active);
	}
}
