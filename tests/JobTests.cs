/*
 * Each test loads a scene, drives it with command strings in the example host's syntax, and checks
 * what the last frame drew, Engine's fields, or static fields of the game's scripts. Engine.Load
 * clears only the scene's objects, so Time, QualitySettings, AudioListener and the scripts'
 * statics carry over from test to test, which is why some tests read a starting value or set one
 * themselves.
 */
using UnityEngine;
using Xunit;
using static Race;

/// <summary>One test a job of the game, each run through the example's scenes and commands.</summary>
public class JobTests
{
	[Fact]
	public void MainMenuOpensPagesLinksAndQuits()
	{
		Load("MainMenu");
		Do("frames 1", "click mSettings");
		Assert.True(Shows("button Audio"));
		Do("click mBack", "click mCredits");
		Assert.True(Shows("texture mCreditsPage"));
		Do("click mBack", "click helpTexture");
		Assert.True(Shows("texture mHelpPage"));
		Do("click mBack");
		Assert.True(Shows("button mPlay"));
		string links = Output("click facebookTexture", "click twitterTexture", "click pocketChangeTexture");
		Assert.Contains("http://www.facebook.com/sollevan", links);
		Assert.Contains("http://www.twitter.com/sollevan", links);
		Assert.Contains("id=com.sollevan.driftcarrace", links);
		// Quit comes a frame late: not in the frame right after the exit click, but in the next
		// one.
		Assert.DoesNotContain("Quit", Output("click mExit", "frames 1"));
		Assert.Contains("Quit", Output("frames 1"));
	}

	[Fact]
	public void SettingsWorkInTheMenuAndInThePauseOptions()
	{
		// Runs the same checks twice: first on the menu's settings page after one click, then on
		// the race's pause options after 10 frames, Escape and Options. Each pass picks its scene
		// by how many commands it has.
		foreach (string[] open in new[] { new[] { "click mSettings" }, new[] { "frames 10", "key Escape", "click mOptions" } })
		{
			Load(open.Length == 1 ? "MainMenu" : "KhandalaScene4");
			Do(open);
			Do("slide 0.25");
			Assert.Equal(0.25f, AudioListener.volume);
			Do("click Graphics");
			// The level is read, not assumed, because it is static. Increase then Decrease brings
			// it back, so from the default 3 the labels go Good, Beautiful, and the next pass
			// starts at Good again.
			int level = QualitySettings.GetQualityLevel();
			Assert.True(Shows("label " + QualitySettings.names[level]));
			Do("click Increase");
			Assert.True(Shows("label " + QualitySettings.names[level + 1]));
			Do("click Decrease");
			Assert.Equal(level, QualitySettings.GetQualityLevel());
			Do("click System");
			// The engine here reports no shadow support, and a bool prints as False.
			Assert.True(Shows("label Shadows: False"));
		}
	}

	[Fact]
	public void PickerPutsTheChosenLookOnTheCarAndKeepsIt()
	{
		Load("MainMenu");
		Do("frames 1", "click mPlay");
		Assert.True(Shows("texture loadingScreen"));
		Assert.Equal("CarSelect", Engine.scene);
		Do("frames 1", "click nextButton");
		string chosen = Engine.Find("Car").renderer.material.name;
		// The looks built for CarSelect are carLook0 to carLook2, so the name follows
		// SceneGUI.index.
		Assert.Equal("carLook" + SceneGUI.index, chosen);
		// Reloading builds a fresh Car with no material, so a match below means the chosen look is
		// put back on load.
		Load("CarSelect");
		Do("frames 1");
		Assert.Equal(chosen, Engine.Find("Car").renderer.material.name);
		Do("click playButton");
		Assert.True(Shows("texture loadingScreen"));
		Assert.Equal("KhandalaScene4", Engine.scene);
	}

	[Fact]
	public void CarDrivesTurnsReversesAndBrakesWithItsGear()
	{
		Load("KhandalaScene4");
		CarControl car = (CarControl)Engine.Find("Player").GetComponent(typeof(CarControl));
		Transform player = car.transform;
		Do("frames 1");
		Assert.Equal("N", car.getGear());
		// Speed grows by 0.2 each 0.02 s frame, reaching 10. The car moves from the second frame
		// on, along +x from heading 90, covering 0.02 × 0.2 × (1 + … + 49) = 4.9.
		Do("hold UpArrow", "frames 50");
		Assert.Equal("D", car.getGear());
		Assert.True(player.position.x > 3);
		// Turning runs at 60 degrees a second, 1.2 a frame: 90 − 12 = 78.
		Do("hold LeftArrow", "frames 10");
		Assert.True(player.rotation.eulerAngles.y < 90);
		// Twenty frames to the right: 78 + 24 = 102.
		Do("release LeftArrow", "hold RightArrow", "frames 20");
		Assert.True(player.rotation.eulerAngles.y > 90);
		// After 80 frames of throttle the speed is 16. Braking takes 0.4 a frame, passes zero and
		// stops at the reverse limit of −8.
		Do("release RightArrow", "release UpArrow", "hold DownArrow", "frames 100");
		Assert.Equal("R", car.getGear());
		// Drag of 0.04 and handbrake of 0.5 a frame take −8 to exactly zero in about 15 frames,
		// and it stays there.
		Do("release DownArrow", "hold Space", "frames 30");
		Assert.Equal("N", car.getGear());
	}

	[Fact]
	public void LapsCountAtTheLastWaypointOrTheLapTriggerAndTheThirdFinishes()
	{
		Load("KhandalaScene4");
		Do("frames 1", "hold UpArrow");
		// Lap textures are clones of the GUITexture prefabs that Add made, so one shows only once
		// it is instantiated into the scene.
		Assert.True(Shows("guitexture lap1(Clone)"));
		Assert.True(Shows("label 1 / 3"));
		DriveLap();
		Assert.True(Shows("guitexture lap2(Clone)"));
		Assert.True(Shows("label 2 / 3"));
		DriveLap();
		Assert.True(Shows("guitexture lap3(Clone)"));
		Assert.True(Shows("label 3 / 3"));
		// No object is named P_Collider2, so the trigger gets a temporary collider of that name.
		Do("exit PreLapTrigger P_Collider2");
		Assert.True(PreLapScript.preLapCleared);
		DriveTo(30, 36);
		Do("enter LapTrigger P_Main_Body");
		Assert.Equal("GameOver", Engine.scene);
	}

	[Fact]
	public void PositionRanksThePlayerAmongTheRivals()
	{
		Load("KhandalaScene4");
		Do("frames 2");
		Assert.True(Shows("label 1 / 4"));
		Place("Enemy1", 10);
		Do("frames 1");
		Assert.True(Shows("label 2 / 4"));
		Do("exit LapTrigger E2_Main_Body", "frames 1");
		Assert.Equal(2, Enemy2PositionScript.lapCount);
		// With Enemy1 placed ahead and Enemy2 a lap up, the player ranks third of four.
		Assert.True(Shows("label 3 / 4"));
	}

	[Fact]
	public void LapTimerRunsStopsWhilePausedAndRestartsEachLap()
	{
		Load("KhandalaScene4");
		Do("frames 50");
		string running = ValueOf("Time ");
		Do("frames 10");
		Assert.NotEqual(running, ValueOf("Time "));
		Do("key Escape");
		string paused = ValueOf("Time ");
		Do("frames 50");
		Assert.Equal(paused, ValueOf("Time "));
		Do("key Escape", "hold UpArrow");
		DriveLap();
		float lap = HUDScript.timeTaken;
		Assert.InRange(lap, 20, 23);
		// A 21.5 s lap would read 0:21:50: 21 whole seconds, then Floor(2150) % 100 = 50
		// hundredths.
		Assert.Equal("label 0:" + (int)lap + ":" + (int)(Mathf.Floor(lap * 100) % 100), ValueOf("Best Time "));
		Assert.StartsWith("label 0:0:", ValueOf("Time "));
	}

	[Fact]
	public void WrongWayShowsTheWarningAndResetPutsTheCarBack()
	{
		Load("KhandalaScene4");
		Do("frames 2");
		Assert.False(Shows("texture aTexture"));
		Place("Player", 5, 120);
		Do("hold UpArrow", "frames 40");
		Assert.True(Shows("texture aTexture"));
		int distance = DirectionScript.distanceCovered;
		Do("frames 20");
		Assert.Equal(distance, DirectionScript.distanceCovered);
		Do("release UpArrow", "key R");
		Transform player = Engine.Find("Player").transform;
		// R puts the car on waypoint 5 with that waypoint's heading and no velocity.
		Assert.Equal(Waypoint(5).position, player.position);
		Assert.Equal(Waypoint(5).rotation.eulerAngles, player.rotation.eulerAngles);
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		Do("frames 1");
		Assert.False(Shows("texture aTexture"));
		// Far from every safe point: the nearest one still judges the direction and takes the reset.
		Do("frames 150", "place Player 0 420 270", "frames 1");
		Assert.True(Shows("texture aTexture"));
		Do("key R");
		Assert.Equal(Waypoint(0).position, player.position);
	}

	[Fact]
	public void PauseOverlayContinuesRestartsAndExits()
	{
		Load("KhandalaScene4");
		Do("frames 10", "click pauseTex", "frames 1");
		Assert.Equal(0, Time.timeScale);
		foreach (string button in new[] { "mContinue", "mRestart", "mOptions", "mExit" })
			Assert.True(Shows("button " + button));
		Assert.False(Shows("button pauseTex") || Shows("button resetTexture"));
		Do("click mContinue");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("button pauseTex"));
		Assert.Contains("Loaded scene KhandalaScene4", Output("key Escape", "click mRestart"));
		Assert.True(Shows("texture loadingScreen"));
		Do("frames 1", "key Escape", "click mExit");
		Assert.True(Shows("texture loadingScreen"));
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void ResultsShowTheTimeLinksAndPlayAgain()
	{
		// Set before Load because the results screen reads this static. The 83.456 s is expected
		// as 1:23:45: one minute, 23 seconds and 45 hundredths.
		HUDScript.timeTaken = 83.456f;
		Load("GameOver");
		Do("frames 1");
		Assert.True(Shows("label Congratulations!!!"));
		Assert.True(Shows("label You have completed the Race!"));
		Assert.True(Shows("label 1:23:45"));
		string links = Output("click pocketChangeTexture", "click hyzapTexture");
		Assert.Contains("id=com.sollevan.driftcarrace", links);
		Assert.Contains("tag=mobappbox", links);
		// The click keeps its inner space, so it matches the button named Play Again.
		Do("click Play Again");
		Assert.True(Shows("texture loadingScreen"));
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void SmokeLookFollowsTheParticleIndex()
	{
		Load("KhandalaScene4");
		GameObject smoke = Engine.Find("Smoke");
		ParticleRenderer look = (ParticleRenderer)smoke.GetComponent(typeof(ParticleRenderer));
		ParticleEmitter emitter = (ParticleEmitter)smoke.GetComponent(typeof(ParticleEmitter));
		ParticleRenderScript.particleIndex = 1;
		Do("frames 1");
		Assert.Equal(ParticleRenderMode.HorizontalBillboard, look.particleRenderMode);
		Assert.Equal("smokeThin", look.material.name);
		Assert.Equal(new[] { 0.1f, 0.2f, 0.01f, 0.03f, 0.25f, 0.5f }, new[] { emitter.minEnergy, emitter.maxEnergy, emitter.minSize, emitter.maxSize, emitter.minEmission, emitter.maxEmission });
		ParticleRenderScript.particleIndex = 0;
		Do("frames 1");
		Assert.Equal(ParticleRenderMode.Billboard, look.particleRenderMode);
		Assert.Equal("smokeThick", look.material.name);
		Assert.Equal(new[] { 1.5f, 2, 1, 2, 20, 30 }, new[] { emitter.minEnergy, emitter.maxEnergy, emitter.minSize, emitter.maxSize, emitter.minEmission, emitter.maxEmission });
		ParticleRenderScript.particleIndex = 2;
		Do("frames 1");
		// Reset before asserting, so a failing assert still leaves index 0 for other tests.
		ParticleRenderScript.particleIndex = 0;
		Assert.Equal(ParticleRenderMode.VerticalBillboard, look.particleRenderMode);
	}

	[Fact]
	public void GizmosMarkEachWaypointAndJoinThemInRed()
	{
		Load("KhandalaScene4");
		var drawn = Engine.DrawGizmos();
		Assert.Contains("sphere " + Waypoint(7).position + " radius 1", drawn);
		// Color.red prints as RGBA(1.000, 0.000, 0.000, 1.000), the text each gizmo line ends
		// with.
		Assert.Contains("line " + Waypoint(7).position + " " + Waypoint(8).position + " " + Color.red, drawn);
		Assert.Equal(41, drawn.FindAll(d => d.StartsWith("sphere")).Count);
	}

	[Fact]
	public void ASecondRaceStartsAtLapOneAndFinishesAgain()
	{
		Load("KhandalaScene4");
		Do("exit LapTrigger E1_Main_Body", "hold UpArrow");
		for (int lap = 0; lap < 3; lap++)
			DriveLap();
		Assert.Equal("GameOver1", Engine.scene);
		Do("release UpArrow", "frames 1", "click Play Again", "frames 1", "click mPlay", "frames 1", "click playButton", "frames 1");
		Assert.True(Shows("label 1 / 3"));
		Assert.True(Shows("label 1 / 4"));
		// After a full replay the race starts again at lap 1, first place and no distance covered,
		// so these statics begin anew with each race.
		Assert.Equal(0, DirectionScript.distanceCovered);
		Do("hold UpArrow");
		for (int lap = 0; lap < 3; lap++)
			DriveLap();
		Assert.Equal("GameOver1", Engine.scene);
	}

	[Fact]
	public void AdsAreRequestedOnAndroidOnly()
	{
		Load("MainMenu");
		Assert.DoesNotContain("Ads:", Output("frames 3", "click mExit"));
		Load("MainMenu", RuntimePlatform.Android);
		string menu = Output("frames 3", "click mExit");
		// Over three menu frames each of these requests is made exactly once.
		Assert.Equal(1, Count(menu, "InitAdunionInsCs()"));
		Assert.Equal(1, Count(menu, "\"gamestart\""));
		Assert.Equal(1, Count(menu, "ShowBannerAdCs(2)"));
		Assert.Contains("\"gameexit\"", menu);
		Load("MainMenu", RuntimePlatform.Android);
		Assert.Equal(1, Count(Output("frames 1", "click mPlay", "frames 3"), "\"gamedefault\""));
		Assert.Contains("\"gamepause\"", Output("click playButton", "frames 1", "click pauseTex", "frames 1"));
		Load("GameOver1", RuntimePlatform.Android);
		Assert.Equal(1, Count(Output("frames 3"), "\"gamedefault\""));
	}

	/// <summary>
	/// Split gives one more piece than the part occurs: "aXbX" split on "X" gives three pieces, so
	/// the count is 2.
	/// </summary>
	private static int Count(string text, string part) { return text.Split(part).Length - 1; }
}
