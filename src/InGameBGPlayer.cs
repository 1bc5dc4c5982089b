/*
 * Plays one of the first two background clips at random, and exposes the AudioSource statically.
 */
using UnityEngine;
using System;

public class InGameBGPlayer : MonoBehaviour {

	// Use this for initialization
	public AudioClip[] mBGAudioClip;
	
	public static AudioSource mAudioSource;

	void Awake()
	{
		mAudioSource	=	gameObject.audio;	
	}
	
	void Start () {
		
		// - Do a Random Generation
		System.Random rand = new System.Random();
		// Next(0,2) returns only 0 or 1.
		int num = rand.Next(0,2);
		
		gameObject.audio.clip = mBGAudioClip[num];
		gameObject.audio.Play();
	}
}
