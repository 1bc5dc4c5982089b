// Stand-in for the car sample's Drivetrain, as this game changed it, written from what the game reads of it:
// the engine revs with the throttle up to its limit, and in a forward gear the car's speed follows the rpm
// through that gear's ratio.
using System;
using UnityEngine;

public class Drivetrain : MonoBehaviour
{
	const float kIdleRPM = 1000f;
	// -- The rev limit, under the gauge's 9000
	const float kMaxRPM = 8000f;
	// -- rpm a second, free or in first gear; higher gears climb slower
	const float kRevUpRate = 2500f;
	const float kRevDownRate = 3000f;
	// -- rpm for 1 m/s through a ratio of 1
	const float kRPMPerVelocity = 174f;

	// -- Reverse, neutral and six forward
	public float[] gearRatios = { -2.9f, 0f, 2.66f, 1.78f, 1.3f, 1f, 0.74f, 0.5f };
	// -- Starts in neutral
	public int gear = 1;
	public float rpm = kIdleRPM;
	// -- m/s
	public float velo;
	// -- km/h
	public int carVelocoity;
	// -- 0 to 1, set by AxisCarController
	public float throttle;

	void Update()
	{
		float ratio = gearRatios[gear];
		float climb = ratio == 0f ? kRevUpRate : kRevUpRate * Math.Abs(ratio) / gearRatios[2];
		rpm += (throttle > 0f ? climb * throttle : -kRevDownRate) * Time.deltaTime;
		rpm = Math.Max(kIdleRPM, Math.Min(kMaxRPM, rpm));
		// -- In neutral the car stays put
		velo = ratio == 0f ? 0f : rpm / (ratio * kRPMPerVelocity);
		carVelocoity = (int)(velo * 3.6f);
	}

	public void ShiftUp()
	{
		Shift(gear + 1);
	}

	public void ShiftDown()
	{
		Shift(gear - 1);
	}

	// -- From neutral up to the top gear; between forward gears the speed carries on, so a shift up drops
	// -- the rpm and a shift down raises it
	void Shift(int inGear)
	{
		if (inGear < 1 || inGear >= gearRatios.Length)
			return;
		if (gearRatios[gear] != 0f && gearRatios[inGear] != 0f)
			rpm = rpm * gearRatios[inGear] / gearRatios[gear];
		gear = inGear;
	}
}
