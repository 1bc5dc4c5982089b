/*
 * Shows the player's speed as three digit labels and grades gear changes against per-gear rpm
 * bands loaded from a plist for the selected track. Start finds the HUD objects, hides the shift
 * messages and lights, parses the table, and copies it into the static mGearRatios array. Each
 * Update refreshes the speed digits, m_RPM and m_Gear, then lights the blue, green or red signal
 * that matches the current band. checkShiftStatus is called from outside with the gear before and
 * after a change. It shows one message and schedules hideShiftStatusDialog to shrink it half a
 * second later.
 */
using UnityEngine;
using System.Collections;
using System;


public class GearShiftChecker : MonoBehaviour {

	// Use this for initialization
	GameObject m_IdleSignalGameObject;
	GameObject m_BlueSignalGameObject;
	GameObject m_GreenSignalGameObject;
	GameObject m_RedSignalGameObject;
	GameObject m_PlayerCar;
	Drivetrain m_DriveTrainScript;
	AxisCarController m_AxisCarController;
    /// <summary>
    /// Set to the latest instance in Start so other code can reach this checker.
    /// </summary>
    public static GearShiftChecker pGearShiftChecker;
	
	public float m_RPM;
	public int m_Gear;
	/// <summary>
	/// Taken as gearRatios.Length minus 2; for a length of 8 it is 6, and performCheckForGear
	/// treats that gear as the top gear.
	/// </summary>
	public int m_MaxGearCount;
	
	public TextAsset m_GearRatiosInfo;
	
	GameObject m_ShortShiftGameObject;
	GameObject m_GoodShiftGameObject;
	GameObject m_PerfectShiftGameObject;
	GameObject m_OverRevGameObject;
	
	GameObject m_CurrentShiftGameObject;
	
	int m_Counter = 3;
	
	UILabel mKmPhUILabelScript_Units;
	UILabel mKmPhUILabelScript_Tens;
	UILabel mKmPhUILabelScript_Hundreds;
	
	/// <summary>
	/// Maps each row index to an ArrayList of doubles; it is filled once in Start.
	/// </summary>
	Hashtable rpmDataMap = new Hashtable();
	/// <summary>
	/// Static counters that persist across instances and are never reset here.
	/// </summary>
	public static int m_NumPerfectShift = 0;
	public static int m_NumGoodShift = 0;
	
	
	/// <summary>
	/// Row is a zero-based gear; the eight columns are four (low, high] rpm pairs. The pairs are
	/// short or no light, good or blue, perfect or green, and over-rev or red.
	/// </summary>
	public static float[,] mGearRatios = new float[8,8];
	
	void Start () {
	
		// The car must carry this tag, otherwise every component lookup below fails.
		m_PlayerCar = GameObject.FindWithTag("PlayerCar");
		
		pGearShiftChecker = this;
    	m_IdleSignalGameObject = GameObject.Find("idlelight");
    	m_BlueSignalGameObject = GameObject.Find("bluelight");
    	m_GreenSignalGameObject = GameObject.Find("greenlight");
    	m_RedSignalGameObject = GameObject.Find("redlight");
    	
    	// -- Shift Signals
		m_ShortShiftGameObject		=	GameObject.Find("shortshift");
		m_GoodShiftGameObject		=	GameObject.Find("goodshift");
		m_PerfectShiftGameObject	=	GameObject.Find("perfectshift");
		m_OverRevGameObject			=	GameObject.Find("overrevshift");
		
		// -- Turn them off in the Game Objects
		m_ShortShiftGameObject.gameObject.active   = false;
		m_GoodShiftGameObject.gameObject.active    = false;
		m_PerfectShiftGameObject.gameObject.active = false;
		m_OverRevGameObject.gameObject.active      = false;
	
		m_IdleSignalGameObject.gameObject.active = true;
    	m_BlueSignalGameObject.gameObject.active = false;
    	m_GreenSignalGameObject.gameObject.active = false;
    	m_RedSignalGameObject.gameObject.active = false;
    	
    	// Both components come from the same car object.
    	m_DriveTrainScript	=	m_PlayerCar.GetComponent<Drivetrain>();
    	m_AxisCarController	=	m_PlayerCar.GetComponent<AxisCarController>();
    	
    	// - Set the Max Gear Count 
		m_MaxGearCount	=	m_DriveTrainScript.gearRatios.Length - 2; // To index at 0-5
		
		// -- KMPH TEXT
		mKmPhUILabelScript_Units	=	GameObject.Find("hud_kmph_units").GetComponent<UILabel>();
		mKmPhUILabelScript_Tens		=	GameObject.Find("hud_kmph_tens").GetComponent<UILabel>();
		mKmPhUILabelScript_Hundreds	=	GameObject.Find("hud_kmph_hundreds").GetComponent<UILabel>();
		
		// Digits start at zero until the first Update writes the speed.
		mKmPhUILabelScript_Units.text		=	"0";
		mKmPhUILabelScript_Tens.text		=	"0";
		mKmPhUILabelScript_Hundreds.text	=	"0";
    	
    	// -- Initial RPM
    	m_RPM = m_DriveTrainScript.rpm;
    	
		Hashtable result = null;
		// The success flag is ignored here, unlike in EnemyUpgradeDataManager.
		PListManager.ParseTextFile(m_GearRatiosInfo.text, out result);
		
		// --> get selected track id
		int trackId	=	PlayerPrefs.GetInt("selectedtrack");
		// Stays null if no key matches the selected track.
		ArrayList outputTable = null;
		
		// The first key whose integer value equals the track id selects the table.
		foreach(object k in result.Keys)
		{
			if(trackId == System.Convert.ToInt32(k))
			{
				outputTable = (ArrayList)result[k];
				break;
			}

		}
		
		// Each row becomes a list of doubles keyed by its index, and every value is also logged.
		for(int i = 0; i < outputTable.Count ; ++i)
		{			
			ArrayList gearRow = (ArrayList)outputTable[i];
			
			ArrayList rpmValues = new ArrayList();
			for(int j = 0 ; j < gearRow.Count ; ++j)
			{				
				rpmValues.Add(System.Convert.ToDouble(gearRow[j]));
				print(System.Convert.ToDouble(gearRow[j]));
			}
			
			rpmDataMap.Add(i, rpmValues); 
		}		
		
		// The fixed 8 by 8 array means the table may hold at most eight rows of at most eight
		// values each.
		for(int i = 0 ; i < rpmDataMap.Count ; ++i)
		{					
					
					ArrayList rpmValues = (ArrayList)rpmDataMap[i];
					
					for(int j = 0 ; j < rpmValues.Count ; ++j)
					{
						mGearRatios[i,j] = (float)System.Convert.ToDouble(rpmValues[j]);
					}
					
		}
	}
    
    /// <summary>
    /// Shrinks the most recently shown message to zero scale over one second.
    /// </summary>
    public void hideShiftStatusDialog()
    {
    	iTween.ScaleTo(m_CurrentShiftGameObject,new Vector3(0.0f,0.0f,0.0f),1.0f);
    }
	
	/// <summary>
	/// Grades with the rpm captured in the last Update, using the row of prevGear. Bands are tested
	/// in order and the first match wins; an rpm outside every band changes nothing. Example: with
	/// a row of 1000, 3000, 3000, 5000, 5000, 6000, 6000, 8000, an rpm of 5500 is a perfect shift
	/// and 3000 is a short shift.
	/// </summary>
	public void checkShiftStatus(int prevGear,int currGear)
	{
		double rpm = m_RPM;
		
		// Short shift
		if(rpm > mGearRatios[prevGear,0] && rpm <= mGearRatios[prevGear,1])
		{
			m_ShortShiftGameObject.gameObject.active   	= true;
			m_GoodShiftGameObject.gameObject.active    	= false;
			m_PerfectShiftGameObject.gameObject.active 	= false;
			m_OverRevGameObject.gameObject.active      	= false;
			
			// Set their Scale to Default
			m_GoodShiftGameObject.transform.localScale 		= new Vector3(270f, 44f,1.0f);
			m_ShortShiftGameObject.transform.localScale    	= new Vector3(270f, 44f,1.0f);
			m_PerfectShiftGameObject.transform.localScale 	= new Vector3(270f, 44f,1.0f);
			m_OverRevGameObject.transform.localScale      	= new Vector3(270f, 44f,1.0f);
			
			// -- Update the Current object reference
			if(m_CurrentShiftGameObject)
			{
				// Stops any running shrink on the previous message before switching.
				iTween.Stop(m_CurrentShiftGameObject);
			}
			m_CurrentShiftGameObject = m_ShortShiftGameObject;

			// -- Hide it 
			CancelInvoke("hideShiftStatusDialog");
			Invoke("hideShiftStatusDialog",0.50f);
		}
		
		// Good shift
		else if(rpm > mGearRatios[prevGear,2] && rpm <= mGearRatios[prevGear,3])
		{
			m_ShortShiftGameObject.gameObject.active   = false;
			m_GoodShiftGameObject.gameObject.active    = true;
			m_PerfectShiftGameObject.gameObject.active = false;
			m_OverRevGameObject.gameObject.active      = false;
			
			// Set their Scale to Default
			m_GoodShiftGameObject.transform.localScale 	= new Vector3(270f, 44f,1.0f);
			m_ShortShiftGameObject.transform.localScale    = new Vector3(270f, 44f,1.0f);
			m_PerfectShiftGameObject.transform.localScale = new Vector3(270f, 44f,1.0f);
			m_OverRevGameObject.transform.localScale      = new Vector3(270f, 44f,1.0f);
			
			// -- Update the Current object reference
			if(m_CurrentShiftGameObject)
			{
				iTween.Stop(m_CurrentShiftGameObject);
			}
			m_CurrentShiftGameObject = m_GoodShiftGameObject;
			
			// -- Hide it 
			CancelInvoke("hideShiftStatusDialog");
			Invoke("hideShiftStatusDialog",0.50f);
			
			// Only good and perfect shifts are counted.
			m_NumGoodShift = m_NumGoodShift + 1;
		}
		
		// Perfect shift
		else if(rpm > mGearRatios[prevGear,4] && rpm <= mGearRatios[prevGear,5])
		{
			m_ShortShiftGameObject.gameObject.active   = false;
			m_GoodShiftGameObject.gameObject.active    = false;
			m_PerfectShiftGameObject.gameObject.active = true;
			m_OverRevGameObject.gameObject.active      = false;
			
			// Set their Scale to Default
			m_GoodShiftGameObject.transform.localScale 	= new Vector3(270f, 44f,1.0f);
			m_ShortShiftGameObject.transform.localScale = new Vector3(270f, 44f,1.0f);
			m_PerfectShiftGameObject.transform.localScale = new Vector3(270f, 44f,1.0f);
			m_OverRevGameObject.transform.localScale      = new Vector3(270f, 44f,1.0f);
			
			// -- Update the Current object reference
			if(m_CurrentShiftGameObject)
			{
				iTween.Stop(m_CurrentShiftGameObject);
			}
			m_CurrentShiftGameObject = m_PerfectShiftGameObject;
						
			// -- Hide it 
			CancelInvoke("hideShiftStatusDialog");
			Invoke("hideShiftStatusDialog",0.50f);
			
			// Counted alongside m_NumGoodShift.
			m_NumPerfectShift = m_NumPerfectShift + 1;
		}
		
		// Over rev
		else if(rpm > mGearRatios[prevGear,6] && rpm <= mGearRatios[prevGear,7])
		{
			m_ShortShiftGameObject.gameObject.active   = false;
			m_GoodShiftGameObject.gameObject.active    = false;
			m_PerfectShiftGameObject.gameObject.active = false;
			m_OverRevGameObject.gameObject.active      = true;
			
			// Set their Scale to Default
			m_GoodShiftGameObject.transform.localScale 		= new Vector3(270f, 44f,1.0f);
			m_ShortShiftGameObject.transform.localScale    = new Vector3(270f, 44f,1.0f);
			m_PerfectShiftGameObject.transform.localScale 	= new Vector3(270f, 44f,1.0f);
			m_OverRevGameObject.transform.localScale      	= new Vector3(270f, 44f,1.0f);
			
			// -- Update the Current object reference
			if(m_CurrentShiftGameObject)
			{
				iTween.Stop(m_CurrentShiftGameObject);
			}
			m_CurrentShiftGameObject = m_OverRevGameObject;
			
			// -- Hide it 
			CancelInvoke("hideShiftStatusDialog");
			Invoke("hideShiftStatusDialog",0.50f);
		
		}
	}
	
	/// <summary>
	/// In the top gear all three lights are turned off. Otherwise it lights at most one, following
	/// the same four bands as the messages, and leaves the lights unchanged when rpm is in no band.
	/// </summary>
	void performCheckForGear()
	{
		if(m_Gear == m_MaxGearCount)
		{
			m_GreenSignalGameObject.gameObject.active = false;
    		m_BlueSignalGameObject.gameObject.active = false;
    		m_RedSignalGameObject.gameObject.active = false;	
    		return;
		}
			
		// Hide all
		if(m_RPM > mGearRatios[m_Gear,0] && m_RPM <= mGearRatios[m_Gear,1] )
		{
			m_GreenSignalGameObject.gameObject.active = false;
    		m_BlueSignalGameObject.gameObject.active = false;
    		m_RedSignalGameObject.gameObject.active = false;	
		}
		
		// Show Blue Alone
		else if(m_RPM > mGearRatios[m_Gear,2] && m_RPM <= mGearRatios[m_Gear,3] )
		{
			m_BlueSignalGameObject.gameObject.active = true;
    		m_GreenSignalGameObject.gameObject.active = false;
    		m_RedSignalGameObject.gameObject.active = false;	
		}
		
		// Show Green Alone
		else if(m_RPM > mGearRatios[m_Gear,4] && m_RPM <= mGearRatios[m_Gear,5] )
		{
			m_BlueSignalGameObject.gameObject.active = false;
    		m_GreenSignalGameObject.gameObject.active = true;
    		m_RedSignalGameObject.gameObject.active = false;
		}
		
		// Show Red Alone
		else if(m_RPM > mGearRatios[m_Gear,6] && m_RPM <= mGearRatios[m_Gear,7] )
		{
			m_BlueSignalGameObject.gameObject.active = false;
    		m_GreenSignalGameObject.gameObject.active = false;
    		m_RedSignalGameObject.gameObject.active = true;	
		}
	}
	
	// Update is called once per frame
	void Update () {
	    	
		// -- Update RPM for GearChecker
    	int vel = m_DriveTrainScript.carVelocoity;
    
    	// Reset every frame so that digits the loop below does not reach read zero.
    	mKmPhUILabelScript_Units.text		=	System.Convert.ToString(0);
    	mKmPhUILabelScript_Tens.text		=	System.Convert.ToString(0);
    	mKmPhUILabelScript_Hundreds.text	=	System.Convert.ToString(0);
		
    	// Peels digits from the least significant end: 147 writes 7, 4 and 1. At 1234 only 4, 3
    	// and 2 are shown. Zero or a negative speed leaves every label at zero.
    	int counter = 0;
    	while(vel > 0)
    	{
    		if(counter == 0)
    		{
    			mKmPhUILabelScript_Units.text	=	System.Convert.ToString(vel%10);	
    		}
    		else if(counter == 1)
    		{
    			mKmPhUILabelScript_Tens.text	=	System.Convert.ToString(vel%10);	
    		}
    		else if(counter == 2)
    		{
    			mKmPhUILabelScript_Hundreds.text	=	System.Convert.ToString(vel%10);	
    		}
    		vel/=10;
    		counter++;
    	}

		// Fresh rpm here is what checkShiftStatus later grades.
		m_RPM	=	m_DriveTrainScript.rpm;
    	
    	// Update Gear
    	m_Gear	 =	m_DriveTrainScript.gear - 1;
    	
    	// The drivetrain gear minus one can be negative, and then the light check is skipped.
    	if(m_Gear >= 0)
    		performCheckForGear();
	}
}
