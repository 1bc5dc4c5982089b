// Stand-in for the iTween tweening plug-in: declared with the members that the scripts call.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] inArgs)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < inArgs.Length; i += 2)
			table[inArgs[i]] = inArgs[i + 1];
		return table;
	}

	public static void MoveAdd(GameObject inTarget, Vector3 inAmount, float inTime) { }
	public static void MoveAdd(GameObject inTarget, Hashtable inArgs) { }
	public static void MoveBy(GameObject inTarget, Hashtable inArgs) { }
	public static void RotateBy(GameObject inTarget, Hashtable inArgs) { }
	public static void ScaleTo(GameObject inTarget, Vector3 inScale, float inTime) { }
	public static void ShakePosition(GameObject inTarget, Vector3 inAmount, float inTime) { }
	public static void Stop(GameObject inTarget) { }
	public static void Pause() { }
	public static void Resume() { }
}
