/*
 * When a honey-tagged collider enters, plays the catch sound, adds one point and returns the drop
 * to the pool.
 */
using UnityEngine;

public class HonneyCatchController : MonoBehaviour 
{

	public GameController mc_gc;

	void Start () 
	{
	
	}
	

	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "honey") 
		{
			mc_gc.mc_music.CatchHoneu ();
			mc_gc.f_NumPlas ();
			mc_gc.f_GoBack (other.gameObject.GetComponent<C_honey>());
		}
	}
}
