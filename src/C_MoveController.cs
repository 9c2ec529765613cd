using UnityEngine;

/// <summary>
/// Empty marker; raycasts find the six tap targets by this component and then read the object's
/// name.
/// </summary>
public class C_MoveController : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
	
	}
	

	void Update ()
	{
	
	}
}
