using UnityEngine;

public class dontdestroyonload : MonoBehaviour
{

	/// <summary>
	/// The static count keeps at most two instances alive across scene loads; further copies
	/// destroy themselves.
	/// </summary>
	void Awake()
	{
		a++;
		if (a > 2) 
		{
			Destroy (gameObject);
			a--;
			return;
		}

		DontDestroyOnLoad(this);
	}

	static int a = 0;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
