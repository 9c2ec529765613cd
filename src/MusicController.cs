/*
 * Keeps the music AudioSource in a static field, and IsStop records whether mPause last stopped
 * it.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
	
	public static AudioSource Music;
    public static bool IsStop;

	void Start()
	{
		Music = GetComponent<AudioSource>();
	}

	public void mPlay()
	{
	    IsStop = false;
		Music.Play ();
	}

	public void mPause()
	{
	    IsStop = true;
		Music.Pause ();
	}
}
