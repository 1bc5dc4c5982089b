// Stand-in for the Unity engine: vectors, rotations, colours, time and the maths the scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float inX, float inY, float inZ)
		{
			x = inX;
			y = inY;
			z = inZ;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	// -- Kept as its Euler angles, in degrees
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float inX, float inY, float inZ)
		{
			return new Quaternion { eulerAngles = new Vector3(inX, inY, inZ) };
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float inR, float inG, float inB, float inA)
		{
			r = inR;
			g = inG;
			b = inB;
			a = inA;
		}

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		// -- Goes from 0 up to inLength and back as inT grows
		public static float PingPong(float inT, float inLength)
		{
			float t = inT % (inLength * 2f);
			return inLength - Math.Abs(t - inLength);
		}
	}

	// -- Scaled by timeScale, but for the unscaled delta that iTween runs on
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
	}
}
