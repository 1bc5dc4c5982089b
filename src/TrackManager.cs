/*
 * Builds a scene name from the "selectedtrack" preference and loads it asynchronously, and loading
 * and restarting use the same naming rule.
 */
using System;
using UnityEngine;

public class TrackManager : MonoBehaviour {

	
	public static void loadTrack(){
		
		String level= "Track_0";
		
		int track = PlayerPrefs.GetInt("selectedtrack");
		
		// A one-digit number gets a leading zero, so 3 loads Track_03 and 12 loads Track_12. An
		// unset preference reads as 0 and gives Track_00.
		if((track.ToString().Length) == 1){
			level += track.ToString();	
		}else{
			level = "Track_";
			level += track.ToString();
		}
		
		print ("TrackLoaded = "+level);
		Application.LoadLevelAsync(level);
		
	}
	
	public static void loadTrackSelectionScene(){
		
		String level = "TokyoDriftUI_New";
		Application.LoadLevelAsync(level);
	}
	
	public static void restartTrack(){
		
		String level= "Track_0";
		
		int track = PlayerPrefs.GetInt("selectedtrack");
		if((track.ToString().Length) == 1){
			level += track.ToString();	
		}else{
			level = "Track_";
			level += track.ToString();
		}
		
		Application.LoadLevelAsync(level);
		
	}
	
}
