// Stand-in for the car sample's AxisCarController, as this game changed it, written from what the game asks
// of it: it drives the Drivetrain beside it from the touch buttons, and has each shift rated.
using UnityEngine;

public class AxisCarController : MonoBehaviour
{
	Drivetrain mDrivetrain;
	bool mGearUpWasPressed;
	bool mGearDownWasPressed;

	void Start()
	{
		mDrivetrain = GetComponent<Drivetrain>();
	}

	void Update()
	{
		// -- Before the start the car revs in neutral on the accelerator
		if (!CountDownTimer.m_bIsCountDownDone)
		{
			mDrivetrain.throttle = TouchStateHandler.isAccelerometerKeyPressed ? 1f : 0f;
			mDrivetrain.gear = 1;
			return;
		}

		// -- Then the throttle is full, and each new press of a gear button shifts once
		mDrivetrain.throttle = 1f;
		if (TouchStateHandler.isGearUpKeyPressed && !mGearUpWasPressed)
			Shift(true);
		if (TouchStateHandler.isGearDownKeyPressed && !mGearDownWasPressed)
			Shift(false);
		mGearUpWasPressed = TouchStateHandler.isGearUpKeyPressed;
		mGearDownWasPressed = TouchStateHandler.isGearDownKeyPressed;
	}

	void Shift(bool inUp)
	{
		int previousGear = mDrivetrain.gear;
		if (inUp)
			mDrivetrain.ShiftUp();
		else
			mDrivetrain.ShiftDown();
		if (mDrivetrain.gear != previousGear)
			GearShiftChecker.pGearShiftChecker.checkShiftStatus(previousGear - 1, mDrivetrain.gear - 1);
	}
}
