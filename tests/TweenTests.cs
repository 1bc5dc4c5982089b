/*
 * Each test loads a scene, advances time with Runner.Run in steps that add up to the moments being
 * checked, then asserts positions, scales or rotations to pin down tween timing, pausing and
 * restarts.
 */
using UnityEngine;
using Xunit;

public class TweenTests
{
	/// <summary>
	/// GameObject.Find returns null for a missing name, so a renamed object makes this throw
	/// instead of failing an assertion.
	/// </summary>
	static Vector3 Position(string inName)
	{
		return GameObject.Find(inName).transform.position;
	}

	[Fact]
	public void EachCountdownCounterSlidesSevenInZOverElevenSeconds()
	{
		Play.Load("Track_01", 1);
		// At 8.5 seconds, a z near 3.5 for counter3 is half its 7-unit slide, which is 5.5 of 11
		// seconds after a 3-second lead.
		Runner.Run(3f + 5.5f);
		Assert.InRange(Position("counter3").z, 3.4f, 3.6f);
		Assert.InRange(Position("counter1").z, 2.1f, 2.3f);
		Runner.Run(6f);
		Assert.Equal(7f, Position("counter3").z, 3);
		Assert.InRange(Position("counter1").z, 5.9f, 6.1f);
	}

	[Fact]
	public void AShiftPopupShrinksAfterItsRatingAndANewRatingStopsTheShrink()
	{
		Play.Load("Track_01", 1);
		GearShiftChecker checker = GameObject.Find("HUD").GetComponent<GearShiftChecker>();
		checker.m_RPM = 5000f;
		checker.checkShiftStatus(0, 1);
		Runner.Run(0.45f);
		Assert.Equal(270f, GameObject.Find("goodshift").transform.localScale.x);
		Runner.Run(0.6f);
		Assert.InRange(GameObject.Find("goodshift").transform.localScale.x, 120f, 150f);
		// The value is set again because the first check may have changed it.
		checker.m_RPM = 5000f;
		checker.checkShiftStatus(0, 1);
		Runner.Run(0.3f);
		// A second rating within 0.3 seconds returns the popup to full size (270, 44, 1), so the
		// first shrink no longer applies.
		Assert.Equal(new Vector3(270f, 44f, 1f), GameObject.Find("goodshift").transform.localScale);
		Runner.Run(1.5f);
		Assert.Equal(new Vector3(0f, 0f, 0f), GameObject.Find("goodshift").transform.localScale);
	}

	[Fact]
	public void TheResultPanelSlidesInTwice()
	{
		Play.Load("Track_02", 2);
		Play.Send("TrackResult", "performAnimationAction");
		Runner.Run(0.8f);
		// At 0.8 and again at 2.1 seconds the panel sits at -5.3; only by 2.9 seconds has the
		// second slide brought it to 0.
		Assert.Equal(-5.3f, Position("TrackResult").x, 3);
		Runner.Run(1.3f);
		Assert.Equal(-5.3f, Position("TrackResult").x, 3);
		Runner.Run(0.8f);
		Assert.Equal(0f, Position("TrackResult").x, 3);
	}

	[Fact]
	public void PauseHoldsASlidingCounterAndResumeLetsItGoOn()
	{
		Play.Load("Track_01", 1);
		Runner.Run(4f);
		Play.Send("TouchHandler", "pauseGame");
		float held = Position("counter3").z;
		Runner.Run(2f);
		Assert.Equal(held, Position("counter3").z);
		Play.Send("TouchHandler", "resumeGame");
		Runner.Run(1.1f);
		// While paused, z must not change at all; after resuming, 1.1 seconds at 7/11 units per
		// second gives about 0.7.
		Assert.InRange(Position("counter3").z - held, 0.6f, 0.75f);
	}

	[Fact]
	public void TheSamplesMoveAndTurnThereAndBackAfterTheirDelays()
	{
		Play.Load(Scenes.kSamplesLevel);
		Runner.Run(0.05f);
		// At 0.05 seconds the cube has not moved yet, which shows the start delay.
		Assert.Equal(0f, Position("MoveCube").x);
		Runner.Run(1.05f);
		Assert.InRange(Position("MoveCube").x, 1.85f, 2f);
		Runner.Run(0.3f);
		Assert.InRange(GameObject.Find("RotateCube").transform.localRotation.eulerAngles.x, 84f, 90f);
		Runner.Run(0.7f);
		Assert.InRange(Position("MoveCube").x, 0f, 0.15f);
		Runner.Run(0.3f);
		Assert.InRange(GameObject.Find("RotateCube").transform.localRotation.eulerAngles.x, 0f, 6f);
	}
}
