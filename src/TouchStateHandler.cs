/*
 * Receives UI button callbacks. Press and release handlers set static flags that other scripts can
 * poll. Pause, resume and menu handlers switch time scale, volume and the pause screen. Track
 * handlers store a number parsed from an object's name or tag under "selectedtrack" and then ask
 * TrackManager to load a scene. Start must run before pause or resume, because it finds the pause
 * objects and saves the values they restore.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;

public class TouchStateHandler : MonoBehaviour{
	/// <summary>
	/// These are static so any script can read button state without a reference, and
	/// resetControlVars clears all three.
	/// </summary>
	public static bool isAccelerometerKeyPressed = false;
	public static bool isGearUpKeyPressed;
	public static bool isGearDownKeyPressed;
	public GameObject m_PauseScreen;
	public GameObject m_PauseButton;
	public string m_SceneName;
	public static float m_TimeScale;
	public GameObject m_LoadingScreen;
	public float mAudioListenerVolume;
	
	public static void resetControlVars(){
		isAccelerometerKeyPressed = false;
		isGearUpKeyPressed = false;
		isGearDownKeyPressed = false;
	}
	
	
	// Use this for initialization
	void Start () {
		
		m_PauseScreen = GameObject.Find("PauseScreen");
		
		if(m_PauseScreen){
			m_PauseScreen.SetActiveRecursively(false);
		}
		
		m_PauseButton = GameObject.Find("pausebutton");
		
		// Saves the starting time scale and volume so that resume, restart and main menu put them
		// back after pausing sets them to zero and 0.2.
		m_TimeScale = Time.timeScale;
		mAudioListenerVolume = AudioListener.volume;
	}
		
	
	
	public void accelerometerKeyPressed(){
		print ("acc pressed");
		isAccelerometerKeyPressed = true;
	}
	
	public void accelerometerKeyReleased(){
		print ("acc released");
		isAccelerometerKeyPressed = false;
	}
	
	
	
	public void gearUpKeyPressed(){
		isGearUpKeyPressed = true;
	}
	
	public void gearUpKeyReleased(){
		isGearUpKeyPressed = false;
	}
	
	
	
	public void gearDownKeyPressed(){
		isGearDownKeyPressed = true;
	}
	
	public void gearDownKeyReleased(){
		isGearDownKeyPressed = false;
	}
	
	
	
	public void loadTrackSelectionScene(){
		String scene = "TokyoDriftUI_New";
		Application.LoadLevelAsync(scene);
	}
	
	public void restartTrack(){
	
		AudioListener.volume = mAudioListenerVolume;
		Time.timeScale = m_TimeScale;
		TrackManager.restartTrack();
	}
	
	
	
	public void trackSelected(GameObject pGameObject){
		
		string name = pGameObject.name;
		// Splitting on runs of non-digits puts the first number in val[1] when the name begins
		// with a non-digit, so "Track12" gives ["", "12"] and stores 12. A name that starts with a
		// digit or has no digits makes the conversion throw.
		string [] val = Regex.Split(name, @"\D+");
		int selectedTrack = Convert.ToInt32 (val[1]);
		PlayerPrefs.SetInt("selectedtrack", selectedTrack);
		PlayerPrefs.Save ();
		
		
	}
	
	
	public void playTrack(GameObject pGameObject){
		
	}
	
	
	public void pauseGame(GameObject pGameObject){
	
		// Saves the volume before dimming it to 0.2 so resume, restart and main menu can restore
		// it. Pausing twice without resuming saves 0.2 instead.
		mAudioListenerVolume = AudioListener.volume;
		AudioListener.volume = 0.2f;	
		
		// Scaled time stays stopped until resume, restart or main menu puts back m_TimeScale.
		Time.timeScale = 0;
		m_PauseScreen.SetActiveRecursively(true);
		m_PauseButton.SetActiveRecursively(false);
		iTween.Pause();
	}
	
	
	
	public void resumeGame(GameObject pGameObject){
	
		AudioListener.volume = mAudioListenerVolume;
		
		Time.timeScale = m_TimeScale;
		m_PauseScreen.SetActiveRecursively(false);
		m_PauseButton.SetActiveRecursively(true);
		iTween.Resume();
	}
	
	
	
	public void gotoMainMenu(GameObject pGameObject){
		AudioListener.volume = mAudioListenerVolume;
		// Time scale and volume are global and carry into the loaded scene, so they are restored
		// before leaving.
		Time.timeScale = m_TimeScale;
		m_PauseScreen.SetActiveRecursively(false);
		m_PauseButton.SetActiveRecursively(true);
		TrackManager.loadTrackSelectionScene();
	}
	
	public void loadTrack(GameObject pGO){
	
		// This uses the same parsing as trackSelected, but on the tag, so the tag "Track5" stores
		// 5.
		string name = pGO.tag;
		string [] val = Regex.Split(name, @"\D+");
		int track = Convert.ToInt32 (val[1]);
		
		print ("val = "+track);
		PlayerPrefs.SetInt("selectedtrack", track);
		PlayerPrefs.Save ();
		
		// Start does not look up m_LoadingScreen, so it must be assigned on the component.
		m_LoadingScreen.SetActiveRecursively(true);
		TrackManager.loadTrack();
	}
	
	public void loadMainMenu(GameObject pGO){
		
		String scene = "TokyoDriftUI_New";
		Application.LoadLevelAsync(scene);
	}
	
	
	
}
