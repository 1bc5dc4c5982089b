/*
 * Drives the player car of Track_01 frame by frame and checks the start lights, the rpm needle,
 * the shift ratings, the speed digits and the camera shake. Race loads the level and caches the
 * Drivetrain in mCar. The helpers RevTo, ShiftUp, Light and Shake then act on that cached car and
 * on the scene.
 */
using System;
using UnityEngine;
using Xunit;

public class CarTests
{
	Drivetrain mCar;

	void Race()
	{
		Play.Load("Track_01", 1);
		mCar = GameObject.Find("PlayerCar").GetComponent<Drivetrain>();
	}

	void RevTo(float inRPM)
	{
		// Stops once rpm reaches the target or after 900 frames, so a car that never gets there
		// cannot hang the test.
		for (int i = 0; i < 900 && mCar.rpm < inRPM; i++)
			Runner.Frame(Runner.kFrameTime);
	}

	void ShiftUp()
	{
		// Press and release each get their own frame, so the handler sees a whole key press before
		// the next step.
		Play.Send("TouchHandler", "gearUpKeyPressed");
		Runner.Frame(Runner.kFrameTime);
		Play.Send("TouchHandler", "gearUpKeyReleased");
		Runner.Frame(Runner.kFrameTime);
	}

	static string Light()
	{
		// The first light shown wins in blue, green, red order, and "none" is returned when none
		// of them is up.
		foreach (string light in new string[] { "bluelight", "greenlight", "redlight" })
		{
			if (Play.Shown(light))
				return light;
		}
		return "none";
	}

	[Fact]
	public void RevvingBeforeTheStartLightsBlueGreenRedAndMovesTheNeedle()
	{
		Race();
		Play.Send("TouchHandler", "accelerometerKeyPressed");
		string seen = "none";
		for (int i = 0; i < 150; i++)
		{
			Runner.Frame(Runner.kFrameTime);
			// Compares with the last word of seen, so only changes are appended. With no space
			// yet, LastIndexOf gives -1 and the whole "none" is used.
			if (Light() != seen.Substring(seen.LastIndexOf(' ') + 1))
				seen += " " + Light();
			// Example: at 2250 rpm the needle should sit at 90 - 2250*200/9000 = 40 degrees.
			Assert.Equal(90f - mCar.rpm * 200f / 9000f, GameObject.Find("rpm_needle").transform.localRotation.eulerAngles.z, 3);
		}
		Assert.Equal("none bluelight greenlight redlight", seen);
		Assert.Equal(1, mCar.gear);
		Play.Send("TouchHandler", "accelerometerKeyReleased");
		float revved = mCar.rpm;
		Runner.Run(0.5f);
		Assert.True(mCar.rpm < revved);
	}

	[Fact]
	public void EachShiftIsRatedByTheGearItLeavesAndTheTopGearHasNoLights()
	{
		Race();
		// 6.1 seconds passes the countdown, which RaceTests shows finishing between 5.1 and 6.1
		// seconds.
		Runner.Run(6.1f);
		// The counters are static and carry over between tests, so only their increase is checked.
		int good = GearShiftChecker.m_NumGoodShift;
		int perfect = GearShiftChecker.m_NumPerfectShift;
		ShiftUp();
		Assert.True(Play.Shown("shortshift"));
		Assert.Equal(2, mCar.gear);
		RevTo(5000f);
		Assert.Equal("bluelight", Light());
		ShiftUp();
		Assert.True(Play.Shown("goodshift") && !Play.Shown("shortshift"));
		Assert.Equal("none", Light());
		RevTo(6000f);
		ShiftUp();
		Assert.True(Play.Shown("perfectshift"));
		RevTo(8000f);
		Runner.Run(0.3f);
		Assert.Equal("redlight", Light());
		ShiftUp();
		Assert.True(Play.Shown("overrevshift"));
		Assert.Equal(good + 1, GearShiftChecker.m_NumGoodShift);
		Assert.Equal(perfect + 1, GearShiftChecker.m_NumPerfectShift);
		ShiftUp();
		RevTo(7000f);
		ShiftUp();
		// The car is already in gear 7 here, and the assert below shows that one more shift leaves
		// it there.
		ShiftUp();
		Assert.Equal(7, mCar.gear);
		RevTo(8000f);
		Assert.Equal("none", Light());
	}

	[Fact]
	public void TheSpeedDigitsShowTheCarsSpeed()
	{
		Race();
		Runner.Run(6.1f);
		ShiftUp();
		RevTo(6000f);
		ShiftUp();
		RevTo(7000f);
		Assert.InRange(mCar.carVelocoity, 50, 99);
		Assert.Equal(mCar.carVelocoity.ToString("000"), Play.Label("hud_kmph_hundreds") + Play.Label("hud_kmph_tens") + Play.Label("hud_kmph_units"));
	}

	Vector3 Shake(Vector3 inStood)
	{
		Vector3 most = new Vector3(0f, 0f, 0f);
		for (int i = 0; i < 30; i++)
		{
			Runner.Frame(Runner.kFrameTime);
			Vector3 offset = GameObject.Find("Main Camera").transform.position - inStood;
			// For each axis, keeps the largest absolute offset from the standing position over 30
			// frames.
			most = new Vector3(Math.Max(most.x, Math.Abs(offset.x)), Math.Max(most.y, Math.Abs(offset.y)), Math.Max(most.z, Math.Abs(offset.z)));
		}
		return most;
	}

	[Fact]
	public void TheCameraShakesByTheSpeedBands()
	{
		Race();
		Vector3 stood = GameObject.Find("Main Camera").transform.position;
		Runner.Run(6.1f);
		ShiftUp();
		RevTo(7000f);
		Assert.Equal(new Vector3(0f, 0f, 0f), Shake(stood));
		// Three shifts take the car from gear 2 to gear 5.
		for (int gear = 3; gear <= 5; gear++)
		{
			ShiftUp();
			RevTo(7000f);
		}
		Vector3 most = Shake(stood);
		// velo times 3.6 gives km/h for the band checks.
		Assert.InRange(mCar.velo * 3.6f, 100f, 200f);
		Assert.InRange(most.x, 0.05f, 0.1f);
		Assert.InRange(most.y, 0.02f, 0.05f);
		ShiftUp();
		RevTo(7000f);
		ShiftUp();
		RevTo(8000f);
		most = Shake(stood);
		Assert.True(mCar.velo * 3.6f >= 300f);
		Assert.InRange(most.x, 0.2f, 0.27f);
		Assert.InRange(most.y, 0.05f, 0.1f);
		Assert.Equal(0f, most.z);
	}
}
