using UnityEngine;

public class UserInterfaceScript : MonoBehaviour
{	
	/// <summary>
	/// Page indices run from 0 to 4, which gives tracks 1 to 20 at four tracks per page.
	/// </summary>
	private const int kMaximumSelectionIndex = 5;
	private const int kMaximumTracksPerPanel = 4;
	private const int kMaximumUpgradeLevels = 5;
	
	// Game States
	enum eGameState {
		eGameStateMainMenu = 0,
		eGameStateTrackSelectionMenu = 1,
		eGameStateUpgradeMenu = 2
	};
	
	private eGameState mGameState;
	
	// References to panels
	public UIPanel mMainMenuPanel;
	private UIPanel mMainMenu;
	private UIPanel mCredits;
	public UIPanel mTrackSelection;
	public UIPanel mUpgradePanel;
	
	// References to background textures
	
	private UISprite mBlurBackground;
	private UISprite mMainBackground;
	
	// References to track selection buttons
	
	private int mCurrentIndex;
	/// <summary>
	/// Highest unlocked track number; tracks above it get a hidden label and a disabled button.
	/// </summary>
	private int mCompletedTrack;
	
	private UIImageButton mS1B1;
	private UIImageButton mS1B2;
	private UIImageButton mS1B3;
	private UIImageButton mS1B4;
	
	private UIImageButton mS2B1;
	private UIImageButton mS2B2;
	private UIImageButton mS2B3;
	private UIImageButton mS2B4;
	
	private UILabel mS1L1;
	private UILabel mS1L2;
	private UILabel mS1L3;
	private UILabel mS1L4;
	
	private UILabel mS2L1;
	private UILabel mS2L2;
	private UILabel mS2L3;
	private UILabel mS2L4;
	
	// References to upgradepanel objects
	private UISprite[] mLevels;
	private UISprite mEngineSprite;
	private UISprite mGearBoxSprite;
	private UISprite mTyreSprite;
	private UISprite mTurboSprite;
	
	private int mEngineLevel;
	private int mGearBoxLevel;
	private int mTyreLevel;
	private int mTurboLevel;
	
	
	// Use this for initialization
	void Start () 
	{
		mMainMenu = GameObject.Find("UI Root (3D)/Camera/Anchor/MainMenu/MMMenu").GetComponent<UIPanel>();
		mCredits = GameObject.Find("UI Root (3D)/Camera/Anchor/MainMenu/MMCredits").GetComponent<UIPanel>();
		mMainBackground = GameObject.Find("UI Root (3D)/Camera/Anchor/MainMenu/MMBackground").GetComponent<UISprite>();

		mS1B1 = GameObject.Find("TSS1B1").GetComponent<UIImageButton>();
		mS1B2 = GameObject.Find("TSS1B2").GetComponent<UIImageButton>();
		mS1B3 = GameObject.Find("TSS1B3").GetComponent<UIImageButton>();
		mS1B4 = GameObject.Find("TSS1B4").GetComponent<UIImageButton>();
		
		mS2B1 = GameObject.Find("TSS2B1").GetComponent<UIImageButton>();
		mS2B2 = GameObject.Find("TSS2B2").GetComponent<UIImageButton>();
		mS2B3 = GameObject.Find("TSS2B3").GetComponent<UIImageButton>();
		mS2B4 = GameObject.Find("TSS2B4").GetComponent<UIImageButton>();

		mS1L1 = GameObject.Find("TSS1L1").GetComponent<UILabel>();
		mS1L2 = GameObject.Find("TSS1L2").GetComponent<UILabel>();
		mS1L3 = GameObject.Find("TSS1L3").GetComponent<UILabel>();
		mS1L4 = GameObject.Find("TSS1L4").GetComponent<UILabel>();
		
		mS2L1 = GameObject.Find("TSS2L1").GetComponent<UILabel>();
		mS2L2 = GameObject.Find("TSS2L2").GetComponent<UILabel>();
		mS2L3 = GameObject.Find("TSS2L3").GetComponent<UILabel>();
		mS2L4 = GameObject.Find("TSS2L4").GetComponent<UILabel>();

		// References to upgradepanel sprites
		mLevels = new UISprite[kMaximumUpgradeLevels];
		
		// Slot i holds the sprite for level i, so a level value reads directly as the index.
		mLevels[0] = GameObject.Find("UPLevel1").GetComponent<UISprite>();
		mLevels[1] = GameObject.Find("UPLevel2").GetComponent<UISprite>();
		mLevels[2] = GameObject.Find("UPLevel3").GetComponent<UISprite>();
		mLevels[3] = GameObject.Find("UPLevel4").GetComponent<UISprite>();
		mLevels[4] = GameObject.Find("UPLevel5").GetComponent<UISprite>();
		
		mEngineSprite = GameObject.Find("UPSpriteEngine").GetComponent<UISprite>();
		mGearBoxSprite = GameObject.Find("UPSpriteGearBox").GetComponent<UISprite>();
		mTyreSprite = GameObject.Find("UPSpriteTyre").GetComponent<UISprite>();
		mTurboSprite = GameObject.Find("UPSpriteTurbo").GetComponent<UISprite>();
		
		ShowMainMenu();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void SwitchState(eGameState inState)
	{
		mGameState = inState;
		
		// Hiding all three panels first leaves only the panel for the new state active.
		mMainMenuPanel.gameObject.SetActiveRecursively(false);
		mTrackSelection.gameObject.SetActiveRecursively(false);
		mUpgradePanel.gameObject.SetActiveRecursively(false);
		
		if (inState == eGameState.eGameStateMainMenu)
		{
			mMainMenuPanel.gameObject.SetActiveRecursively(true);
		}
		else if (inState == eGameState.eGameStateTrackSelectionMenu)
		{
			mTrackSelection.gameObject.SetActiveRecursively(true);
		}
		else if (inState == eGameState.eGameStateUpgradeMenu)
		{
			mUpgradePanel.gameObject.SetActiveRecursively(true);
		}
	}
	
	/**
		 * Show the main user menu, set the visibility to the Menu and the Background
		 * textures and hide the Credits Panel
		 */
	void ShowMainMenu() 
	{
		SwitchState(eGameState.eGameStateMainMenu);
		
		// SwitchState reactivates the whole main menu panel, credits included, so credits must be
		// hidden after that call, not before.
		mMainMenu.gameObject.SetActiveRecursively(true);
		mCredits.gameObject.SetActiveRecursively(false);
		mMainBackground.gameObject.SetActiveRecursively(true);
		
	}
	
	/**
		 * In the Main UI Panel, disable the menu, and background textures
		 * and display the Credits Panel.
		 
		 * Note this method only deals with the visibility of the game objects.
		 */
	
	void ShowCreditsMenu()
	{
		// The game state stays at main menu; only children of the main menu panel change.
		mMainMenu.gameObject.SetActiveRecursively(false);
		mCredits.gameObject.SetActiveRecursively(true);
		mMainBackground.gameObject.SetActiveRecursively(false);
	}
	
	/**
	 * Switch the main state to track selection menu and retrieve the player prefs
	 * for the number of completed tracks, by default the first track shall always
	 * be unlocked.
	 */
	void ShowTrackSelectionMenu()
	{
		SwitchState(eGameState.eGameStateTrackSelectionMenu);
		
		// Show the track buttons
		mCurrentIndex = 0;
		
		// PlayerPrefs returns 0 when the key was never saved, so a fresh install reads 0 here.
		mCompletedTrack = PlayerPrefs.GetInt("completedtrack");
		
		// Raising 0 to 1 keeps track 1 unlocked before any track has been completed.
		if (mCompletedTrack == 0)
		{
			mCompletedTrack++;
		}
		
		// Always opens on the first page, tracks 1 to 4 on the first button set.
		int currentTrack = 1;
		
		UpdateComponents(mS1B1, mS1L1, currentTrack);
		currentTrack++;
		UpdateComponents(mS1B2, mS1L2, currentTrack);
		currentTrack++;
		UpdateComponents(mS1B3, mS1L3, currentTrack);
		currentTrack++;
		UpdateComponents(mS1B4, mS1L4, currentTrack);
	}
	
	/**
	 * Switch the game state to show the Upgrade UI Panel.
	 
	 * For testing purposes we set the levels to an arbitrary level.
	 */
	void ShowUpgradeMenu()
	{
		SwitchState(eGameState.eGameStateUpgradeMenu);
		
		// Each value indexes mLevels directly, so it must stay from 0 to 4.
		mEngineLevel = 1;
		mGearBoxLevel = 2;
		mTyreLevel = 3;
		mTurboLevel = 4;
		
		ShowEngineStats();
	}
	
	/**
	 * Handle the left button press and update the
	 * track selection components
	 */
	void MoveLeft()
	{
		int currentTrack = 0;
		
		// Only moves when not on the first page; for example, going from page 2 back to page 1
		// shows tracks 5 to 8.
		if (mCurrentIndex > 0 && mCurrentIndex < kMaximumSelectionIndex)
		{
			mCurrentIndex--;
			// Page p starts at track p * 4 + 1, so page 2 gives tracks 9 to 12.
			currentTrack = ((mCurrentIndex * kMaximumTracksPerPanel) + 1);
			
			UpdateComponents(mS1B1, mS1L1, currentTrack);
			currentTrack++;
			UpdateComponents(mS1B2, mS1L2, currentTrack);
			currentTrack++;
			UpdateComponents(mS1B3, mS1L3, currentTrack);
			currentTrack++;
			UpdateComponents(mS1B4, mS1L4, currentTrack);
		}
	}
	
	
	/**
	 * Handle the right button press and update the
	 * track selection components
	 */
	void MoveRight()
	{
		int currentTrack = 0;
		
		// Stops at page 4, the last of five, so track numbers never go past 20.
		if (mCurrentIndex >= 0 && mCurrentIndex < (kMaximumSelectionIndex - 1))
		{
			mCurrentIndex++;
			currentTrack = ((mCurrentIndex * kMaximumTracksPerPanel) + 1);
			
			// Right moves fill the second button set, while left moves fill the first.
			UpdateComponents(mS2B1, mS2L1, currentTrack);
			currentTrack++;
			UpdateComponents(mS2B2, mS2L2, currentTrack);
			currentTrack++;
			UpdateComponents(mS2B3, mS2L3, currentTrack);
			currentTrack++;
			UpdateComponents(mS2B4, mS2L4, currentTrack);
		}
	}
	
	/**
	 * To Render a Label we set its text,
	 * then set the visibility of the Label Game Object to Off or On
	 * depending on the maximum tracks completed.
	 * The UIImageButton is disabled if the associated Label
	 * is disabled.
	 */
	private void UpdateComponents(UIImageButton ioImageButton, UILabel ioLabel, int inTrackNumber)
	{
		ioLabel.text = inTrackNumber.ToString();
		// For example, with 6 tracks completed, tracks 1 to 6 are shown and 7 onward are hidden.
		ioLabel.gameObject.active = inTrackNumber <= mCompletedTrack;
		// The button follows the label, so a locked track cannot be pressed.
		ioImageButton.enabled = ioLabel.gameObject.active;
	}
	
	
	void HideAllSprites()
	{
		for (int i = 0; i < kMaximumUpgradeLevels; i++)
		{
			mLevels[i].gameObject.active = false;
		}
		
		mEngineSprite.gameObject.active = false;
		mGearBoxSprite.gameObject.active = false;
		mTyreSprite.gameObject.active = false;
		mTurboSprite.gameObject.active = false;
		
	}
	
	void ShowEngineStats()
	{
		HideAllSprites();
		
		mLevels[mEngineLevel].gameObject.active = true;
		mEngineSprite.gameObject.active = true;
	}
	
	void ShowGearBoxStats()
	{
		HideAllSprites();
		
		mLevels[mGearBoxLevel].gameObject.active = true;
		mGearBoxSprite.gameObject.active = true;
	}
	
	void ShowTyreStats()
	{
		HideAllSprites();
		
		mLevels[mTyreLevel].gameObject.active = true;
		mTyreSprite.gameObject.active = true;
	}
	
	void ShowTurboStats()
	{
		HideAllSprites();
		
		mLevels[mTurboLevel].gameObject.active = true;
		mTurboSprite.gameObject.active = true;
	}
}
