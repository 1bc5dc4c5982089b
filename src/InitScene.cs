using UnityEngine;

public class InitScene : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		string levelToLoad = "TokyoDriftUI_New";
		// The named scene must be listed in the build settings to load.
		Application.LoadLevel (levelToLoad);
	}
}
