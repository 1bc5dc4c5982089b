/*
 * Each frame, sets the renderer material's red and alpha to al while keeping its green and blue,
 * and disables itself once al reaches zero.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;

public class TestCameraScript : MonoBehaviour 
{
	public Color colorStart = Color.red;
	public Color colorEnd = Color.green;
	public float duration = 1.0F;
	
	public float al = 1.0f;
	void Update() 
	{
		renderer.material.color = new Color(al, renderer.material.color.g, renderer.material.color.b, al);
		if (al <= 0.0f) 
			enabled = false;
	}
}
