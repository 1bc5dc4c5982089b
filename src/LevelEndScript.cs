using UnityEngine;

/// <summary>
/// Holds the end-of-race stats panel that TrackResultAnimation shows.
/// </summary>
public class LevelEndScript : MonoBehaviour
{
	public GameObject mStatsPanel;
}
