// The host's scene builders: for each level, the objects that the scripts look up by name, tag or path and
// those wired in Unity's Inspector, with the scripts attached; and the screen, as plain text.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Scenes
{
	public const string kBootLevel = "InitScene";
	public const string kMenuLevel = "TokyoDriftUI_New";
	public const string kSamplesLevel = "iTweenSamples";

	static readonly List<GameObject> sMade = new List<GameObject>();
	static readonly Dictionary<GameObject, string> sBuiltPose = new Dictionary<GameObject, string>();

	// -- Any other level name gives an empty level
	public static void Build(string inLevel)
	{
		sMade.Clear();
		sBuiltPose.Clear();
		int track = RaceTrack(inLevel);
		if (inLevel == kBootLevel)
			Make("Init").AddComponent<InitScene>();
		else if (inLevel == kMenuLevel)
			BuildMenu();
		else if (inLevel == kSamplesLevel)
			BuildSamples();
		else if (track > 0)
			BuildTrack(track);
		foreach (GameObject go in sMade)
			sBuiltPose[go] = Pose(go.transform);
	}

	// -- The track of a race level Track_01 to Track_20, or 0 for any other level
	public static int RaceTrack(string inLevel)
	{
		int track;
		if (inLevel.Length == 8 && inLevel.StartsWith("Track_") && int.TryParse(inLevel.Substring(6), out track) && track >= 1 && track <= 20)
			return track;
		return 0;
	}

	static void BuildMenu()
	{
		GameObject camera = Make("Camera", Make("UI Root (3D)"));
		GameObject anchor = Make("Anchor", camera);
		UIPanel gui = anchor.AddComponent<UIPanel>();

		UIPanel mainMenu = Make<UIPanel>("MainMenu", anchor);
		UIPanel menu = Make<UIPanel>("MMMenu", mainMenu.gameObject);
		Make<UIImageButton>("PlayButton", menu.gameObject).gameObject.AddComponent<MMPlayScript>();
		Make<UIImageButton>("CreditsButton", menu.gameObject);
		UIPanel credits = Make<UIPanel>("MMCredits", mainMenu.gameObject);
		Make<UILabel>("CreditsText", credits.gameObject).text = "Credits";
		Make<UIImageButton>("BackButton", credits.gameObject);
		UISprite background = Sprite("MMBackground", mainMenu.gameObject, "MainBackground");
		UISprite blur = Sprite("BlurBackground", anchor, "BlurBackground");

		UIPanel trackSelection = Make<UIPanel>("TrackSelection", anchor);
		GameObject[] buttons = new GameObject[8];
		for (int i = 0; i < buttons.Length; i++)
		{
			string set = "TSS" + (i / 4 + 1);
			buttons[i] = Make(set + "B" + (i % 4 + 1), trackSelection.gameObject);
			buttons[i].AddComponent<UIImageButton>();
			buttons[i].AddComponent<UIButtonMessage>();
			Make<UISlicedSprite>("Background", buttons[i]).spriteName = "track@2x";
			Make<UILabel>(set + "L" + (i % 4 + 1), buttons[i]).text = (i + 1).ToString();
		}
		Make<UIImageButton>("LeftButton", trackSelection.gameObject);
		Make<UIImageButton>("RightButton", trackSelection.gameObject);

		UIPanel upgrade = Make<UIPanel>("UpgradePanel", anchor);
		UISprite[] levels = new UISprite[5];
		for (int i = 0; i < levels.Length; i++)
			levels[i] = Sprite("UPLevel" + (i + 1), upgrade.gameObject, "level" + (i + 1));

		GameObject loading = Make("LoadingScreenCamera");
		loading.AddComponent<Camera>();
		Sprite("LoadingScreen", loading, "Loading").gameObject.active = false;

		// -- The scripts, wired as in the Inspector
		UserInterfaceScript userInterface = camera.AddComponent<UserInterfaceScript>();
		userInterface.mMainMenuPanel = mainMenu;
		userInterface.mTrackSelection = trackSelection;
		userInterface.mUpgradePanel = upgrade;

		GUIScript guiScript = anchor.AddComponent<GUIScript>();
		guiScript.mMainMenu = mainMenu;
		guiScript.mTrackSelection = trackSelection;
		guiScript.mUpgradeSelection = upgrade;
		guiScript.mBackground = background;
		guiScript.mBluredBackground = blur;

		MainMenuScript mainMenuScript = mainMenu.gameObject.AddComponent<MainMenuScript>();
		mainMenuScript.mGUI = gui;
		mainMenuScript.mMainMenu = menu;
		mainMenuScript.mCredits = credits;
		mainMenuScript.mMainBackground = background;
		mainMenuScript.mBlurBackground = blur;

		trackSelection.gameObject.AddComponent<TrackSelectionModified>().mTrackSelectionButtons = buttons;

		UpgradePanelScript upgradePanel = upgrade.gameObject.AddComponent<UpgradePanelScript>();
		upgradePanel.mLevels = levels;
		upgradePanel.mEngineSprite = Sprite("UPSpriteEngine", upgrade.gameObject, "engine");
		upgradePanel.mGearBoxSprite = Sprite("UPSpriteGearBox", upgrade.gameObject, "gearbox");
		upgradePanel.mTyreSprite = Sprite("UPSpriteTyre", upgrade.gameObject, "tyre");
		upgradePanel.mTurboSprite = Sprite("UPSpriteTurbo", upgrade.gameObject, "turbo");
	}

	static void BuildTrack(int inTrack)
	{
		GameObject mainCamera = Make("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0f, 2f, -6f);
		mainCamera.AddComponent<Camera>();
		IOSPostEffects postEffects = mainCamera.AddComponent<IOSPostEffects>();
		postEffects.UseIOSPostEffects = true;
		postEffects.cameraRenderTexture = new RenderTexture { name = "CameraTexture" };
		postEffects.cameraBlitMat = new Material(Shader.Find("Hidden/IOSPostEffects"));
		mainCamera.AddComponent<CameraShake>();
		GameObject blitCamera = Make("FinalBlitCamera");
		blitCamera.AddComponent<Camera>();
		blitCamera.AddComponent<IOSPostEffectsFinalBlit>();

		GameObject car = Make("PlayerCar");
		car.tag = "PlayerCar";
		car.AddComponent<Drivetrain>();
		car.AddComponent<AxisCarController>();

		GameObject hud = Make("HUD");
		foreach (string light in new string[] { "idlelight", "bluelight", "greenlight", "redlight" })
			Sprite(light, hud, light);
		foreach (string shift in new string[] { "shortshift", "goodshift", "perfectshift", "overrevshift" })
			Sprite(shift, hud, shift).transform.localScale = new Vector3(270f, 44f, 1f);
		foreach (string digit in new string[] { "hud_kmph_hundreds", "hud_kmph_tens", "hud_kmph_units" })
			Make<UILabel>(digit, hud);
		for (int i = 3; i >= 1; i--)
			Sprite("counter" + i, hud, "counter" + i);
		foreach (string button in new string[] { "Accelerator", "GearUp", "GearDown", "pausebutton" })
			Make<UIImageButton>(button, hud);
		GameObject pauseScreen = Make("PauseScreen");
		foreach (string button in new string[] { "ResumeButton", "RestartButton", "MenuButton" })
			Make<UIImageButton>(button, pauseScreen);
		GameObject loading = Sprite("LoadingScreen", null, "Loading").gameObject;
		loading.active = false;

		CountDownTimer countDown = Make<AudioSource>("CountDown", null).gameObject.AddComponent<CountDownTimer>();
		countDown.m_BeepTone = Clip("beep");
		countDown.m_BeepStartTone = Clip("beepstart");
		Make<TouchStateHandler>("TouchHandler", null).m_LoadingScreen = loading;
		hud.AddComponent<GearShiftChecker>().m_GearRatiosInfo = Asset("GearRatiosInfo.txt");
		GameObject gauge = Make("RPMGauge", hud);
		gauge.AddComponent<RPMGuage>().mNeedle = Sprite("rpm_needle", gauge, "needle");

		Make<AudioSource>("Music", null).gameObject.AddComponent<InGameBGPlayer>().mBGAudioClip = new AudioClip[] { Clip("music1"), Clip("music2"), Clip("music3") };
		Make<EnemyUpgradeDataManager>("RivalCar", null).m_EnemyUpgradeData = Asset("EnemyUpgradeData.txt");

		// -- The result slides in from the left; its stats panel offers the next track
		Sprite("TrackResult", null, "result").gameObject.AddComponent<TrackResultAnimation>().transform.position = new Vector3(-10.6f, 0f, 0f);
		GameObject stats = Make("StatsPanel");
		Make<UILabel>("StatsText", stats).text = "Race over";
		string next = "Track" + Math.Min(inTrack + 1, 20);
		Make<UIImageButton>(next, stats).gameObject.tag = next;
		stats.SetActiveRecursively(false);
		Make<LevelEndScript>("LevelEndRef", null).mStatsPanel = stats;

		Make<CameraFacingBillboard>("Billboard", null).transform.position = new Vector3(4f, 0f, 10f);
		Make<Renderer>("Lantern", null).gameObject.AddComponent<ChineesLightPingPong>();
		Renderer fade = Make<Renderer>("FadeQuad", null);
		fade.material.color = new Color(0f, 0f, 0f, 0f);
		fade.gameObject.AddComponent<TestCameraScript>();
	}

	static void BuildSamples()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Make<MoveSample>("MoveCube", null);
		Make<RotateSample>("RotateCube", null);
		Make<SampleInfo>("SampleInfo", null);
	}

	static GameObject Make(string inName, GameObject inParent = null)
	{
		GameObject go = new GameObject(inName);
		if (inParent != null)
			go.transform.parent = inParent.transform;
		sMade.Add(go);
		return go;
	}

	static T Make<T>(string inName, GameObject inParent) where T : Component, new()
	{
		return Make(inName, inParent).AddComponent<T>();
	}

	static UISprite Sprite(string inName, GameObject inParent, string inSpriteName)
	{
		UISprite sprite = Make<UISprite>(inName, inParent);
		sprite.spriteName = inSpriteName;
		return sprite;
	}

	static AudioClip Clip(string inName)
	{
		return new AudioClip { name = inName };
	}

	static TextAsset Asset(string inFile)
	{
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, inFile)));
	}

	static string Pose(Transform inTransform)
	{
		return "at " + inTransform.position + " turned " + inTransform.localRotation.eulerAngles + " scale " + inTransform.localScale;
	}

	// -- The level's name, a line for each active object with what a player sees of it, the GUI and the last blit
	public static string Screen()
	{
		string screen = "== " + Application.loadedLevelName + "\n";
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			if (go.transform.parent == null)
				screen += Describe(go, "");
		}
		foreach (string item in Runner.Layout)
			screen += "gui " + item + "\n";
		if (Runner.LastBlit != null)
			screen += "blit " + Runner.LastBlit + "\n";
		return screen;
	}

	static string Describe(GameObject inObject, string inIndent)
	{
		string line = inIndent + inObject.name;
		UILabel label = inObject.GetComponent<UILabel>();
		if (label != null)
			line += " \"" + label.text + "\"";
		UISprite sprite = inObject.GetComponent<UISprite>();
		if (sprite != null)
			line += " sprite " + sprite.spriteName;
		UIImageButton button = inObject.GetComponent<UIImageButton>();
		UIButtonMessage message = inObject.GetComponent<UIButtonMessage>();
		if ((button != null && !button.enabled) || (message != null && !message.enabled))
			line += " disabled";
		string builtPose;
		if (sBuiltPose.TryGetValue(inObject, out builtPose) && builtPose != Pose(inObject.transform))
			line += " " + Pose(inObject.transform);
		if (inObject.audio != null && inObject.audio.isPlaying)
			line += " playing " + inObject.audio.clip.name + (AudioListener.volume != 1f ? " at volume " + AudioListener.volume : "");
		if (inObject.renderer != null)
			line += " material " + inObject.renderer.material;
		line = inObject.active ? line + "\n" : "";
		foreach (Transform child in inObject.transform)
			line += Describe(child.gameObject, inIndent + "  ");
		return line;
	}
}
