using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_MainMenu : MonoBehaviour 
{
	public C_Zatemnenie mc_Dark;
	private SoundController sound = new SoundController();	       
    
	/// <summary>
	/// Lock is true while _choice or _unChoice is moving objects, and Escape does nothing then.
	/// Down turns true once _choice finishes, so the next Escape slides the groups back instead of
	/// quitting.
	/// </summary>
	private bool Lock = false;
	private bool Down = false;
	/// <summary>
	/// Static, so f_StartInter can read it from other scenes. Start resets it each time this menu
	/// loads, so f_StartInter shows nothing for the first 90 seconds after that.
	/// </summary>
	public static float m_InterTime;
    
	/// <summary>
	/// Holds the button pressed on mouse down until mouse up. The release does not raycast again,
	/// so letting go anywhere still fires this button.
	/// </summary>
	private C_ButtonType mc_ButType;
	public GameObject[] toLeft;
	public GameObject[] toRight;
	public GameObject[] toDown;

	/// <summary>
	/// Key 0 maps to build index 2, the scene that eMod1 loads.
	/// </summary>
	private Dictionary <int, int> md_LoadScenes = new Dictionary<int, int>();

	void Start () 
	{
        m_InterTime = Time.time;
		mc_Dark.f_StarScene();
		ManagerGoogle.f_InterLoad ();

		md_LoadScenes.Add (0, 2);

	}	

	void Update ()
	{
		f_Click();
	}

	void f_Click()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			if (!Lock && !Down) 
			{
				print ("Quit");
				Application.Quit ();
			}
			else if (Down && !Lock) 
			{
				StartCoroutine(_unChoice());
			}
		}

		if (Input.GetMouseButtonDown (0)) 
		{
			f_GetItem ();
		}
		if (Input.GetMouseButtonUp (0)) 
		{
			
			// mc_ButType is cleared only after f_ButClick returns, because the eSound case calls
			// ChangeMusic on it.
			if (mc_ButType != null) 
			{
				f_ButClick (mc_ButType.f_StartScaleUp ());
                sound.mPlay();
				mc_ButType = null;
			}
		}
	}

	void f_GetItem()
	{
		Ray mRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit mRaycastHit;

        // Only colliders tagged menuItems within 50 units count. A miss leaves mc_ButType
        // unchanged.
        if (Physics.Raycast(mRay, out mRaycastHit, 50f) && mRaycastHit.collider.CompareTag("menuItems"))
		{
			mc_ButType = mRaycastHit.collider.GetComponent <C_ButtonType> ().f_StartScaleDown();                        
		}


	}
	
	void f_ButClick(C_Enums.ButtonType me_But)
	{
		switch (me_But) 
		{
		case C_Enums.ButtonType.eBack:
			print (C_Enums.ButtonType.eBack);
			break;
		case C_Enums.ButtonType.eExit:
			print (C_Enums.ButtonType.eExit);
            Application.Quit();
			break;
		case C_Enums.ButtonType.eMenu:
			print (C_Enums.ButtonType.eMenu);         
			break;
		case C_Enums.ButtonType.ePro:
			Application.OpenURL("market://details?id=com.example.bearhoney");
			print (C_Enums.ButtonType.ePro);
			break;
		case C_Enums.ButtonType.ePlay:
			print (C_Enums.ButtonType.ePlay);
			ManagerGoogle.f_InterLoad ();
			StartCoroutine(_choice ());
			break;
		case C_Enums.ButtonType.eSite:
			print (C_Enums.ButtonType.eSite);
			Application.OpenURL ("market://search?q=pub:Example+Publisher");
			break;
		case C_Enums.ButtonType.eRate:
			print (C_Enums.ButtonType.eRate);
			Application.OpenURL("market://details?id=com.example.bearhoney");
			break;
		case C_Enums.ButtonType.eSound:
			print (C_Enums.ButtonType.eSound);
			mc_ButType.ChangeMusic();
			break;
        case C_Enums.ButtonType.eMod1:                                
            Application.LoadLevel(md_LoadScenes[0]);
            break;
        case C_Enums.ButtonType.eMod2:
            Application.LoadLevel(3);
            break;
		default:
			print ("default");
			break;
		}
	}

	IEnumerator _choice()
	{
		Lock = true;
		float speed = 5f;
		while (toDown[1].transform.position.y > 0f) 
		{
			for (int i = 0; i < toDown.Length; i++) toDown[i].transform.position = new Vector3 (toDown[i].transform.position.x, toDown[i].transform.position.y - speed*Time.deltaTime, toDown[i].transform.position.z);
			for (int i = 0; i < toLeft.Length; i++) toLeft[i].transform.position = new Vector3 (toLeft[i].transform.position.x - speed*Time.deltaTime, toLeft[i].transform.position.y, toLeft[i].transform.position.z);
			for (int i = 0; i < toRight.Length; i++) toRight[i].transform.position = new Vector3 (toRight[i].transform.position.x + speed*Time.deltaTime, toRight[i].transform.position.y, toRight[i].transform.position.z);
			yield return null;
		}
		Down = true;
		Lock = false;
	}

	IEnumerator _unChoice()
	{
		Lock = true;
		float speed = 5f;
		while (toDown[0].transform.position.y < 0f) 
		{
			for (int i = 0; i < toDown.Length; i++) toDown[i].transform.position = new Vector3 (toDown[i].transform.position.x, toDown[i].transform.position.y + speed*Time.deltaTime, toDown[i].transform.position.z);
			for (int i = 0; i < toLeft.Length; i++) toLeft[i].transform.position = new Vector3 (toLeft[i].transform.position.x + speed*Time.deltaTime, toLeft[i].transform.position.y, toLeft[i].transform.position.z);
			for (int i = 0; i < toRight.Length; i++) toRight[i].transform.position = new Vector3 (toRight[i].transform.position.x - speed*Time.deltaTime, toRight[i].transform.position.y, toRight[i].transform.position.z);
			yield return null;
		}
		Down = false;
		Lock = false;
	}

	public static void f_StartInter()
	{
        print("startIOnter");
		// Example: with m_InterTime at 10, a call at time 95 does nothing. A call at 101 shows and
		// moves the 90-second window to start at 101.
		if (m_InterTime + 90f < Time.time) 
		{
			m_InterTime = Time.time;
			ManagerGoogle.f_InterLoad ();
			ManagerGoogle.f_InterShow ();
		}
	}

}
