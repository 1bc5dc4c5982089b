/*
 * Loads numbered tracks and checks the race scene: tables read for the selected track, countdown
 * timing, pausing and leaving a race, the stats panel buttons, rival stats, the result animation,
 * the music and several visual effects. Each test starts from Play.Load, moves time with
 * Runner.Run or single frames, and reads objects by name, static fields and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	[Fact]
	public void TheRaceLevelStartsAndLoadsTheSelectedTracksGearBands()
	{
		// Loading inside Play.Printed lets the test fail on any exception text printed during
		// start-up.
		string printed = Play.Printed(() => Play.Load("Track_07", 7));
		Assert.DoesNotContain("Exception", printed);
		Assert.Equal(4330f, GearShiftChecker.mGearRatios[1, 1]);
		Assert.Equal(6780f, GearShiftChecker.mGearRatios[0, 6]);
		Assert.Equal(8000f, GearShiftChecker.mGearRatios[5, 7]);
	}

	[Fact]
	public void TheCountdownShowsItsCountersThenSwapsTheButtons()
	{
		Play.Load("Track_01", 1);
		Assert.False(Play.Shown("counter3") || Play.Shown("GearUp"));
		// One counter appears per second after the first three, and the countdown finishes between
		// 5.1 and 6.1 seconds.
		Runner.Run(3.1f);
		Assert.True(Play.Shown("counter3"));
		Assert.False(Play.Shown("counter2"));
		Assert.Equal("beep", GameObject.Find("CountDown").audio.clip.name);
		Runner.Run(1f);
		Assert.True(Play.Shown("counter2"));
		Runner.Run(1f);
		Assert.True(Play.Shown("counter1"));
		Assert.False(CountDownTimer.m_bIsCountDownDone);
		Runner.Run(1f);
		Assert.True(CountDownTimer.m_bIsCountDownDone);
		Assert.True(Play.Shown("GearUp") && Play.Shown("GearDown"));
		Assert.False(Play.Shown("Accelerator"));
		Assert.Equal("beepstart", GameObject.Find("CountDown").audio.clip.name);
		Runner.Run(3f);
		Assert.False(Play.Shown("CountDown"));
	}

	[Fact]
	public void PauseResumeRestartAndTheMenus()
	{
		Play.Load("Track_03", 3);
		Play.Send("TouchHandler", "pauseGame", "pausebutton");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0.2f, AudioListener.volume);
		Assert.True(Play.Shown("ResumeButton"));
		Assert.False(Play.Shown("pausebutton"));
		// Four seconds of running would pass the 3.1 seconds that counter3 needs, so its absence
		// shows time is stopped.
		Runner.Run(4f);
		Assert.False(Play.Shown("counter3"));
		Play.Send("TouchHandler", "resumeGame", "ResumeButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(Play.Shown("pausebutton"));
		Assert.False(Play.Shown("PauseScreen"));

		Play.Send("TouchHandler", "pauseGame");
		// The car is kept before the restart. After the reload, Unity's bool conversion of the
		// destroyed object is false.
		GameObject car = GameObject.Find("PlayerCar");
		Play.Send("TouchHandler", "restartTrack");
		Runner.Frame(Runner.kFrameTime);
		Assert.Equal("Track_03", Application.loadedLevelName);
		Assert.False(car);
		// A restart from a paused game still leaves time scale and volume at 1.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);

		Runner.Frame(Runner.kFrameTime);
		Play.Send("TouchHandler", "pauseGame");
		Play.Send("TouchHandler", "gotoMainMenu");
		Runner.Frame(Runner.kFrameTime);
		Assert.Equal(Scenes.kMenuLevel, Application.loadedLevelName);
		Assert.Equal(1f, AudioListener.volume);
		Play.Load("Track_03", 3);
		Play.Send("TouchHandler", "loadMainMenu");
		Runner.Frame(Runner.kFrameTime);
		Assert.Equal(Scenes.kMenuLevel, Application.loadedLevelName);
		Play.Load("Track_03", 3);
		Play.Send("TouchHandler", "loadTrackSelectionScene");
		Runner.Frame(Runner.kFrameTime);
		Assert.Equal(Scenes.kMenuLevel, Application.loadedLevelName);
	}

	[Fact]
	public void TheStatsPanelsTrackButtonIsSelectedByNameAndLoadedByTag()
	{
		Play.Load("Track_04", 4);
		// GameObject.Find only finds active objects, so the panel is turned on to reach its
		// buttons.
		GameObject.Find("LevelEndRef").GetComponent<LevelEndScript>().mStatsPanel.SetActiveRecursively(true);
		Play.Send("TouchHandler", "trackSelected", "Track5");
		Assert.Equal(5, PlayerPrefs.GetInt("selectedtrack"));
		// Storing 4 and retagging the button shows that loadTrack uses the tag: Track15 loads
		// Track_15.
		PlayerPrefs.SetInt("selectedtrack", 4);
		GameObject.Find("Track5").tag = "Track15";
		Play.Send("TouchHandler", "loadTrack", "Track5");
		Assert.True(Play.Shown("LoadingScreen"));
		Runner.Frame(Runner.kFrameTime);
		Assert.Equal("Track_15", Application.loadedLevelName);
	}

	[Fact]
	public void RivalStatsComeFromTheSelectedTracksEntry()
	{
		Play.Load("Track_07", 7);
		Play.Send("RivalCar", "readUpgradeData");
		EnemyUpgradeDataManager rival = GameObject.Find("RivalCar").GetComponent<EnemyUpgradeDataManager>();
		Assert.Equal(285, rival.MAX_POWER);
		Assert.Equal(0.46f, rival.SHIFT_TIME);
		Assert.Equal(0.23f, rival.ENGINE_FICTION);
		Assert.Equal("sport", rival.TYRE_TYPE);
		Assert.Equal(1330, rival.WEIGHT);
		Assert.Equal(284, rival.MAX_TORQUE);
		Assert.Equal("UPG_07", rival.UPGRADE_ID);
	}

	[Fact]
	public void TheResultShowsTheStatsPanelAtTwoAndAHalfSeconds()
	{
		Play.Load("Track_02", 2);
		Play.Send("TrackResult", "performAnimationAction");
		// The panel appears between 2.4 and 2.6 seconds after the animation starts.
		Runner.Run(2.4f);
		Assert.False(Play.Shown("StatsPanel"));
		Runner.Run(0.2f);
		Assert.True(Play.Shown("StatsPanel") && Play.Shown("StatsText"));
	}

	[Fact]
	public void TheMusicIsOneOfTheFirstTwoClips()
	{
		Play.Load("Track_02", 2);
		AudioSource music = GameObject.Find("Music").audio;
		Assert.True(music.isPlaying);
		Assert.Contains(music.clip.name, new string[] { "music1", "music2" });
	}

	[Fact]
	public void BillboardLanternFadeAndFinalBlit()
	{
		Play.Load("Track_02", 2);
		Assert.Equal(-165.96f, GameObject.Find("Billboard").transform.localRotation.eulerAngles.y, 2);
		Assert.Equal(0f, GameObject.Find("Billboard").transform.localRotation.eulerAngles.x);
		// Example: at Time.time 1.3 the glow is PingPong(2.6, 4) = 2.6. It is printed with up to
		// two decimals in invariant culture and must end the material's text.
		float glow = Mathf.PingPong(Time.time * 2, 4);
		Assert.EndsWith("_SelfIllumination=" + glow.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture), GameObject.Find("Lantern").renderer.material.ToString());

		GameObject fade = GameObject.Find("FadeQuad");
		// Setting al to 0.5 gives the color (0.5, 0, 0, 0.5) on the next frame, and setting it to
		// 0 disables the script.
		fade.GetComponent<TestCameraScript>().al = 0.5f;
		Runner.Frame(Runner.kFrameTime);
		Assert.Equal(new Color(0.5f, 0f, 0f, 0.5f), fade.renderer.material.color);
		fade.GetComponent<TestCameraScript>().al = 0f;
		Runner.Frame(Runner.kFrameTime);
		Assert.False(fade.GetComponent<TestCameraScript>().enabled);

		Assert.Equal("CameraTexture to the screen with Hidden/IOSPostEffects color (1, 1, 1, 1) pass 3", Runner.LastBlit);
		// Clearing LastBlit and turning off UseIOSPostEffects shows that no blit happens on the
		// next frame.
		GameObject.Find("Main Camera").GetComponent<IOSPostEffects>().UseIOSPostEffects = false;
		Runner.LastBlit = null;
		Runner.Frame(Runner.kFrameTime);
		Assert.Null(Runner.LastBlit);
	}
}
