/*
 * Loads the menu level with chosen selected and completed track counts and drives its panels by
 * sending messages. The tests then check which objects exist, label texts, enabled button
 * components and the stored PlayerPrefs. Most of them cover track selection: which slots unlock
 * for a completed count, how paging stops at the ends, and which level a slot button loads.
 * Background and Visible are small probes over the loaded scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void BootLoadsTheMenu()
	{
		Play.Load(Scenes.kBootLevel);
		Runner.Run(0.1f);
		Assert.Equal(Scenes.kMenuLevel, Application.loadedLevelName);
		Assert.True(Play.Shown("MMMenu"));
		Assert.False(Play.Shown("MMCredits"));
		Assert.False(Play.Shown("TrackSelection"));
	}

	[Fact]
	public void MainMenuAndCreditsSwapTheirPanelsAndBackgrounds()
	{
		Play.Load(Scenes.kMenuLevel);
		// The same show messages go to MainMenu, Camera and Anchor, so each of these objects
		// answers them.
		Play.Send("MainMenu", "ShowCreditsMenu");
		Assert.True(Play.Shown("MMCredits"));
		Assert.False(Play.Shown("MMMenu") || Play.Shown("MMBackground"));
		Play.Send("Camera", "ShowMainMenu");
		Assert.True(Play.Shown("MMMenu") && Play.Shown("MMBackground"));
		Assert.False(Play.Shown("MMCredits"));
		Play.Send("Camera", "ShowCreditsMenu");
		Play.Send("Anchor", "ShowMainMenu");
		Assert.True(Play.Shown("MMMenu") && Play.Shown("MMBackground"));
		Assert.False(Play.Shown("MMCredits") || Play.Shown("BlurBackground"));
	}

	[Fact]
	public void StartGameShowsTheFirstTracksUpToTheCompletedOne()
	{
		Play.Load(Scenes.kMenuLevel, 0, 2);
		Play.Send("MainMenu", "StartGame");
		Assert.True(Play.Shown("TrackSelection"));
		Assert.False(Play.Shown("MainMenu") || Play.Shown("MMBackground"));
		Play.Send("Camera", "ShowTrackSelectionMenu");
		Assert.Equal("2", Play.Label("TSS1L2"));
		Assert.False(Play.Shown("TSS1L3") || Play.Shown("TSS1L4"));
		Assert.True(GameObject.Find("TSS1B2").GetComponent<UIImageButton>().enabled);
		Assert.False(GameObject.Find("TSS1B3").GetComponent<UIImageButton>().enabled);
	}

	[Fact]
	public void TrackPagesStopAtTheEnds()
	{
		Play.Load(Scenes.kMenuLevel, 0, 20);
		Play.Send("Camera", "ShowTrackSelectionMenu");
		// Moves past either end stop at track 1 and track 20.
		Play.Send("Camera", "MoveLeft");
		Assert.Equal("1", Play.Label("TSS1L1"));
		for (int i = 0; i < 5; i++)
			Play.Send("Camera", "MoveRight");
		Assert.Equal("17", Play.Label("TSS2L1"));
		Assert.Equal("20", Play.Label("TSS2L4"));
		Play.Send("Camera", "MoveLeft");
		Assert.Equal("13", Play.Label("TSS1L1"));
	}

	[Fact]
	public void TrackSelectionUnlocksTheCompletedTracksAndTheNextClampedToItsButtons()
	{
		Play.Load(Scenes.kMenuLevel, 0, 2);
		Play.Send("Anchor", "ShowTrackSelectionPanel");
		// Track 3, one past the completed count of 2, keeps its UIButtonMessage enabled, while
		// track 4 stays locked.
		Assert.True(GameObject.Find("TSS1B3").GetComponent<UIButtonMessage>().enabled);
		Assert.False(GameObject.Find("TSS1B4").GetComponent<UIImageButton>().enabled);
		Assert.Equal("Track_Locked", Background("TSS1B4"));
		// 12 is more than the eight slots of the two screens. Showing the panel again unlocks the
		// last slot and writes 8 back to completedtrack.
		PlayerPrefs.SetInt("completedtrack", 12);
		Play.Send("Anchor", "ShowTrackSelectionPanel");
		Assert.True(GameObject.Find("TSS2B4").GetComponent<UIImageButton>().enabled);
		Assert.Equal("track@2x", Background("TSS2B4"));
		Assert.Equal(8, PlayerPrefs.GetInt("completedtrack"));
	}

	static string Background(string inButton)
	{
		// Only direct children are searched, and null is returned when none is named Background.
		foreach (Transform child in GameObject.Find(inButton).transform)
		{
			if (child.gameObject.name == "Background")
				return child.GetComponent<UISprite>().spriteName;
		}
		return null;
	}

	[Fact]
	public void EachUpgradeStatShowsOneLevelAndOnePart()
	{
		Play.Load(Scenes.kMenuLevel);
		Play.Send("Camera", "ShowUpgradeMenu");
		// Play.Load has cleared PlayerPrefs, so these are the levels shown with no stored
		// upgrades.
		Assert.True(Play.Shown("UPLevel2") && Play.Shown("UPSpriteEngine"));
		// Visible counts which of the five level objects and four part sprites exist, so 2 means
		// one level and one part.
		Assert.Equal(2, Visible());
		Play.Send("Camera", "ShowTurboStats");
		Assert.True(Play.Shown("UPLevel5") && Play.Shown("UPSpriteTurbo"));
		Assert.Equal(2, Visible());
		Play.Send("UpgradePanel", "ShowTyreStats");
		Assert.True(Play.Shown("UPLevel1") && Play.Shown("UPSpriteTyre"));
		Assert.Equal(2, Visible());
	}

	static int Visible()
	{
		int count = 0;
		foreach (string name in new string[] { "UPLevel1", "UPLevel2", "UPLevel3", "UPLevel4", "UPLevel5", "UPSpriteEngine", "UPSpriteGearBox", "UPSpriteTyre", "UPSpriteTurbo" })
			count += Play.Shown(name) ? 1 : 0;
		return count;
	}

	[Fact]
	public void ATrackButtonStoresItsNumberAndLoadsItsLevel()
	{
		Play.Load(Scenes.kMenuLevel, 0, 20);
		Play.Send("MainMenu", "StartGame");
		// The third argument names the slot button, which Play.Send passes as a GameObject. The
		// level loads one frame after the loading screen appears.
		Play.Send("Anchor", "ShowUpgradePanel", "TSS1B4");
		Assert.Equal(4, PlayerPrefs.GetInt("selectedtrack"));
		Assert.True(Play.Shown("LoadingScreen"));
		Runner.Frame(Runner.kFrameTime);
		Assert.Equal("Track_04", Application.loadedLevelName);

		Play.Load(Scenes.kMenuLevel, 0, 20);
		Play.Send("Camera", "ShowTrackSelectionMenu");
		// After two right moves, the second screen's fourth slot holds track 12.
		Play.Send("Camera", "MoveRight");
		Play.Send("Camera", "MoveRight");
		Play.Send("Anchor", "ShowUpgradePanel", "TSS2B4");
		Runner.Frame(Runner.kFrameTime);
		Assert.Equal("Track_12", Application.loadedLevelName);
	}

	[Fact]
	public void SampleInfoLaysOutItsTextAndItsButtonOpensTheLink()
	{
		Play.Load(Scenes.kSamplesLevel);
		// The sample lays out three entries, and the third is a button whose text starts with a
		// web address.
		Assert.Equal(3, Runner.Layout.Count);
		Assert.StartsWith("button http://", Runner.Layout[2]);
		Runner.Click("http://itween.pixelplacement.com");
		// Clicking prints the url line on the next frame only, and the frame after prints none.
		Assert.Contains("url http://itween.pixelplacement.com", Play.Printed(() => Runner.Frame(Runner.kFrameTime)));
		Assert.DoesNotContain("url", Play.Printed(() => Runner.Frame(Runner.kFrameTime)));
	}
}
