/*
 * Checks the stage maps from outside and from inside the game. MapTests run the player as a
 * separate process through Play.Run on a save prepared by Play.Save, then search the printed
 * screen dumps and read the save back with Play.Read. MapSceneTests run the game in this process
 * through Here instead, in the here collection, whose tests never run in parallel because Here
 * resets static game state that all of them share.
 */
using UnityEngine;
using Xunit;

// The stage maps: choosing a stage and starting its race.
public class MapTests
{
	const string EarthMap = Play.ToEarthMap;
	/// <summary>
	/// Clicks the star on the earth map, then waits 160 frames, as ToEarthMap does after its own
	/// click.
	/// </summary>
	const string Pandora = EarthMap + ";click 570 120;frames 160";

	[Fact]
	public void EarthMapSelectsOpenStagesAndRefusesLockedOnes()
	{
		string save = Play.Save(("openStage", 3));
		string output = Play.Run(save, EarthMap + ";screen;click 548 336;frames 1;screen;click 475 244;frames 1;screen");
		Assert.Contains("label 747 140 229 36 Old Mill", output);
		Assert.Contains("texture 516 246 49 49 flashlight", output);
		// Keeps only the output from the first River Bend onward, so the checks below read the
		// screen after the second click, not the first.
		string chosen = output.Substring(output.IndexOf("River Bend"));
		Assert.Contains("label 754 218 229 36 400 m/1 food", chosen);
		Assert.Contains("label 762 296 229 36 300 coins", chosen);
		Assert.Contains("label 762 373 229 36 600 coins", chosen);
		Assert.Contains("texture 546 299 49 49 flagImg", chosen);
		Assert.Contains("box 320 579 320 30 This stage is locked!", chosen);
		Assert.Contains("button 794 587 152 46 Start", Play.Run(save, EarthMap + ";click 90 610;frames 120;screen"));
	}

	[Fact]
	public void RaceShowsLoadingThenTheStagesTrack()
	{
		string output = Play.Run(Play.NewSaveFile(), EarthMap + ";click 860 610;screen;frames 2;screen");
		Assert.Contains("label 404 531 152 38 Loading...", output);
		// Searching only after Loading... proves the stage label comes in a later screen dump.
		Assert.Contains("label 390 600 180 36 Stage 1", output.Substring(output.IndexOf("Loading...")));
	}

	[Fact]
	public void RaceShortOfFoodOrMoneyOpensItsWindow()
	{
		string save = Play.Save(("openStage", 2), ("myFood", 0));
		string food = Play.Run(save, EarthMap + ";click 860 610;frames 2;screen;click 480 343;frames 1;screen");
		Assert.Contains("window 290 213 380 175 You do not have enough food.", food);
		Assert.Contains("You bought 1 food.", food);
		// The 1000 coins a new save starts with, less 100 for the one food bought; the race itself
		// has not started, so no fee is taken.
		Assert.Equal("900", Play.Read(save)["myMoney"]);
		Assert.Equal("1", Play.Read(save)["myFood"]);
		save = Play.Save(("openStage", 2), ("myMoney", 100));
		Assert.Contains("You do not have enough coins.", Play.Run(save, EarthMap + ";click 860 610;frames 2;screen"));
	}

	[Fact]
	public void StarLeadsToPandoraOnceItsFirstStageIsOpen()
	{
		string save = Play.Save(("openStage", 15));
		Assert.Contains("This stage is locked!", Play.Run(save, EarthMap + ";click 570 120;frames 2;screen"));
		// With openStage at 15 the star stays locked and starslevel is never saved as 1.
		Assert.DoesNotContain("starslevel\t1", System.IO.File.ReadAllText(save));
		save = Play.Save(("openStage", 16));
		string pandora = Play.Run(save, Pandora + ";screen");
		Assert.Contains("texture 24 23 786 434 GUI/pdl", pandora);
		Assert.Contains("label 747 140 229 36 Crystal Falls", pandora);
		Assert.Equal("1", Play.Read(save)["starslevel"]);
	}

	[Fact]
	public void PandoraMapChoosesRacesAndItsStarGoesBack()
	{
		// With starslevel already 1, the earth-map route lands on Pandora's map.
		string save = Play.Save(("openStage", 17), ("starslevel", 1));
		string output = Play.Run(save, EarthMap + ";screen;click 570 368;frames 1;screen;click 860 610;frames 3;screen");
		Assert.Contains("label 747 140 229 36 Floating Rocks", output);
		Assert.Contains("texture 566 330 49 49 flagImg", output.Substring(output.IndexOf("Crystal Falls")));
		Assert.Contains("label 390 600 180 36 Stage 16", output);
		string earth = Play.Run(save, EarthMap + ";click 85 375;frames 160;screen");
		Assert.Contains("GUI/stagemap", earth);
		Assert.Equal("0", Play.Read(save)["starslevel"]);
	}
}

[Collection("here")]
public class MapSceneTests
{
	[Fact]
	public void RaceLoadsTheTrackOfTheStageChosen()
	{
		Player player = Here.Start(0);
		player.Do("frames 1");
		Game.openStage = 3;
		player.Do(Play.ToEarthMap + ";click 518 283;frames 1;click 860 610;frames 3");
		Assert.Equal(3, Game.hStage);
		// mapid is indexed by stage minus one, so stage 3 loads mapid[2].
		Assert.Equal(Game.mapid[2], Application.loadedLevel);
		Assert.True(Game.hInited);
	}
}
