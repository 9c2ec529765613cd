using UnityEngine;
using System.Collections;

/// <summary>
/// The screen fade: a full-screen dark sprite that clears as a scene starts, and darkens before the
/// next level loads.
/// </summary>
public class C_Zatemnenie : MonoBehaviour 
{
	public float m_FadeTime = 1f;
	private SpriteRenderer ms_Dark;

	void Awake ()
	{
		ms_Dark = GetComponent<SpriteRenderer>();
	}

	public void f_StarScene ()
	{
		StartCoroutine(_Fade(1f, 0f, -1));
	}

	public void f_EndLvl (int lvl)
	{
		StartCoroutine(_Fade(0f, 1f, lvl));
	}

	/// <summary>
	/// Moves the alpha from one value to the other over m_FadeTime, then loads lvl unless it is -1.
	/// </summary>
	IEnumerator _Fade (float from, float to, int lvl)
	{
		for (float t = 0f; t < m_FadeTime; t += Time.deltaTime)
		{
			ms_Dark.color = new Color(0f, 0f, 0f, from + (to - from) * t / m_FadeTime);
			yield return null;
		}
		ms_Dark.color = new Color(0f, 0f, 0f, to);
		if (lvl != -1) Application.LoadLevel(lvl);
	}
}
