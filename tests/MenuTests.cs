/*
 * Tests the title screen and the mount page with its shops. MenuTests drive the player process
 * through Play.Run, mostly on a save built by Play.Save with a few keys changed, and check both
 * the printed screen lines and the saved keys read back with Play.Read. Most scripts begin with
 * MountPage, which clicks Start on the title and waits for the mount page. MenuSceneTests run the
 * game in this process through Here to reach models, background runners and purchase callbacks
 * that no screen shows.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The title screen, the mount page and its shops, as a player uses them.
public class MenuTests
{
	const string MountPage = Play.ToMountPage;

	[Fact]
	public void TitleShowsItsButtonsAndStartLeadsToTheMountPage()
	{
		string save = Play.NewSaveFile();
		string title = Play.Run(save, "frames 30;screen");
		Assert.Contains("texture 0 0 960 640 mainImg", title);
		Assert.Contains("texture 377 213 192 69 start5", title);
		Assert.Contains("about1", title);
		Assert.Contains("moregames1", title);
		Assert.Contains("titleBigImg", title);
		string page = Play.Run(save, MountPage + ";screen");
		// A new save shows 1000 coins, 50 food and tame 0 of 500 for the first mount; the sums in
		// the tests below start from these values.
		Assert.Contains("label 758 272 137 36 1000", page);
		Assert.Contains("label 758 325 137 36 50", page);
		Assert.Contains("label 758 375 137 36 0/500", page);
		Assert.Contains("button 15 587 152 46 Back", page);
		Assert.Contains("button 794 587 152 46 Start", page);
	}

	[Fact]
	public void AboutOpensItsWindowAndBackClosesIt()
	{
		string output = Play.Run(Play.NewSaveFile(), "frames 30;click 870 610;frames 2;screen;click 90 610;frames 2;screen");
		Assert.Contains("window 271 92 418 418 About", output);
		// Only the lines after the last title background belong to the final dump, the one taken
		// after Back.
		string[] closed = output.Substring(output.LastIndexOf("texture 0 0 960 640 mainImg")).Split('\n');
		Assert.DoesNotContain(closed, line => line.StartsWith("window"));
		// Either start image may be drawn, so both are accepted.
		Assert.Contains(closed, line => line.EndsWith("start1") || line.EndsWith("start2"));
	}

	[Fact]
	public void MoreGamesPrintsItsAddress()
	{
		Assert.Contains("open url http://", Play.Run(Play.NewSaveFile(), "frames 30;click 930 610;frames 1"));
	}

	[Fact]
	public void EscapeQuitsAndDeleteEmptiesTheSave()
	{
		string save = Play.NewSaveFile();
		// Escape quits before the screen command runs, so nothing is printed, yet the save is
		// still written.
		Assert.Equal(string.Empty, Play.Run(save, "frames 5;keydown Escape;frames 1;screen"));
		Assert.Contains("myMoney", File.ReadAllText(save));
		Play.Run(save, "frames 5;keydown Delete;frames 1");
		Assert.Equal(string.Empty, File.ReadAllText(save).Trim());
	}

	[Fact]
	public void ArrowsGoThroughTheEightMountsAndWrap()
	{
		string save = Play.Save(("my1", 3), ("my3", 2), ("myPts", 42));
		string first = Play.Run(save, MountPage + ";screen");
		Assert.Contains("label 773 50 137 36 42", first);
		// The two digit images show 3 and 2, the values given to my1 and my3.
		Assert.Contains("texture 689 202 6 64 GUI/numImg part 3", first);
		Assert.Contains("texture 861 202 6 64 GUI/numImg part 2", first);
		Assert.Contains("label 758 375 137 36 0/1000", Play.Run(save, MountPage + ";click 300 160;frames 1;screen"));
		// Left from the first mount wraps round to the last, whose tame cap is 3500.
		Assert.Contains("label 758 375 137 36 0/3500", Play.Run(save, MountPage + ";click 55 160;frames 1;screen"));
		string nextEight = string.Concat(Enumerable.Repeat(";click 300 160;frames 1", 8));
		// Eight presses to the right pass all eight mounts and land on the first again, with its
		// cap of 500.
		Assert.Contains("label 758 375 137 36 0/500", Play.Run(save, MountPage + nextEight + ";screen"));
		string back = Play.Run(save, MountPage + ";click 90 610;frames 120;screen");
		Assert.Contains("texture 0 0 960 640 GUI/mainbg", back);
	}

	[Fact]
	public void StatUpgradeRaisesTheStatByATenthAndTakesItsPrice()
	{
		string save = Play.NewSaveFile();
		string output = Play.Run(save, MountPage + ";click 285 262;frames 1;screen;click 500 455;frames 1;screen");
		Assert.Contains("window 290 92 380 418 Burst", output);
		Assert.Contains("Training done!", output);
		var saved = Play.Read(save);
		// Burst cost all 1000 starting coins, so the second try below finds none left.
		Assert.Equal("0", saved["myMoney"]);
		Assert.Equal(0.14f, float.Parse(saved["my1SpeedPower"], System.Globalization.CultureInfo.InvariantCulture), 4);
		Assert.Contains("You do not have enough coins.", Play.Run(save, MountPage + ";click 285 262;frames 1;click 500 455;frames 1;screen"));
		string stamina = Play.NewSaveFile();
		Assert.Contains("window 290 92 380 418 Stamina", Play.Run(stamina, MountPage + ";click 285 405;frames 1;screen;click 500 455;frames 1"));
		saved = Play.Read(stamina);
		Assert.Equal("0", saved["myMoney"]);
		Assert.Equal(0.00120f, float.Parse(saved["my1Stamina"], System.Globalization.CultureInfo.InvariantCulture), 6);
	}

	[Fact]
	public void StatAtItsCapOrMountNotBoughtOpensItsWindow()
	{
		string save = Play.Save(("my1Speed", "0.17"));
		// A my1Speed of 0.17, or a my1Stamina of 0.00112, counts as the top level.
		Assert.Contains("window 290 92 380 418 Top level", Play.Run(save, MountPage + ";click 285 310;frames 1;screen"));
		Assert.Contains("window 290 92 380 418 Top level", Play.Run(Play.Save(("my1Stamina", "0.00112")), MountPage + ";click 285 405;frames 1;screen"));
		// Mount 2 is not bought in this save, so its stat page answers Locked.
		Assert.Contains("window 290 92 380 418 Locked", Play.Run(save, MountPage + ";click 300 160;frames 1;click 285 405;frames 1;screen"));
	}

	[Fact]
	public void BuyingAMountWithGameMoneyKeepsItAndLetsItRace()
	{
		string save = Play.Save(("myMoney", 25000));
		string buy = MountPage + ";click 300 160;frames 1;click 250 210;frames 1;click 490 440;frames 1";
		Assert.Contains("The mount is yours!", Play.Run(save, buy + ";screen"));
		var saved = Play.Read(save);
		Assert.Equal("1", saved["buyHorse2"]);
		// Mount 2 cost 10000: 25000 less 10000 leaves 15000.
		Assert.Equal("15000", saved["myMoney"]);
		Assert.Contains("button 777 587 168 46 Race", Play.Run(save, MountPage + ";click 300 160;frames 1;click 870 610;frames 160;screen"));
		// Mount 3 is refused with the 15000 left.
		Assert.Contains("You do not have enough coins.", Play.Run(save, MountPage + ";click 300 160;click 300 160;frames 1;click 250 210;frames 1;click 490 440;frames 1;screen"));
		string third = Play.Run(save, MountPage + ";click 300 160;frames 1;click 300 160;frames 1;click 250 210;frames 1;click 500 440;frames 1;screen");
		Assert.Contains("You do not have enough coins.", third);
		// Play.Run appends each error: line the player logs, so this checks the buy raised no
		// script error.
		Assert.DoesNotContain("error:", third);
	}

	[Fact]
	public void FoodCostsOneHundredCoinsAndTheStoreAnswersUnpaid()
	{
		string save = Play.Save(("myMoney", 150));
		string food = MountPage + ";click 900 340;frames 1;click 480 330;frames 1";
		Assert.Contains("You bought 1 food.", Play.Run(save, food + ";screen"));
		// 50 starting food plus one; the 150 coins fall to 50, too few for the next try.
		Assert.Equal("51", Play.Read(save)["myFood"]);
		Assert.Contains("label 758 325 137 36 51", Play.Run(save, MountPage + ";screen"));
		Assert.Contains("You do not have enough coins.", Play.Run(save, food + ";screen"));
		string store = Play.Run(save, MountPage + ";click 900 285;frames 1;click 480 296;frames 1;screen");
		Assert.DoesNotContain("window", store);
		Assert.Equal("50", Play.Read(save)["myMoney"]);
	}

	[Fact]
	public void TameIsFilledForTenThousandCoinsTimesTheMountsNumber()
	{
		string save = Play.Save(("myMoney", 22000));
		string tame = MountPage + ";click 900 392;frames 1;click 570 453;frames 1";
		Assert.Contains("label 758 375 137 36 500/500", Play.Run(save, tame + ";frames 1;screen"));
		// Filling tame for the first mount costs 10000 times 1: 22000 falls to 12000.
		Assert.Equal("12000", Play.Read(save)["myMoney"]);
		// With tame already full, a second fill shows the game's own message.
		Assert.Contains("此属性当前无需提升", Play.Run(save, tame + ";screen"));
		Assert.Contains("window 290 92 380 418 Locked", Play.Run(save, MountPage + ";click 300 160;frames 1;click 900 392;frames 1;click 570 453;frames 1;screen"));
		save = Play.Save(("myMoney", 15000), ("buyHorse2", 1));
		Assert.Contains("You do not have enough coins.", Play.Run(save, MountPage + ";click 300 160;frames 1;click 900 392;frames 1;click 570 453;frames 1;screen"));
		// Mount 2's fill would cost 20000, more than the 15000 held, so nothing is taken.
		Assert.Equal("15000", Play.Read(save)["myMoney"]);
	}

	[Fact]
	public void FoodGrowsBackWhileAway()
	{
		// xtime is set three food periods and 10 more back, which gives 3 food: 45 becomes 48.
		string save = Play.Save(("myFood", 45), ("xtime", Game.k_getTimestamp() - 3 * Game.H_FOOD_TIMES - 10));
		Assert.Contains("While you were away you got 3 food.", Play.Run(save, MountPage + ";frames 5;screen"));
		Assert.Equal("48", Play.Read(save)["myFood"]);
		save = Play.Save(("myFood", 45), ("xtime", Game.k_getTimestamp() - 30 * Game.H_FOOD_TIMES));
		// Thirty periods away still give only 5, so food stops at 50, what a new save holds.
		Assert.Contains("While you were away you got 5 food.", Play.Run(save, MountPage + ";frames 5;screen"));
	}
}

// What the screen does not show: the models and the background runners.
[Collection("here")]
public class MenuSceneTests
{
	[Fact]
	public void StartShowsTheChosenMountsModelAlone()
	{
		Player player = Here.Start(0);
		player.Do("frames 30;click 470 250;frames 60");
		GameObject[] models = MainCamvas.instance.gbs;
		Assert.True(models[0].active);
		Assert.All(models.Skip(1), model => Assert.False(model.active));
		player.Do("click 300 160;frames 1");
		Assert.False(models[0].active);
		Assert.True(models[1].active);
		// Moving to the next mount swaps the active model and shows the new model's child.
		Assert.True(models[1].transform.children[0].gameObject.active);
	}

	[Fact]
	public void BackgroundRunnersLoopFrom38BackTo10()
	{
		Player player = Here.Start(0);
		Transform runner = Here.Find("horse1");
		float last = runner.position.z, highest = 0;
		bool looped = false;
		for (int i = 0; i < 200; i++)
		{
			player.Frame();
			// A fall in z between two frames means the runner jumped back, which is how the loop
			// is detected.
			looped |= runner.position.z < last;
			highest = System.Math.Max(highest, runner.position.z);
			last = runner.position.z;
		}
		Assert.True(looped);
		// The highest z reached lies near 38, where the runner turns back.
		Assert.InRange(highest, 37.5f, 38.5f);
		Assert.True(Here.Find("horse3").position.z > 10);
	}

	[Fact]
	public void CallsNoButtonMakes()
	{
		Player player = Here.Start(0);
		player.Do("frames 2");
		MainScene.buytimes = true;
		MainScene.buySuccess("buy10000cash");
		// buy10000cash adds 50000 to the 1000 a new game holds, both in memory and in the save.
		Assert.Equal(1000 + 50000, Game.myMoney);
		Assert.Equal(51000, PlayerPrefs.GetInt("myMoney"));
		MainScene.buySuccess("buy100food");
		// buytimes is not set again before this call and food stays at the starting 50, so the
		// call adds nothing.
		Assert.Equal(50, Game.myFood);
		MainScene.buytimes = true;
		MainScene.buySuccess("com.tordavia.horse.liger");
		Assert.Equal(1, PlayerPrefs.GetInt("buyHorse5"));
		MainScene.openWindow(6, MainScene.WM_BACK);
		MainScene.buyFailed();
		Assert.False(MainScene.showWindow);
		((MainScene)Here.Find("Main Camera").GetComponent(typeof(MainScene))).AddFood();
		Assert.Equal(10, Game.myhorsefood[0]);
		Assert.Equal(40, Game.myFood);
		// AddFood moves 10 of the 50 food held onto the first mount and saves it as my1horsefood.
		Assert.Equal(10, PlayerPrefs.GetInt("my1horsefood"));
	}
}
