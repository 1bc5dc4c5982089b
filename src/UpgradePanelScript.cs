/*
 * Shows one upgrade category at a time: the engine, gearbox, tyre or turbo icon, plus the level
 * sprite for that category's stored level. Each Show method first hides every sprite, then turns
 * on one icon and one level sprite. Start sets all levels to 0 and shows the engine.
 */
using UnityEngine;

public class UpgradePanelScript : MonoBehaviour 
{
	private const int kMaximumUpgradeLevels = 5;
	
	// References to levels
	public UISprite[] mLevels;
	public UISprite mEngineSprite;
	public UISprite mGearBoxSprite;
	public UISprite mTyreSprite;
	public UISprite mTurboSprite;
	
	/// <summary>
	/// Each level is used directly as an index into mLevels, so it must stay between 0 and
	/// kMaximumUpgradeLevels - 1.
	/// </summary>
	private int mEngineLevel;
	private int mGearBoxLevel;
	private int mTyreLevel;
	private int mTurboLevel;
	
	// Use this for initialization
	void Start () 
	{
		mEngineLevel = 0;
		mGearBoxLevel = 0;
		mTyreLevel = 0;
		mTurboLevel = 0;
		
		ShowEngineStats();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void HideAllSprites()
	{
		// Assumes mLevels holds at least kMaximumUpgradeLevels entries assigned in the inspector.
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
	
	void AnimationDidEnd()
	{
		print ("AnimationDidEnd");
	}
	
}
