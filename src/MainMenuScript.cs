/*
 * Shows either the main menu or the credits panel and swaps which background sprite is visible. On
 * StartGame it hands control to the mGUI panel by message to open track selection.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	
	public UIPanel mGUI;
	public UIPanel mMainMenu;
	public UIPanel mCredits;
	public UISprite mMainBackground;
	public UISprite mBlurBackground;
	
	
	void Start()
	{
		ShowMainMenu();
	}
	
	void Update () 
	{
	}
	
	void ShowMainMenu()
	{
		mMainMenu.gameObject.SetActiveRecursively(true);
		mCredits.gameObject.SetActiveRecursively(false);
		
		mMainBackground.gameObject.active = true;
		mBlurBackground.gameObject.active = false;
	}
	
	void ShowCreditsMenu()
	{
		mMainMenu.gameObject.SetActiveRecursively(false);
		mCredits.gameObject.SetActiveRecursively(true);
		
		mMainBackground.gameObject.active = false;

	}
	
	void StartGame()
	{
   		mMainBackground.gameObject.active = false;		
        mBlurBackground.gameObject.active = true;		
		// The message reaches any component on mGUI's object with this method, such as
		// GUIScript's, which then hides both backgrounds again.
		mGUI.SendMessage("ShowTrackSelectionPanel");						
	}	
}
