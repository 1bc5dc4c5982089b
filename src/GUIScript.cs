/*
 * Switches a UI between the main menu, track selection and the loading screen by toggling panels
 * and background sprites. Other objects invoke the show methods by name through SendMessage.
 * Choosing a track stores its number in PlayerPrefs before the track load starts.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour 
{
	public UIPanel mMainMenu;
	public UIPanel mTrackSelection;
	public UIPanel mUpgradeSelection;
	public UISprite mBackground;
	public UISprite mBluredBackground;
	
	public GameObject m_LoadingScreen;
	
	// Use this for initialization
	void Start () 
	{
		// At startup the public field is replaced with the scene object of this name, and Find
		// gives null if no active object has it.
		m_LoadingScreen = GameObject.Find("LoadingScreenCamera");
	}
	
	void ShowMainMenu()
	{
		//show main menu panel
		if(mMainMenu.gameObject)
		{
			mMainMenu.gameObject.SetActiveRecursively(true);
			// SendMessage calls Start on every component of the panel's object, so the panel
			// redoes its setup each time it is shown.
			mMainMenu.SendMessage("Start");
		}
		
		//hide trackselectionpanel
		if(mTrackSelection.gameObject)
		{
			mTrackSelection.gameObject.SetActiveRecursively(false);
		}
		
		if(mBackground.gameObject)
		{
			mBackground.gameObject.active = true;			
		}
		
		
		if(mBluredBackground.gameObject)
		{
			mBluredBackground.gameObject.active = false;			
		}		
	}
		
	//-- called by Sprites
	void ShowTrackSelectionPanel()
	{
		//hide main menu panel
		if(mMainMenu.gameObject)
		{
			mMainMenu.gameObject.SetActiveRecursively(false);
		}
		
		if(mTrackSelection.gameObject)
		{
			mTrackSelection.gameObject.SetActiveRecursively(true);
			mTrackSelection.SendMessage("Start");
		}
		
		if(mBackground.gameObject)
		{
			mBackground.gameObject.active = false;			
		}
		
		if(mBluredBackground.gameObject)
		{
			mBluredBackground.gameObject.active = false;			
		}		
	}
	
	//-- called by Track Sprits on Tracks
	void ShowUpgradePanel(GameObject inSender)
	{
		if(mMainMenu.gameObject)
		{
		}
		
		if(mTrackSelection.gameObject)
		{
		}
		
		if(mUpgradeSelection.gameObject)
		{
		}		
		

		//Store selected Track
		foreach(Transform t in inSender.transform)
		{
			if(t.gameObject.name == "Background")
			{
			}
			else
			{
				PlayerPrefs.SetInt("selectedtrack",System.Convert.ToInt32(t.gameObject.GetComponent<UILabel>().text));
				PlayerPrefs.Save();
			}		
		}
		
		// The loading screen is activated before the load call.
		m_LoadingScreen.SetActiveRecursively(true);
		TrackManager.loadTrack();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
