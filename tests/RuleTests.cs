using UnityEngine;
using Xunit;
using static Race;

/// <summary>The rules the jobs rest on, related cases together.</summary>
public class RuleTests
{
	[Fact]
	public void RankingCountsLapsBeforeWaypointsAndThePlayerWinsTies()
	{
		// Rivals' waypoints, the player's waypoint, and the position the HUD shows.
		foreach (int[] race in new[] { new[] { 3, 2, 1, 5, 1 }, new[] { 10, 8, 5, 5, 3 }, new[] { 10, 8, 5, 2, 4 }, new[] { 6, 6, 6, 6, 1 }, new[] { 2, 9, 4, 3, 3 } })
		{
			Load("KhandalaScene4");
			for (int i = 0; i < 3; i++)
				Place("Enemy" + (i + 1), race[i]);
			Place("Player", race[3]);
			Do("frames 2");
			Assert.True(Shows("label " + race[4] + " / 4"), string.Join(",", race));
		}
		Do("exit LapTrigger E3_Main_Body", "place Player 200 0 180", "frames 1");
		Assert.True(Shows("label 2 / 4"));
	}

	[Fact]
	public void LapsNeedMoreThan1000DistanceAndWaypoint35ReArmsThem()
	{
		Load("KhandalaScene4");
		Do("hold UpArrow");
		DriveTo(30, 32);
		// Under 1000 distance: neither the trigger nor the last waypoint counts.
		Do("enter LapTrigger P_Main_Body");
		DriveOn(39);
		Assert.Equal(1, PlayerPosition.lapCount);
		DriveOn(31, 39);
		Assert.Equal(2, PlayerPosition.lapCount);
		// Over 1000 again, but the last waypoint counts only after waypoint 35 re-arms it.
		DriveTo(33, 32);
		DriveOn(39);
		Assert.Equal(2, PlayerPosition.lapCount);
		DriveOn(35, 39);
		Assert.Equal(3, PlayerPosition.lapCount);
	}

	/// <summary>Puts the player on each waypoint in turn for 20 frames.</summary>
	private static void DriveOn(params int[] waypoints)
	{
		foreach (int waypoint in waypoints)
		{
			Place("Player", waypoint);
			Do("frames 20");
		}
	}

	[Fact]
	public void ResetWaitsFor150FramesAfterAReset()
	{
		Load("KhandalaScene4");
		Transform player = Engine.Find("Player").transform;
		Do("frames 2");
		Place("Player", 3, 180);
		Do("click resetTexture");
		Assert.Equal(Waypoint(3).rotation.eulerAngles, player.rotation.eulerAngles);
		Place("Player", 6, 180);
		Do("frames 140", "key R");
		Assert.NotEqual(Waypoint(6).rotation.eulerAngles, player.rotation.eulerAngles);
		Do("frames 10", "key R");
		Assert.Equal(Waypoint(6).rotation.eulerAngles, player.rotation.eulerAngles);
	}

	[Fact]
	public void EscapePausesThenLeavesOptionsThenResumes()
	{
		Load("KhandalaScene4");
		Do("frames 10", "key Escape");
		Assert.Equal(0, Time.timeScale);
		Do("click mOptions", "key Escape");
		Assert.True(Shows("button mContinue"));
		Assert.Equal(0, Time.timeScale);
		Do("key Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shows("button mContinue"));
	}

	[Fact]
	public void PickerWrapsAtBothEnds()
	{
		SceneGUI.index = 0;
		Load("CarSelect");
		Do("frames 1", "click prevButton");
		Assert.Equal("carLook2", Engine.Find("Car").renderer.material.name);
		Do("click nextButton");
		Assert.Equal("carLook0", Engine.Find("Car").renderer.material.name);
	}
}
