/*
 * Loads one row of upgrade values for the selected track from a plist text asset into public
 * fields.
 */
using UnityEngine;
using System.Collections;

public class EnemyUpgradeDataManager : MonoBehaviour {

	// Use this for initialization
	public int MAX_POWER; 
	public float SHIFT_TIME;
	public float ENGINE_FICTION;
	public string TYRE_TYPE;
	public int WEIGHT;
	public int MAX_TORQUE;
	public string UPGRADE_ID;
	public TextAsset m_EnemyUpgradeData;
	public int m_TestUpgradeID;
	
	public void readUpgradeData()
	{		

		// --> read from plist 
		Hashtable result = null;

		// A failed parse is only logged and execution continues.
		if(!PListManager.ParseTextFile(m_EnemyUpgradeData.text, out result))
		{
		    print("error reading the file!");
		}
		
		// --> get selected track id
		int trackId	=	PlayerPrefs.GetInt("selectedtrack");
		ArrayList upgradevalues = null;
		
		m_TestUpgradeID		=	trackId;
		
		// Keys are converted to int and the first one equal to the stored track id wins; without a
		// match upgradevalues stays null.
		foreach(object k in result.Keys)
		{
			if(trackId == System.Convert.ToInt32(k))
			{
				upgradevalues = (ArrayList)result[k];
				
			break;
			}

		}
		// --> Got it keep all uprgades values in pref constants

		MAX_POWER		= 	System.Convert.ToInt32(upgradevalues[0]);
		// Values are read by fixed position, so each row must keep this order of seven entries.
		SHIFT_TIME		=	(float) System.Convert.ToDouble(upgradevalues[1]);
		ENGINE_FICTION	=	(float) System.Convert.ToDouble(upgradevalues[2]);
		TYRE_TYPE		=	System.Convert.ToString(upgradevalues[3]);
		// Tyre type is lower-cased so later comparisons ignore case.
		TYRE_TYPE		=	TYRE_TYPE.ToLower();
		WEIGHT			=	System.Convert.ToInt32(upgradevalues[4]);
		MAX_TORQUE		=	System.Convert.ToInt32(upgradevalues[5]);
		UPGRADE_ID		=	System.Convert.ToString(upgradevalues[6]);
	}
    	
}
