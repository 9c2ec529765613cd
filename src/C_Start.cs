/*
 * Starts tracking and the ManagerGoogle services, enables the ad setup unless the stored admob
 * flag is not 1, and calls f_EndLvl(1) two seconds later.
 */
using UnityEngine;

public class C_Start : MonoBehaviour 
{
	public C_Zatemnenie mc_Dark;
		

	void Start ()
	{
		f_InitGame ();
		mc_Dark.f_StarScene ();		
		Invoke ("f_LoadGame", 2);
	}

	void f_InitGame()
	{
		GAB.f_Track_Session (true);
		GAB.f_Track_ScreenMain ();
		ManagerGoogle.f_BillingInit ();
		ManagerGoogle.f_ServiceInit ();
		ManagerGoogle.f_ServiceStart ();

		// On the first run the admob flag is stored as 1, so the setup below runs by default.
		if (!PlayerPrefs.HasKey ("admob")) 
		{
		    PlayerPrefs.SetInt("admob", 1);
		}
		if (PlayerPrefs.GetInt ("admob") == 1) 
		{
			ManagerGoogle.f_InterInit();
			ManagerGoogle.f_BannerInit();
		}

	}

	void f_LoadGame()
	{
		mc_Dark.f_EndLvl (1);
	}

}
