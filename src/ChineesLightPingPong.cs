using UnityEngine;

public class ChineesLightPingPong : MonoBehaviour
{	
	// Use this for initialization
	void Start ()
	{
		renderer.material.shader = Shader.Find("AngryBots/SimpleSelfIllumination");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Illumination climbs from 0 to 4 over two seconds, then falls back.
		float inc = Mathf.PingPong(Time.time * 2, 4);
		renderer.material.SetFloat("_SelfIllumination", inc);
	}
}
