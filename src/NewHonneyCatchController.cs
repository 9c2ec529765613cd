/*
 * Catch zone: a honey-tagged drop entering it plays the catch sound, adds one to the score and
 * returns the drop to the pool.
 */
using UnityEngine;

public class NewHonneyCatchController : MonoBehaviour 
{
	public NewBearGameController mc_gc;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	

	void Update ()
	{
	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag=="honey")
		{
			mc_gc.mc_music.CatchHoneu();
			mc_gc.f_NumPlas();
			mc_gc.f_GoBack(other.gameObject.GetComponent<C_honey>());
		}
	}
}
