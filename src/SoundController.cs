/*
 * Start stores its AudioSource in the static Sound, which every instance's Volume, mPlay and
 * mPause then use.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public static AudioSource Sound;

    public float Volume
	{
	    get { return Sound.volume; }
        set { Sound.volume = value; }
	}

	void Start()
	{
		Sound = GetComponent<AudioSource>();
	}

	public void mPlay()
	{
		Sound.Play ();
	}

	public void mPause()
	{
		Sound.Pause ();
	}
}
