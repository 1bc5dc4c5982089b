// The engine stand-in's own class for the host: it loads a level through the host's builder and runs frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Runner
	{
		public const float kFrameTime = 1f / 30f;

		// -- Makes the objects of the named level
		public static Action<string> Builder;
		public static readonly List<string> Layout = new List<string>();
		public static string LastBlit;

		internal class PendingInvoke
		{
			public MonoBehaviour mBehaviour;
			public string mMethodName;
			public float mTime;
		}

		internal static readonly List<GameObject> mObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> mBehaviours = new List<MonoBehaviour>();
		internal static readonly List<PendingInvoke> mInvokes = new List<PendingInvoke>();
		internal static readonly List<string> mClicks = new List<string>();
		internal static string mPendingLevel;

		// -- The level's objects go, and the builder makes the new level's
		public static void LoadLevel(string inName)
		{
			foreach (GameObject go in mObjects)
			{
				go.mDestroyed = true;
				foreach (Component component in go.mComponents)
					component.mDestroyed = true;
			}
			mObjects.Clear();
			mBehaviours.Clear();
			mInvokes.Clear();
			Layout.Clear();
			LastBlit = null;
			mPendingLevel = null;
			Application.loadedLevelName = inName;
			MonoBehaviour.print("level " + inName);
			Builder(inName);
		}

		// -- The button of that text answers true at the next OnGUI
		public static void Click(string inText)
		{
			mClicks.Add(inText);
		}

		public static void Run(float inSeconds)
		{
			for (int i = (int)Math.Round(inSeconds / kFrameTime); i > 0; i--)
				Frame(kFrameTime);
		}

		public static void Frame(float inDeltaTime)
		{
			Time.unscaledDeltaTime = inDeltaTime;
			Time.deltaTime = inDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;

			MonoBehaviour[] behaviours = mBehaviours.ToArray();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Live(behaviour) && !behaviour.mStarted)
				{
					behaviour.mStarted = true;
					behaviour.Call("Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Live(behaviour) && behaviour.mStarted)
					behaviour.Call("Update", null);
			}

			// -- The Invokes that are due, in time order
			List<PendingInvoke> due = mInvokes.FindAll(i => i.mTime <= Time.time);
			due.Sort((a, b) => a.mTime.CompareTo(b.mTime));
			foreach (PendingInvoke invoke in due)
			{
				if (mInvokes.Remove(invoke) && invoke.mBehaviour)
					invoke.mBehaviour.Call(invoke.mMethodName, null);
			}

			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Live(behaviour) && behaviour.GetComponent<Camera>() != null)
					behaviour.Call("OnPreRender", null);
			}
			Layout.Clear();
			// OnGUI runs once a frame in this stub, unlike Unity, which calls it several times a
			// frame, once for each GUI event such as layout and repaint.
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Live(behaviour))
					behaviour.Call("OnGUI", null);
			}
			mClicks.Clear();

			if (mPendingLevel != null)
				LoadLevel(mPendingLevel);
		}

		static bool Live(MonoBehaviour inBehaviour)
		{
			return inBehaviour && inBehaviour.enabled && inBehaviour.gameObject.active;
		}
	}
}
