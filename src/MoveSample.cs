using UnityEngine;

/// <summary>
/// Slides this object 2 units along x and back, looping, after a 0.1 s delay.
/// </summary>
public class MoveSample : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//Whenever possible pack your arguments into Hash objects.
		iTween.MoveBy(gameObject,iTween.Hash("x",2,"easeType","easeInOutExpo","loopType","pingPong","delay",.1));
	}
}
