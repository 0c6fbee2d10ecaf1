using Xunit;

// The start: the player builds the scenes and runs the game from typed commands.
public class StartTests
{
	[Fact]
	public void PlayerStartsOnTheTitleAndAnswersItsCommands()
	{
		string output = Play.Run(Play.NewSaveFile(), "seed 3;frames 30;screen;jump 3");
		Assert.Contains("texture 0 0 960 640 mainImg", output);
		Assert.Contains("unknown command: jump 3", output);
	}

	[Fact]
	public void StringsFileGivesTheCaptions()
	{
		string map = Play.Run(Play.NewSaveFile(), Play.ToEarthMap + ";screen");
		Assert.Contains("button 777 587 168 46 Race", map);
		Assert.Contains("label 747 140 229 36 Green Meadow", map);
		Assert.Contains("label 754 218 229 36 300 m/0 food", map);
	}

	[Fact]
	public void ScreenSizeArgumentLaysOutForThatSize()
	{
		string title = Play.Run(Play.NewSaveFile(), "frames 30;screen", "480x320");
		Assert.Contains("texture 0 0 480 320 mainImg", title);
	}

	[Fact]
	public void FreeRunRunsOnByItselfAndSteers()
	{
		string output = Play.Run(Play.NewSaveFile(), "frames 97;screen;keydown UpArrow;frames 20;keyup UpArrow;frames 1;screen;keydown DownArrow;frames 400;screen", "5");
		string[] screens = output.Split("label 15 27 229 36 ");
		Assert.Equal(4, screens.Length);
		Assert.Contains("My Money: 0", screens[1]);
		Assert.Contains("wo z: 12.6", screens[1]);
		Assert.Contains("wo x: 0", screens[1]);
		Assert.Contains("droptime: 0", screens[1]);
		Assert.Contains("dizzytime: 0", screens[1]);
		Assert.Contains("wo x: -2", screens[2]);
		Assert.Contains("wo x: 6.0", screens[3]);
	}
}
