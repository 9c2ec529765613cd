/*
 * A static counter keeps at most two copies alive across scene loads. Any further copy destroys
 * itself in Awake.
 */
using UnityEngine;

public class dontdestroyonload : MonoBehaviour
{

	void Awake()
	{
		m_count++;
		if (m_count > 2) 
		{
			Destroy (gameObject);
			m_count--;
			return;
		}

		DontDestroyOnLoad(this);
	}

	static int m_count = 0;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
