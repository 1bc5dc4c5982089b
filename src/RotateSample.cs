using UnityEngine;

/// <summary>
/// Turns a quarter rotation on x and back, looping, after a 0.4 s delay.
/// </summary>
public class RotateSample : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//Whenever possible pack your arguments into Hash objects.
		iTween.RotateBy(gameObject,iTween.Hash("x",.25,"easeType","easeInOutBack","loopType","pingPong","delay",.4));
	}
}
