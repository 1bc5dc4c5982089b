using UnityEngine;

public class TrackSelectionModified : MonoBehaviour
{
	public GameObject[] mTrackSelectionButtons;

	// Use this for initialization
	void Start ()
	{
		// Everything is locked first so unlocking only touches reachable tracks; swapping these
		// calls would relock them all.
		lockTrackSelectionButtons();
		unlockCompletedTracks ();
	}

	/// <summary>
	/// Every button is expected to carry UIImageButton and UIButtonMessage components.
	/// </summary>
	public void lockTrackSelectionButtons()
	{		
		for(int i = 0 ; i < mTrackSelectionButtons.Length; i++)
		{
			// Code to change the image of the locked track
			foreach (Transform buttonComponent in mTrackSelectionButtons[i].transform) 
			{
				if (buttonComponent.gameObject.name == "Background")
				{
					// Change the image
					buttonComponent.gameObject.GetComponent<UISlicedSprite>().spriteName = "Track_Locked";
				}
				else if(buttonComponent.gameObject.name == "TSS1L1")
				{
					// Remove the completed flag
					buttonComponent.gameObject.active = false;
				}
			}

			// Disable the button
			mTrackSelectionButtons[i].GetComponent<UIImageButton>().enabled = false;

			// Disable the Button message component
			mTrackSelectionButtons[i].GetComponent<UIButtonMessage>().enabled = false;
		}
	}

	public void unlockCompletedTracks()
	{
		// Obtain the number of tracks completed = index of button(not exceeding top lock) to unlock
		int tracksCompleted = PlayerPrefs.GetInt ("completedtrack");
		// Counts beyond the button count are clamped and saved back, keeping later reads in range.
		if (tracksCompleted >= mTrackSelectionButtons.Length ) 
		{
			tracksCompleted = mTrackSelectionButtons.Length;
			PlayerPrefs.SetInt ("completedtrack", tracksCompleted);
			PlayerPrefs.Save();
		}

		// Get the number of track buttons to unlock
		int tracksToUnlock = 0;
		if (tracksCompleted == 0) 
		{
			// With nothing completed, the first track still opens.
			tracksToUnlock = 1;
		} 
		else if (tracksCompleted == mTrackSelectionButtons.Length) 
		{
			// When all are complete there is no next track, so the count stays within the array.
			tracksToUnlock = mTrackSelectionButtons.Length;
		} 
		else 
		{
			// Completed tracks plus the next one; 2 of 4 completed unlocks buttons 0 to 2.
			tracksToUnlock = tracksCompleted + 1;
		}

		// Unlock the tracks
		for(int i = 0 ; i < tracksToUnlock ; i++)
		{
			// Code to change the image of the unlocked track
			foreach (Transform buttonComponent in mTrackSelectionButtons[i].transform) 
			{
				if (buttonComponent.gameObject.name == "Background")
				{
					// Change the image
					buttonComponent.gameObject.GetComponent<UISlicedSprite>().spriteName = "track@2x";
				}
				else if(buttonComponent.gameObject.name == "TSS1L1")
				{
					// Add the completed flag
					buttonComponent.gameObject.active = true;
				}
			} 

			// Enable the button
			mTrackSelectionButtons[i].GetComponent<UIImageButton>().enabled = true;

			// Enable the Button message component
			mTrackSelectionButtons[i].GetComponent<UIButtonMessage>().enabled = true;
		}
	}
}
