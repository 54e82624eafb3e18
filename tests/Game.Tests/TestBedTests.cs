/*
 * Drives the test bed from the splash scene against the local game server: its race file list must
 * come in the content server's order, a file in the old format must not load the Race scene, and a
 * valid file must start a StatTest race that carries that file's cars, track, laps, weather and
 * start positions.
 */
using UnityEngine;
using Xunit;

public class TestBedTests
{
	[Fact]
	public void TheTestBedListsTheContentServersRaceFilesTurnsDownAnOldOneAndStartsAStatTestRace()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			PlayerLoop.Start("Splash");
			PlayerLoop.Run(1f);
			TestBed.instance.ShowTestBedScreen();
			Assert.Equal(new[] { "two_cars_dry.txt", "three_cars_rain.txt", "old_format.txt" }, TestBed.instance.GetTestBedFileList());

			GUI.Tap("old_format.txt");
			PlayerLoop.Frame();
			// One frame after the tap is all the old file gets, so this only checks that no Race
			// load was logged by then.
			Assert.DoesNotContain("LoadLevel Race", log);

			GUI.Tap("three_cars_rain.txt");
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("LoadLevel Race"), 10));
			RaceData race = RaceManager.instance.raceData;
			Assert.Equal(RaceMode.StatTest, race.raceMode);
			Assert.Equal(3, race.raceCarData.Length);
			Assert.Equal(2201, race.raceCarData[2].carNo);
			Assert.Equal(new[] { 2, 3 }, new[] { race.trackNo, race.numOfLap });
			Assert.Equal(2, race.weather);
			Assert.Equal(new[] { 1, 0, 2 }, race.startPosition);
			Assert.True(GameSettings.instance.testBedLaunched);
		}
	}
}
