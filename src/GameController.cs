/*
 * Runs a round of catching honey with a pool of five C_honey drops. While m_play is true, Update
 * starts f_DroppHoney, which activates free drops and raises the difficulty as drops are spawned.
 * f_Move, held in the f_move delegate, turns taps into the bear's side and opens the board menu.
 * Removing f_Move from the delegate both stops input and ends the spawn loop. f_NumPlas keeps a
 * three-digit score, and f_life takes away lives until the round is lost. _Start runs a countdown
 * and then starts, restarts or resumes the round, using speed and wait values that f_BoardMenu
 * saved in m_tmpSpeed and m_tmpWait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour 
{
    public Sprite[] mas_heads;
	public SpriteRenderer m_head;
	public Animator[] maa_fly;
    public Sprite[] numders;
    public SpriteRenderer[] numPos;
    public SpriteRenderer[] numPos2;
    byte[] num;
    public SpriteRenderer[] ms_images;
    Ray m_ray;
    RaycastHit m_RaycastHit;
    C_MoveController m_move;
    public Animator m_bear;
    public C_honey m_droppHoney;
    bool m_play;
    float m_deltaSpeed;
    float m_speed;
    public GameObject m_board;
    List <C_honey> m_anim;
	float wait;
	bool isFail;

	//Sound
	public MusicSetings mc_music;
	/// <summary>
	/// Wraps the four sound sources, and each method plays one of them.
	/// </summary>
	public class MusicSetings
	{
		
		AudioSource fail;
		AudioSource move;
		AudioSource catchHoneu;
		AudioSource show;

		public MusicSetings(AudioSource fail, AudioSource move, AudioSource catchHoneu,AudioSource show)
		{
			this.fail = fail;
			this.move = move;
			this.catchHoneu = catchHoneu;
			this.show = show;
		}

		public void Fail()
		{
			fail.Play();
		}

		public void Move()
		{
			move.Play();
		}

		public void CatchHoneu()
		{
			catchHoneu.Play();
		}

		public void ShowHoneu()
		{
			show.Play();
		}
	}
	//Sound


	private delegate void Move();
	Move f_move;


	//Sound
	public AudioSource fail;
	public AudioSource move;
	public AudioSource catchHoneu;
	public AudioSource show;

	//Sound End


	float m_tmpWait;

    /// <summary>
    /// inUse holds the drops that are falling now, and f_DroppHoney skips them. activ holds the
    /// drops frozen by f_BoardMenu, and _Start(2) resumes their animators.
    /// </summary>
    List<C_honey> inUse = new List<C_honey>();
    List<C_honey> activ = new List<C_honey>();
	public GameObject m_fly;
	public AudioSource m_bzzz;
	public SpriteRenderer start;
	List<GameObject> ml_obj = new List<GameObject>();
	bool m_go;

    int m_countDropOfHoneu;
    int iteration;
    float m_tmpSpeed;
    float m_k;
    /// <summary>
    /// Spawn counts at which the next drop slot unlocks, one per pool slot.
    /// </summary>
    int[] nextLVL;

    int m_lvl;

    int m_privR;
    int count;

    void Ini()
    {
        // Resets the difficulty: speed 0.3, a 2-second wait, one slot unlocked, and growth factor
        // m_k 3.
        m_lvl = 0;
        m_speed = 0.3f;
        wait = 2f;
        m_countDropOfHoneu = 0;
        iteration = 1;
        m_deltaSpeed = 0.002f;
        m_k = 3f;
    }
	void Start () 
	{

		m_bear.SetBool ("Mod", true);

		//Sound
		mc_music = new MusicSetings (fail, move, catchHoneu, show);

		//Sound

		m_anim = new List<C_honey> ();

        num = new byte[3];

        Ini();

		for (int i = 0; i < 5; i++) 
		{
			m_anim.Add(Instantiate(m_droppHoney) as C_honey);
			f_GoBack(m_anim[i]);
            m_anim[i].ma_Animator.speed = m_speed;
            m_anim[i].tag = "honey";
		}

       
        // Sized from the pool, which the loop above fills with exactly five drops, so indices 0 to
        // 4 exist. Random.Range with int arguments excludes its maximum, so the first threshold is
        // 5 or 6.
        nextLVL = new int[m_anim.Count];
        nextLVL[0] = UnityEngine.Random.Range(5,7);
        nextLVL[1] = UnityEngine.Random.Range(30, 40);
        nextLVL[2] = UnityEngine.Random.Range(65, 75);
        nextLVL[3] = UnityEngine.Random.Range(85, 95);
        nextLVL[4] = UnityEngine.Random.Range(120, 130);

		f_move = f_Move;

        StartCoroutine(_Start());
		
    }
	
    /// <summary>
    /// Counts down 3,2,1,0 with one second per step, then applies mode: 0 is the first start, 1 is a
    /// full restart, 2 is resume after pause, or restart if the round was lost.
    /// </summary>
    IEnumerator _Start(int mode = 0)
    {
        // m_go stays false through the countdown, so f_BoardMenu does nothing until it ends.
        m_go = false;
        if (mode > 0)
        {
            m_board.transform.position = new Vector3(0f, 30f, 0f);
        }
        for (int i = 3; i > -1; i--)
        {
			start.sprite = numders[i];
            yield return new WaitForSeconds(1f);
        }


        start.sprite = null;
        if (mode == 0)
        {
            m_play = true;
        }
        else if (mode == 1)
        {
            Ini();
            num = new byte[3];
			// Shows 000, because a new byte array starts at zero.
			for (int i = 0; i < num.Length; i++) numPos[i].sprite = numders [num [i]];		
			for (int i = 0; i < m_anim.Count; i++) 
			{
				f_GoBack(m_anim[i]);
                m_anim[i].ma_Animator.speed = m_speed;
			}
			f_move = f_Move;
			for (int i = 0; i < ms_images.Length; i++) 
			{
				// Life images come in pairs: the even image of each pair is put in front and the
				// odd one behind.
				if (i%2 == 0) ms_images[i].sortingOrder = 1;
                else ms_images[i].sortingOrder = -1;
			}
			m_play = true;
			isFail = false;
        }
        else if (mode == 2)
        {
			if (isFail) {
                Ini();
                num = new byte[3];
				for (int i = 0; i < num.Length; i++) numPos[i].sprite = numders [num [i]];
				for (int i = 0; i < m_anim.Count; i++) 
				{
					f_GoBack(m_anim[i]);
                    m_anim[i].ma_Animator.speed = m_speed;
				}
				f_move = f_Move;
                for (int i = 0; i < ms_images.Length; i++) 
				{
					if (i % 2 == 0) ms_images[i].sortingOrder = 1;
					else ms_images[i].sortingOrder = -1;
				}
                m_play = true;
				isFail = false;
			} 
			else 
			{
				// Resumes with the speed and wait that f_BoardMenu saved, and restarts the
				// animators it froze.
				for (int i = 0; i < m_anim.Count; i++) m_anim[i].ma_Animator.speed = m_tmpSpeed;
				m_speed = m_tmpSpeed;
				wait = m_tmpWait;
				m_board.transform.position = new Vector3 (0f, 30f, 0f);
				f_move = f_Move;
				m_play = true;

				foreach (C_honey el in activ) el.ma_Animator.speed = m_speed;
				activ = new List<C_honey> (); 
			}
			isFail = false;
        }
		m_go = true;
    }
	
	void Update () 
	{
		if (f_move != null) f_move.Invoke ();

		// f_DroppHoney sets m_play to false at once, so only one spawn loop runs at a time.
		if (m_play) StartCoroutine (f_DroppHoney ());
	}

	public void f_NumPlas()
	{
		num [2]++;
		// Carries run from the last digit to the first in one pass. Example: 0,9,9 becomes 0,9,10,
		// then 0,10,0, then 1,0,0.
		for (int i = num.Length - 1; i > -1; i--) 
		{
			if (num [i] == 10 && i != 0) 
			{
				num [i] = 0;
				num [i - 1]++;
			}
		}
        // 999 plus one leaves a 10 in the first digit, and the score wraps to 000.
        if (num[0] == 10) num = new byte[3];
        for (int i = 0; i < num.Length; i++) numPos[i].sprite = numders[num[i]];
	}

	public void f_life()
	{
		// Finds the first pair whose even image is in front and swaps it, taking away one life.
		// Reads i + 1, so the image count must be even.
		for (int i = 0; i < ms_images.Length; i+=2)
		{
			if (ms_images [i].sortingOrder == 1) 
			{
				ms_images [i].sortingOrder = -1;
				ms_images [i + 1].sortingOrder = 1;
				break;
			}
		}
		// Once the last image is in front, every life is gone. Example: with three pairs, the
		// third call swaps images 4 and 5 and the round is lost.
		if (ms_images [ms_images.Length - 1].sortingOrder == 1) 
		{
            isFail = true;
            f_move -= f_Move;

            C_MainMenu.f_StartInter();

            m_board.transform.position = new Vector3(0f, 0f, 0f);
            // A wait of float.MaxValue marks the round as stopped, and f_BoardMenu checks for it.
            wait = float.MaxValue;
            for (int i = 0; i < num.Length; i++) numPos2[i].sprite = numders[num[i]];
            for (int i = 0; i < m_anim.Count; i++) f_GoBack(m_anim[i]);
		}
	}

	void f_Move()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			
			C_MainMenu.f_StartInter();
			Application.LoadLevel ("Main");
		}

		if (Input.GetMouseButtonDown (0)) 
		{
			m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);


			if (Physics.Raycast (m_ray, out m_RaycastHit, 500f)) {
				
				m_move = m_RaycastHit.collider.GetComponent<C_MoveController> ();
				c_border sMenuButton = m_RaycastHit.collider.GetComponent<c_border>();
				// Taps on the board menu button open the board menu and skip the side change.
				if (sMenuButton != null && sMenuButton.CompareTag("menuItems")) 
				{
                    f_BoardMenu();
					return;
				}


				if (m_move != null) {
					mc_music.Move ();
					// Each of the four names maps to a side value from 1 to 4. Any other name
					// plays the sound but leaves the side as it was.
					switch (m_move.gameObject.name) {
					case "LeftUp":
						m_bear.SetInteger ("side", 1);
						break;
					case "RightUp":
						m_bear.SetInteger ("side", 2);
						break;
					case "LeftDovn":
						m_bear.SetInteger ("side", 3);
						break;
					case "RightDovn":
						m_bear.SetInteger ("side", 4);
						break;
					}
				} 
			}
		}
	}

	/// <summary>
	/// Spawns each free drop whose slot is unlocked, so slot i needs m_countDropOfHoneu &gt;= i.
	/// Each spawn shortens the wait by m_deltaSpeed*m_k; with the initial values 0.002*3 = 0.006s.
	/// </summary>
	IEnumerator f_DroppHoney()
	{
		m_play = false;
        for (int i = 0; i < m_anim.Count; i++)
        {
			// Stops spawning once the round is lost or input has been removed by a pause.
			if (isFail || f_move == null) break;

            if (!inUse.Contains(m_anim[i]) && i <= m_countDropOfHoneu)
            {
                print("11111111111111");
                m_anim[i].gameObject.SetActive(true);
                wait = wait - m_deltaSpeed * m_k;
                iteration++;
                // Unlocks one more slot while any remain. This also caps m_lvl at 4, so
                // nextLVL[m_lvl] stays inside the array. A level-up halves the speed and raises
                // the wait by half. Example: with nextLVL[0] at 5, the fourth spawn makes
                // iteration 5 and unlocks slot 1.
                if (iteration % nextLVL[m_lvl] == 0 && m_countDropOfHoneu != m_anim.Count - 1)
                {
                    m_lvl++;
                    m_countDropOfHoneu++;
                    m_speed = m_speed - m_speed*0.5f;
                    wait = wait + wait * 0.5f;
                }

                // Every 110 spawns the wait drops by 20%, the speed by 30%, and m_k doubles.
                if (iteration % 110 == 0)
                {
                    wait = wait - wait * 0.2f;
                    m_speed = m_speed - m_speed * 0.3f;
                    m_k = m_k + m_k;
                }
				f_ObjInit(m_anim[i]);
                inUse.Add(m_anim[i]);
				mc_music.ShowHoneu();
                print(m_countDropOfHoneu);
                print(wait);
				// The pause is the wait divided by the number of unlocked slots, so more slots
				// give shorter gaps. Example: wait 1.994 with two slots pauses about 0.997
				// seconds.
				yield return new WaitForSeconds (wait/(m_countDropOfHoneu+1));
			}
		}
		// Stays false after a pause or a loss, so Update starts no new spawn loop.
		if (f_move != null ) m_play = true;
	}

	public void f_GoBack(C_honey anim)
	{
        // Returns a drop to the pool: it leaves inUse so it can spawn again, and is parked, reset
        // and turned off. Used both on a catch and on a reset.
        inUse.Remove(anim);
		anim.f_setpos (new Vector3 (12f, 12f));
		anim.f_setanimation (false);
		anim.f_Reset ();
		anim.ma_Animator.SetBool ("Play", false);
		anim.gameObject.SetActive (false);
	}

	void f_ObjInit(C_honey obj)
	{
		f_Honey (obj);
        // Each drop gets the current speed, then the speed rises by m_deltaSpeed. Example: 0.3
        // gives this drop 0.3 and the next one 0.302.
        obj.ma_Animator.speed = m_speed;
        m_speed = m_speed + m_deltaSpeed;
	}

	void f_Honey(C_honey honey)
	{
		if (f_move != null) 
		{
			honey.f_setanimation (true);	
		}
        // Position from 1 to 4, because the int maximum is excluded. count tracks repeats, so the
        // same position comes at most twice in a row. On the third repeat, the roll is drawn again
        // until it differs.
        int k = UnityEngine.Random.Range(1, 5);
		if (k == m_privR) 
		{
			count++;
			if (count == 2) 
			{
				for(;k == m_privR; k = UnityEngine.Random.Range(1,5));
				m_privR = k;
				count = 0;
			}
		}
		else count = 0;
		m_privR = k;
		honey.f_SetMod (true);
		honey.ma_Animator.SetInteger ("Position", k);
		// Positions 1 to 4 map to fly animators 0 to 3, so maa_fly needs at least four entries.
		StartCoroutine (FlyInHol (k -1));
		honey.ma_Animator.SetBool ("Play", true);

	}

	IEnumerator FlyInHol(int i)
	{
		maa_fly [i].SetBool ("Play", true);
		yield return new WaitForSeconds (1.5f);
		maa_fly [i].SetBool ("Play", false);
	}

	public void f_Exit()
	{
        StartCoroutine(_Start(2));
	}

	public void f_Back()
	{
        StartCoroutine(_Start(1));
	}

	public void f_Menu()
	{
        Application.LoadLevel("Main");
	}

	public void f_BoardMenu()
	{
		// Runs only when the countdown has finished and the round is neither paused nor lost.
		if (wait != float.MaxValue && m_go) 
		{
			m_tmpSpeed = m_speed;
			m_tmpWait = wait;
			m_speed = 0f;

			C_MainMenu.f_StartInter();

			for (int i = 0; i < num.Length; i++) numPos2[i].sprite = numders[num[i]];
			wait = float.MaxValue;
			f_move -= f_Move;
			m_board.transform.position = new Vector3(0f, 0f, 0f);
            // Drops that are still showing are frozen and kept in activ for resuming. Drops that
            // are off are returned to the pool.
            for (int i = 0; i < m_anim.Count; i++)
            {
                if (m_anim[i].isActiveAndEnabled)
                {
                    activ.Add(m_anim[i]);
                    m_anim[i].ma_Animator.speed = 0f;
                }
                else f_GoBack(m_anim[i]);
            } 
            wait = float.MaxValue;
		}
	}

	public void f_Bzzz(Vector3 pos)
	{

		m_bzzz.Play ();
		// Spawns 3 to 5 flies. After 2.5 seconds they are flagged to leave, and 2.5 seconds later
		// all flies in ml_obj are destroyed and the list is emptied.
		int k = UnityEngine.Random.Range (3, 6);
		for (int i = 0; i < k; i++) ml_obj.Add (Instantiate (m_fly, pos, Quaternion.identity) as GameObject);
		StartCoroutine (_destroyGO ());

	}

	IEnumerator _destroyGO()
	{
		yield return new WaitForSeconds (2.5f);

		for (int i = 0; i < ml_obj.Count; i++) ml_obj [i].GetComponent<C_FlyMove> ().avay = true;

		yield return new WaitForSeconds (2.5f);

		for (int i = 0; i < ml_obj.Count; i++) DestroyObject (ml_obj [i]);

		ml_obj = new List<GameObject>();

	}


	public IEnumerator _Sorrow()
	{
		// Shows head sprites 1 and then 2, then goes back to sprite 0, so mas_heads needs three
		// entries.
		m_head.sprite = mas_heads [1];
		yield return new WaitForSeconds (0.4f);
		m_head.sprite = mas_heads [2];
		yield return new WaitForSeconds (1.5f);
		m_head.sprite = mas_heads [0];
	}
}
