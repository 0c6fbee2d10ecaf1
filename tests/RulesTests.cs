/*
 * Tests call the game's static rules directly after Here.Start(0) builds the scene and runs one
 * frame: the food-and-money check before a race, loading and upgrading a save kept in PlayerPrefs,
 * the timed food refill and the screen scale. Every test reads and writes the same static Game
 * state and PlayerPrefs, and the shared "here" collection keeps xUnit from running these tests in
 * parallel with each other.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, called directly.
[Collection("here")]
public class RulesTests
{
	[Fact]
	public void CheckFoodAndMoneyAnswersMoneyShortFoodShortOrEnough()
	{
		Here.Start(0).Do("frames 1");
		Game.myMoney = 299;
		Game.myFood = 100;
		Assert.Equal(-1, Game.checkFoodAndMoney(2));
		Game.myMoney = 300;
		Game.myFood = 0;
		Assert.Equal(-2, Game.checkFoodAndMoney(2));
		Game.myFood = 1;
		// Stage 2 alone needs 1 food: 0 gives -2 and 1 gives 1.
		Assert.Equal(1, Game.checkFoodAndMoney(2));
		// A mount's number is added to the stage's food, as the map shows and the race takes.
		MainScene.nowHorseId = 2;
		Assert.Equal(-2, Game.checkFoodAndMoney(2));
		Game.myFood = 3;
		Assert.Equal(1, Game.checkFoodAndMoney(2));
	}

	[Fact]
	public void LoadGameStartsANewSaveAndAddsOnlyTheMissingStepsToAnOldOne()
	{
		Here.Start(0).Do("frames 1");
		Assert.Equal(Game.H_MONEY_DEF, Game.myMoney);
		Assert.Equal(Game.H_FOOD_DEF, Game.myFood);
		Assert.Equal(1, Game.openStage);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0 }, Game.buyHorse);
		Assert.Equal(0.157f, Game.mySpeed[0]);
		Assert.Equal(0.26f, Game.mySpeed[6]);
		// Stamina is drained each frame: no mount tires faster than the first.
		Assert.All(Game.myStamina, stamina => Assert.InRange(stamina, 0f, Game.myStamina[0]));
		Assert.All(Game.myStamina_def, stamina => Assert.InRange(stamina, 0f, Game.myStamina_def[0]));

		// The save is cleared and the older upgrade flags are marked done, so loadGame keeps the
		// stored values and runs only the later steps that set giftbuy and dataInited5.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("dataInited", 1);
		PlayerPrefs.SetInt("dataInitedtonewhorse", 1);
		PlayerPrefs.SetInt("dataInited3", 1);
		PlayerPrefs.SetInt("myMoney", 7777);
		PlayerPrefs.SetInt("openStage", 9);
		PlayerPrefs.SetInt("buyHorse1", 1);
		Game.loadGame();
		Assert.Equal(7777, Game.myMoney);
		Assert.Equal(9, Game.openStage);
		Assert.Equal(0.294f, Game.mySpeed[7]);
		Assert.Equal(1, PlayerPrefs.GetInt("giftbuy"));
		Assert.Equal(1, PlayerPrefs.GetInt("dataInited5"));
		Assert.Equal(0f, Game.mySpeed[0]);
	}

	[Fact]
	public void FoodAddsOneAPeriodAwayUpToTheCap()
	{
		Here.Start(0).Do("frames 1");
		int now = Game.k_getTimestamp();
		Game.myFood = 10;
		// Five seconds short of one period adds nothing.
		PlayerPrefs.SetInt("xtime", now - Game.H_FOOD_TIMES + 5);
		Assert.Equal(0, Game.checkFoodAdd());
		// Three periods and five seconds add 3, so 10 becomes 13 and is saved, and xtime moves to
		// the current time; the two-second range allows for the clock ticking.
		PlayerPrefs.SetInt("xtime", now - 3 * Game.H_FOOD_TIMES - 5);
		Assert.Equal(3, Game.checkFoodAdd());
		Assert.Equal(13, PlayerPrefs.GetInt("myFood"));
		Assert.InRange(PlayerPrefs.GetInt("xtime"), now, now + 2);
		// One below the cap with ten periods due adds only 1, and a second call adds 0.
		Game.myFood = Game.H_FOOD_DEF - 1;
		PlayerPrefs.SetInt("xtime", now - 10 * Game.H_FOOD_TIMES);
		Assert.Equal(1, Game.checkFoodAdd());
		Assert.Equal(Game.H_FOOD_DEF, Game.myFood);
		Assert.Equal(0, Game.checkFoodAdd());
	}

	[Fact]
	public void ScreenScaleFollowsTheWidthOnce()
	{
		Here.Start(0);
		Screen.width = 640;
		ScreenDrawer.init();
		Assert.Equal(0.625f, ScreenDrawer.scale);
		// init runs only once, so at 960 the width stays 640 until isinit is cleared.
		Screen.width = 960;
		ScreenDrawer.init();
		Assert.Equal(640, ScreenDrawer.w);
		ScreenDrawer.isinit = false;
		ScreenDrawer.init();
		Assert.Equal(0.76171875f, ScreenDrawer.scale);
		Assert.Equal(2f, ScreenDrawer.speed);
	}
}
