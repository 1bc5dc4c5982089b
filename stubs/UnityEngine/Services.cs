// Stand-in for the Unity engine: levels, prefs, audio, materials, cameras, blits and GUILayout, done plainly.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// -- Takes effect at the end of the frame
		public static void LoadLevel(string inName)
		{
			Runner.mPendingLevel = inName;
		}

		public static void LoadLevelAsync(string inName)
		{
			LoadLevel(inName);
		}

		public static void OpenURL(string inUrl)
		{
			MonoBehaviour.print("url " + inUrl);
		}
	}

	// -- In memory, for the run
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> sInts = new Dictionary<string, int>();

		public static int GetInt(string inKey)
		{
			int value;
			return sInts.TryGetValue(inKey, out value) ? value : 0;
		}

		public static void SetInt(string inKey, int inValue)
		{
			sInts[inKey] = inValue;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			sInts.Clear();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset(string inText)
		{
			text = inText;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string inName)
		{
			return new Shader { name = inName };
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = new Color(1f, 1f, 1f, 1f);
		readonly SortedDictionary<string, float> mFloats = new SortedDictionary<string, float>();

		public Material(Shader inShader)
		{
			shader = inShader;
		}

		public void SetFloat(string inName, float inValue)
		{
			mFloats[inName] = inValue;
		}

		public override string ToString()
		{
			string text = (shader != null ? shader.name : "no shader") + " color " + color;
			foreach (KeyValuePair<string, float> pair in mFloats)
				text += " " + pair.Key + "=" + pair.Value.ToString("0.##", CultureInfo.InvariantCulture);
			return text;
		}
	}

	public class Renderer : Component
	{
		Material mMaterial;

		public Material material
		{
			get { return mMaterial ?? (mMaterial = new Material(Shader.Find("Diffuse"))); }
			set { mMaterial = value; }
		}
	}

	public class Camera : Behaviour
	{
		// -- The first active camera tagged MainCamera
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Runner.mObjects)
				{
					if (go.active && go.tag == "MainCamera" && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				}
				return null;
			}
		}
	}

	public class RenderTexture : Object
	{
	}

	public static class Graphics
	{
		// -- Keeps what it was last asked to draw
		public static void Blit(RenderTexture inSource, RenderTexture inDestination, Material inMaterial, int inPass)
		{
			Runner.LastBlit = (inSource != null ? inSource.name : "nothing") + " to " + (inDestination != null ? inDestination.name : "the screen")
				+ " with " + inMaterial + " pass " + inPass;
		}
	}

	// -- Keeps what OnGUI laid out; a button answers true when the host has clicked a button of that text
	public static class GUILayout
	{
		public static void Label(string inText)
		{
			Runner.Layout.Add("label " + inText.Replace("\n", " "));
		}

		public static bool Button(string inText)
		{
			Runner.Layout.Add("button " + inText);
			return Runner.mClicks.Remove(inText);
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}
	}
}
