// Stand-in for the iTween tweening plug-in, written from this game's calls to it. A tween lives on its object
// as a component and runs on unscaled time; every ease runs linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Rotate, Scale, Shake }

	static readonly System.Random sRandom = new System.Random();

	Kind mKind;
	// -- The amount to move, turn or shake by, or the scale to reach
	Vector3 mAmount;
	// -- The scale it starts from, or where a shaken object stood
	Vector3 mStart;
	float mTime;
	float mDelay;
	float mElapsed;
	// -- The part of the amount applied so far
	float mApplied;
	bool mPingPong;
	bool mRunning;
	bool mPaused;

	public static Hashtable Hash(params object[] inArgs)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < inArgs.Length; i += 2)
			table[inArgs[i]] = inArgs[i + 1];
		return table;
	}

	public static void MoveAdd(GameObject inTarget, Vector3 inAmount, float inTime)
	{
		Launch(inTarget, Kind.Move, inAmount, Hash("time", inTime));
	}

	public static void MoveAdd(GameObject inTarget, Hashtable inArgs)
	{
		Launch(inTarget, Kind.Move, new Vector3(Number(inArgs, "x", 0f), 0f, 0f), inArgs);
	}

	// -- Here the same move as MoveAdd: no object is turned while it moves
	public static void MoveBy(GameObject inTarget, Hashtable inArgs)
	{
		MoveAdd(inTarget, inArgs);
	}

	// -- In whole turns: 0.25 is 90 degrees
	public static void RotateBy(GameObject inTarget, Hashtable inArgs)
	{
		Launch(inTarget, Kind.Rotate, new Vector3(Number(inArgs, "x", 0f) * 360f, 0f, 0f), inArgs);
	}

	public static void ScaleTo(GameObject inTarget, Vector3 inScale, float inTime)
	{
		Launch(inTarget, Kind.Scale, inScale, Hash("time", inTime));
	}

	// -- Called again before it ends, the shake goes on from where the object first stood, so it never drifts
	public static void ShakePosition(GameObject inTarget, Vector3 inAmount, float inTime)
	{
		foreach (iTween tween in inTarget.GetComponents<iTween>())
		{
			if (tween.mKind == Kind.Shake)
			{
				tween.mAmount = inAmount;
				tween.mTime = inTime;
				tween.mElapsed = 0f;
				return;
			}
		}
		Launch(inTarget, Kind.Shake, inAmount, Hash("time", inTime));
	}

	// -- Ends the object's tweens where they are
	public static void Stop(GameObject inTarget)
	{
		foreach (iTween tween in inTarget.GetComponents<iTween>())
			Destroy(tween);
	}

	public static void Pause()
	{
		foreach (iTween tween in FindObjectsOfType(typeof(iTween)))
			tween.mPaused = true;
	}

	public static void Resume()
	{
		foreach (iTween tween in FindObjectsOfType(typeof(iTween)))
			tween.mPaused = false;
	}

	static void Launch(GameObject inTarget, Kind inKind, Vector3 inAmount, Hashtable inArgs)
	{
		iTween tween = inTarget.AddComponent<iTween>();
		tween.mKind = inKind;
		tween.mAmount = inAmount;
		tween.mTime = Number(inArgs, "time", 1f);
		tween.mDelay = Number(inArgs, "delay", 0f);
		tween.mPingPong = string.Equals(Convert.ToString(Argument(inArgs, "looptype")), "pingpong", StringComparison.OrdinalIgnoreCase);
	}

	// -- Keys in any case
	static object Argument(Hashtable inArgs, string inKey)
	{
		foreach (DictionaryEntry entry in inArgs)
		{
			if (string.Equals(Convert.ToString(entry.Key), inKey, StringComparison.OrdinalIgnoreCase))
				return entry.Value;
		}
		return null;
	}

	static float Number(Hashtable inArgs, string inKey, float inDefault)
	{
		object value = Argument(inArgs, inKey);
		return value == null ? inDefault : Convert.ToSingle(value);
	}

	void Update()
	{
		if (mPaused)
			return;
		float deltaTime = Time.unscaledDeltaTime;
		if (!mRunning)
		{
			mDelay -= deltaTime;
			if (mDelay > 0f)
				return;
			mRunning = true;
			mStart = mKind == Kind.Scale ? transform.localScale : transform.position;
		}

		if (mKind == Kind.Shake)
		{
			// -- Shakes each frame for the time, at least one, then goes back where it stood
			if (mElapsed > 0f && mElapsed >= mTime)
			{
				transform.position = mStart;
				Destroy(this);
				return;
			}
			mElapsed += deltaTime;
			transform.position = mStart + new Vector3(Jitter(mAmount.x), Jitter(mAmount.y), Jitter(mAmount.z));
			return;
		}

		mElapsed += deltaTime;
		float part = mTime > 0f ? mElapsed / mTime : 1f;
		part = mPingPong ? Mathf.PingPong(part, 1f) : Math.Min(part, 1f);
		if (mKind == Kind.Move)
			transform.position = transform.position + mAmount * (part - mApplied);
		else if (mKind == Kind.Rotate)
			transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles.x + mAmount.x * (part - mApplied), transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
		else
			transform.localScale = mStart + (mAmount - mStart) * part;
		mApplied = part;
		if (!mPingPong && part >= 1f)
			Destroy(this);
	}

	static float Jitter(float inAmount)
	{
		return (float)(sRandom.NextDouble() * 2.0 - 1.0) * inAmount;
	}
}
