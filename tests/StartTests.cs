/*
 * Drives the whole game through Play.Run, which takes a new save file and a semicolon-separated
 * list of commands and returns text screen dumps in which each element is printed as kind, x, y,
 * width, height and caption. FreeRunSceneTests instead starts the scene with Here.Start(5) and
 * steps it frame by frame to check where things are placed.
 */
using Xunit;

// The start: the player builds the scenes and runs the game from typed commands.
public class StartTests
{
	[Fact]
	public void StringsFileGivesTheCaptions()
	{
		// Captions such as the stage name and the "300 m/0 food" line come from the strings file,
		// not from the code.
		string map = Play.Run(Play.NewSaveFile(), Play.ToEarthMap + ";screen");
		Assert.Contains("button 777 587 168 46 Race", map);
		Assert.Contains("label 747 140 229 36 Green Meadow", map);
		Assert.Contains("label 754 218 229 36 300 m/0 food", map);
	}

	[Fact]
	public void FreeRunRunsOnByItselfAndSteers()
	{
		string output = Play.Run(Play.NewSaveFile(), "frames 97;screen;keydown UpArrow;frames 20;keyup UpArrow;frames 1;screen;keydown DownArrow;frames 400;screen", "5");
		// Each dump begins with the debug label at 15 27, so the three screens land in items 1 to
		// 3.
		string[] screens = output.Split("label 15 27 229 36 ");
		Assert.Equal(4, screens.Length);
		Assert.Contains("My Money: 0", screens[1]);
		// After 97 frames with no keys the mount has reached z 12.6 and is still on the centre
		// line.
		Assert.Contains("wo z: 12.6", screens[1]);
		Assert.Contains("wo x: 0", screens[1]);
		Assert.Contains("droptime: 0", screens[1]);
		Assert.Contains("dizzytime: 0", screens[1]);
		// Twenty frames of the up arrow move it to x -2, and 400 frames of the down arrow move it
		// to x 6.0.
		Assert.Contains("wo x: -2", screens[2]);
		Assert.Contains("wo x: 6.0", screens[3]);
	}
}

/// <summary>
/// Shares the "here" collection with RulesTests, so these tests don't run alongside them.
/// </summary>
[Collection("here")]
public class FreeRunSceneTests
{
	[Fact]
	public void CoinsRoadsAndObstaclesArePlacedAhead()
	{
		Player player = Here.Start(5);
		player.Frame();
		var coins = UnityEngine.GameObject.scene.FindAll(thing => thing.name == "Object/Other/money");
		// The first frame places between 50 and 59 coins, from z 50 to z 640.
		Assert.InRange(coins.Count, 50, 59);
		Assert.All(coins, coin => Assert.InRange(coin.transform.position.z, 50f, 640f));
		UnityEngine.Transform horse = Here.Find("horse1");
		while (horse.position.z < 140)
			player.Frame();
		// Once the mount passes z 140 the road pieces sit at 180 and 90, and the mushroom and trap
		// box lie between 95 and 155.
		Assert.Equal(180, Here.Find("road1").position.z);
		Assert.Equal(90, Here.Find("road2").position.z);
		Assert.InRange(Here.Find("mushroom").position.z, 95f, 155f);
		Assert.InRange(Here.Find("trapBox").position.z, 95f, 155f);
		// The camera stays about 3 units ahead of the mount on z.
		Assert.InRange(Here.Find("Main Camera").position.z - horse.position.z, 2.85f, 3.01f);
	}
}
