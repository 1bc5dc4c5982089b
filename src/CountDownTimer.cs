using UnityEngine;

/// <summary>
/// Runs a three-step countdown, then starts the race by setting the static flag and swapping the
/// accelerator button for the gear buttons.
/// </summary>
public class CountDownTimer : MonoBehaviour {

	// Use this for initialization
	private bool m_bInitiateCountDownTimer;
	private float m_Timer;
	private GameObject[] m_CountDownObjects = new GameObject[3];
	/// <summary>
	/// Counts down from 3, so the objects are shown from index 2 down to 0 and counter3 appears
	/// first.
	/// </summary>
	private int m_CountDownObjectIndex = 3;
	
	/// <summary>
	/// Static so other scripts can read it without a reference; Start clears it for each race.
	/// </summary>
	public static bool m_bIsCountDownDone = false;
	
	public AudioClip m_BeepTone;
	public AudioClip m_BeepStartTone;
	
	private GameObject mGearUpButton;
	private GameObject mGearDownButton;
	private GameObject mAccelerometerButton;
	
	void Start () {
		
		// -- Reset the global control variables
		TouchStateHandler.resetControlVars();
		
		m_CountDownObjects[0] = GameObject.Find("counter1");
		m_CountDownObjects[1] = GameObject.Find("counter2");
		m_CountDownObjects[2] = GameObject.Find("counter3");
		
		m_CountDownObjects[0].gameObject.SetActiveRecursively(false);
		m_CountDownObjects[1].gameObject.SetActiveRecursively(false);
		m_CountDownObjects[2].gameObject.SetActiveRecursively(false);
		
		// Reset the values to start with
		m_bInitiateCountDownTimer = false;
		
		m_Timer = 0.0f;
		
		m_bIsCountDownDone = false;
		
		// -- Set the default buttons to be active or inactive until the count down begins
		mGearUpButton = GameObject.Find("GearUp");
		mGearDownButton = GameObject.Find("GearDown");
    	mAccelerometerButton = GameObject.Find("Accelerator");
		
		mAccelerometerButton.gameObject.SetActiveRecursively(true);
		mGearDownButton.gameObject.SetActiveRecursively(false);
		mGearUpButton.gameObject.SetActiveRecursively(false);
		
		// -- START TIMER in 3 seconds
		Invoke("initiateCountDownTimer",3.0f);
	}
	
	/// <summary>
	/// Shows the first step right away; Update shows the other two one second apart.
	/// </summary>
	private void initiateCountDownTimer()
	{
		m_bInitiateCountDownTimer = true;
		
		m_CountDownObjects[m_CountDownObjectIndex-1].gameObject.SetActiveRecursively(true);
		iTween.MoveAdd (m_CountDownObjects[m_CountDownObjectIndex-1], new Vector3(0.0f,0.0f,7.0f),11.0f);
		m_CountDownObjectIndex = m_CountDownObjectIndex-1;
		
		// - Sound Start!!
		gameObject.audio.Stop();
		gameObject.audio.clip = m_BeepTone;
		gameObject.audio.Play();
	}
	
	// -- To Make Count Down Timer deactive
	private void makemeInactive()
	{
		// Runs three seconds after the start beep, turning off this object, its children and its
		// audio.
		gameObject.SetActiveRecursively(false);	
	}

	// -- Function called when the RaceStarts
	private void startRace()
	{
		// The start beep and the button swap come one second after the last step is shown.
		m_bIsCountDownDone = true;
		
		// - Sound Start!!
		gameObject.audio.Stop();
		gameObject.audio.clip = m_BeepStartTone;
		gameObject.audio.Play();
		
		// -- Switch the ac/decc buttons
		GameObject.Find("Accelerator").SetActiveRecursively(false);
		mAccelerometerButton.gameObject.SetActiveRecursively(false);
		
		mGearDownButton.gameObject.SetActiveRecursively(true);
		mGearUpButton.gameObject.SetActiveRecursively(true);	
		
		Invoke("makemeInactive",3.0f);
	}

	
	// Update is called once per frame
	void Update () {
		if(m_bInitiateCountDownTimer)
		{
			m_Timer = m_Timer + Time.deltaTime;
			if(m_Timer >= 1.0f)
			{
				m_Timer = 0.0f;
				
				m_CountDownObjects[m_CountDownObjectIndex-1].gameObject.SetActiveRecursively(true);
		    	iTween.MoveAdd (m_CountDownObjects[m_CountDownObjectIndex-1], new Vector3(0.0f,0.0f,7.0f),11.0f);
		    	m_CountDownObjectIndex = m_CountDownObjectIndex-1;
		    	
// Sound Start!!!
				gameObject.audio.Stop();
				gameObject.audio.clip = m_BeepTone;
				gameObject.audio.Play();
				
				// After counter1 the index is 0, so the flag is cleared before Update can show a
				// step at index -1.
				if(m_CountDownObjectIndex <= 0)
				{
					m_bInitiateCountDownTimer = false;
					
					// -- Reset Timer
					m_Timer = 0.0f;
					
					// -- Start Race in 1s
					Invoke("startRace",1.0f);
				}
			}
		}
	}
}
