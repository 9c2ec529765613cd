/*
 * When a honey-tagged collider enters, reports a miss to the GameController in mc_gc and shows the
 * sprite of mc_gc.ms_images[1] on this object for two seconds.
 */
using UnityEngine;
using System.Collections;

public class C_Fail : MonoBehaviour 
{
	public GameController mc_gc;
	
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
			
				// The flies appear up to 1 unit left or right of this object and 0.5 to 1 unit
				// above it.
				mc_gc.f_Bzzz(new Vector3 (transform.position.x + Random.Range(-1.0f, 1.0f), 
				                           transform.position.y + Random.Range(0.5f, 1.0f), 
				                           0));
				StartCoroutine(f_fail());
				StartCoroutine(mc_gc._Sorrow());
				mc_gc.f_GoBack(other.gameObject.GetComponent<C_honey>());
		}
	}
	
	IEnumerator f_fail()
	{
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		spr.sprite=mc_gc.ms_images[1].sprite;
		yield return new WaitForSeconds(2.0f);
		spr.sprite=null;
	}
}
