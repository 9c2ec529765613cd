/*
 * Miss zone for NewBearGameController: a honey-tagged drop entering it costs a life, spawns flies,
 * plays the sad head sequence and returns the drop to the pool.
 */
using UnityEngine;
using System.Collections;

public class C_NewFail : MonoBehaviour 
{
	public NewBearGameController mc_gc;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	

	void Update () {}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag=="honey")
		{
			mc_gc.mc_music.Fail();
			mc_gc.f_life();
				mc_gc.f_Bzzz(new Vector3 (transform.position.x + Random.Range(-1.0f, 1.0f), 
				                           transform.position.y + Random.Range(0.5f, 1.0f), 
				                           0));
				StartCoroutine(f_fail());
				StartCoroutine(mc_gc._Sorrow());
				mc_gc.f_GoBack(other.gameObject.GetComponent<C_honey>());
		}
	}
	
	/// <summary>
	/// Shows the sprite of ms_images[1] here for two seconds, then clears it.
	/// </summary>
	IEnumerator f_fail()
	{
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		spr.sprite=mc_gc.ms_images[1].sprite;
		yield return new WaitForSeconds(2.0f);
		spr.sprite=null;
	}
}
