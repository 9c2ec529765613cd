/*
 * Starts the push plugin, keeps this object across scene loads and can load scene 1.
 */
using UnityEngine;

public class C_StartManagerGoogle : MonoBehaviour {

	public bool isManager;
	void Awake(){
    	ObtavelPushService.PSInit("icon_app");
		DontDestroyOnLoad(this);
		if(isManager) Application.LoadLevel(1);

	}
}
