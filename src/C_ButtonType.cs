/*
 * Per-button menu state: keeps the button's ButtonType, shrinks and restores its scale on press
 * and release, and swaps its sprite between two states while calling play or pause on the music.
 */
using UnityEngine;

public class C_ButtonType : MonoBehaviour 
{
	public C_Enums.ButtonType me_ButtonType;
	public Sprite ms_on;
	private Sprite ms_off;

	private Vector3 m_Scale;


	void Start ()
	{
		try
		{
			// Throws when there is no SpriteRenderer; the empty catch then leaves ms_off null.
			ms_off = GetComponent<SpriteRenderer>().sprite;
		}
		catch {}

		m_Scale = transform.localScale;
	}

	public C_ButtonType f_StartScaleDown()
	{
		transform.localScale = transform.localScale - new Vector3(0.2f, 0.2f, 0.0f);
		return this;
	}

	public C_Enums.ButtonType f_StartScaleUp()
	{
		transform.localScale = m_Scale;
		return me_ButtonType;
	}
	
	public void ChangeMusic()
	{
		MusicController mcMusic= new MusicController();
		
		SpriteRenderer sr=GetComponent<SpriteRenderer>();
		if (sr.sprite==ms_on)
		{
			sr.sprite=ms_off;
			mcMusic.mPlay();
		}			
		else
		{
			sr.sprite=ms_on;
			mcMusic.mPause();
		}
		
	}
}
