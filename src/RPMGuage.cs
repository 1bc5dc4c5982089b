using UnityEngine;

public class RPMGuage : MonoBehaviour
{ 
	public UISprite mNeedle;  		// Needle of the gauge
	private float mRPM; 			// RPM of the Car 
	private float mAngle;			// Angle made by needle
	
	private const float kInitialNeedleRotation = 90f;				// Initial angle of needle	
	private const float kMaximumNeedleRotation = 200f;				// Maximum angle of needle	
	private const float kMaximumRPM = 9000f;						// Maximum RPM
	/// <summary>
	/// 200 / 9000, so 4500 RPM gives 90 - 100 = -10 degrees.
	/// </summary>
	private const float kRPMMappingScale = kMaximumNeedleRotation / kMaximumRPM;	// RPM mapping scale to angle
	
	private Drivetrain m_DriveTrainScript;
	
	void Start()
	{
		mRPM = 0.0f;
		m_DriveTrainScript =  GameObject.FindWithTag("PlayerCar").GetComponent<Drivetrain>();
		mRPM = m_DriveTrainScript.rpm;
	}

	void Update()
	{
		mRPM = m_DriveTrainScript.rpm;
		
		// Check for RPM limit		
		if(mRPM > kMaximumRPM)
		{
			// Clamping holds the needle at -110 degrees so it never sweeps past the dial's end.
			mRPM = kMaximumRPM;	
		}
		
		// Calculate the angle
	 	mAngle = kInitialNeedleRotation - (mRPM) * kRPMMappingScale;
		
		// Set the rotation
		mNeedle.transform.localRotation = Quaternion.Euler(0, 0, mAngle);
	}	
}
