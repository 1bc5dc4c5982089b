/*
 * Moves the object 5.3 units along x over 0.7 s, moves it again at 2.1 s, and shows
 * LevelEndScript's stats panel at 2.5 s.
 */
using System.Collections;
using UnityEngine;

public class TrackResultAnimation : MonoBehaviour
{
	private void translateFast ()
	{
		// Any running tween is stopped first so that the second move starts from where the object
		// currently is.
		iTween.Stop(gameObject);
		Hashtable args = new Hashtable();
		args["x"]= 5.3;
		args["time"] = 0.7f;
		args["easetype"] = "easeOutSine";
		iTween.MoveAdd(gameObject, args);
	}
	
	public void performAnimationAction ()
	{
		gameObject.SetActiveRecursively(true);
		AnimateTrackResult();
		Invoke("translateFast", 2.1f);
		Invoke("showStatsScreen", 2.5f);
	}
	
	public void AnimateTrackResult ()
	{
	    Hashtable args = new Hashtable();
		args["x"]= 5.3;
		args["time"] = 0.7f;
		args["easetype"] = "easeOutSine";
		iTween.MoveAdd(gameObject, args);
	}
	
	public void showStatsScreen ()
	{
		GameObject.Find("LevelEndRef").GetComponent<LevelEndScript>().mStatsPanel.SetActiveRecursively(true);
	}
}
