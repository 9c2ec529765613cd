/*
 * Runs the drop-catching round. Update calls the f_move delegate for input and starts
 * f_DroppHoney, which spawns drops from a five-item pool; the catch and miss triggers call back
 * into f_NumPlas, f_life, f_Bzzz, _Sorrow and f_GoBack. Pausing with f_BoardMenu or losing the
 * last life clears f_move and sets wait to float.MaxValue, and _Start later resumes or resets
 * after a countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewBearGameController : MonoBehaviour 
{
	/// <summary>
	/// Update calls f_move each frame while it is non-null; a null f_move also stops f_DroppHoney.
	/// </summary>
	delegate void Move();

    public Sprite[] mas_heads;
    public SpriteRenderer m_head;

    /// <summary>
    /// Indexed by drop position minus one, so six are needed for positions 1 to 6.
    /// </summary>
    public Animator[] maa_fly;
    public Sprite[] numders;

    public SpriteRenderer[] numPos;
    public SpriteRenderer[] numPos2;
    /// <summary>
    /// Score as three decimal digits, hundreds first.
    /// </summary>
    private byte[] num;

    /// <summary>
    /// Pairs of life images: the even one is up until f_life spends the life, then the odd one is
    /// up.
    /// </summary>
    public SpriteRenderer[] ms_images;
	
	private Ray m_ray;
	private RaycastHit m_RaycastHit;
	private C_MoveController m_move;
	
	public Animator m_bear;
    public C_honey m_droppHoney;
	/// <summary>
	/// Lets Update start f_DroppHoney; the coroutine clears it at once so only one spawn loop runs
	/// at a time.
	/// </summary>
	private bool m_play;
	
	private float m_deltaSpeed;
	private float m_speed;

    public GameObject m_board;

    private List<C_honey> inUse = new List<C_honey>();
	private List<C_honey> m_anim;
    private List<C_honey> activ = new List<C_honey>();

    private List<GameObject> ml_obj = new List<GameObject>(); 
    
	/// <summary>
	/// Base delay between spawns; float.MaxValue marks a paused or finished game.
	/// </summary>
	private float wait;
	/// <summary>
	/// Makes _Start mode 2 reset instead of resume, and stops the spawn loop.
	/// </summary>
	private bool isFail;

    public class MusicSetings
	{
		private AudioSource fail;
		private AudioSource move;
		private AudioSource catchHoneu;
        private AudioSource show;
		
        public MusicSetings(AudioSource fail, AudioSource move,
                            AudioSource catchHoneu, AudioSource show)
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
	
	public MusicSetings mc_music;
	private Move f_move;
	 
	public AudioSource fail;
	public AudioSource move;
	public AudioSource catchHoneu;
	public AudioSource show;
	private float m_tmpWait;
	
	public GameObject m_fly;
	public AudioSource m_bzzz;
	
	public SpriteRenderer start;

	/// <summary>
	/// False during the countdown so f_BoardMenu cannot pause then.
	/// </summary>
	private bool m_go;

    /// <summary>
    /// Highest m_anim index allowed to spawn: 0 means one drop in rotation, 4 means all five.
    /// </summary>
    private int m_countDropOfHoneu;
    private int iteration;
    private float m_tmpSpeed;
    private float m_k;

    /// <summary>
    /// Iteration thresholds at which one more drop joins the rotation; m_lvl indexes it.
    /// </summary>
    private int[] nextLVL;
    private int m_lvl;
	
	private void Ini()
	{
        m_lvl = 0;
        m_speed = 0.3f;
        wait = 2;
        m_countDropOfHoneu = 0;
        iteration = 1;
        m_deltaSpeed = 0.002f;
        m_k = 3.0f;
    }
	// Use this for initialization
	void Start () 
	{
		m_bear.SetBool("Mod", false);
		
		mc_music = new MusicSetings(fail, move,
                                    catchHoneu, show);
		m_anim = new List<C_honey>();
		num = new byte[3];
		
		Ini();
		
        // Creates the pooled drops hidden and parked, tagged honey so the catch and miss triggers
        // react to them.
        for (int i = 0; i < 5; i++)
        {
            m_anim.Add(Instantiate(m_droppHoney) as C_honey);
            f_GoBack(m_anim[i]);
            m_anim[i].ma_Animator.speed = m_speed;
            m_anim[i].tag = "honey";
        }

        // Five randomised thresholds. m_lvl can grow at most to 4 because the extra-drop branch stops
        // when all five drops are active.
        nextLVL = new int[] { Random.Range(5, 7), Random.Range(30, 40), Random.Range(65, 75), Random.Range(85, 95), Random.Range(120, 130) };
        f_move = f_Move;
       
		StartCoroutine(_Start());
	}

	/// <summary>
	/// mode 0 is the first start, 1 a restart after Back, and 2 resuming from the board, or restarting
	/// if the game was lost. A 3-2-1 countdown runs first.
	/// </summary>
	private IEnumerator _Start(int mode = 0)
	{
		m_go = false;
		
		if (mode > 0)
		{
			m_board.transform.position = new Vector3(0, 30, 0);
		}
		
		// Shows numders 3, 2, 1 and 0 for a second each, four seconds in all.
		for (int i = 3; i > -1; i--)
		{
			start.sprite=numders[i];
			yield return new WaitForSeconds(1.0f);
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
			for (int i = 0; i < num.Length; i++)
            {
                numPos[i].sprite = numders[num[i]];
			}
            for (int i = 0; i < m_anim.Count; i++)
            {
                f_GoBack(m_anim[i]);
                m_anim[i].ma_Animator.speed = m_speed;
            }
            f_move = f_Move;
			// Every pair goes back to its even image, so all lives are unspent again.
			for (int i = 0; i < ms_images.Length; i++ )
            {
				if (i % 2 == 0)
				{
                    ms_images[i].sortingOrder = 1;
                }
				else
				{
					ms_images[i].sortingOrder = -1;
				}
            }
			m_play = true;
			isFail = false;
		}
		
		else if (mode == 2)
		{
			if (isFail)
			{
				Ini();
                num = new byte[3];
                for (int i = 0; i < num.Length; i++)
                {
                    numPos[i].sprite = numders[num[i]];
                }
                for (int i = 0; i < m_anim.Count; i++)
                {
                    f_GoBack(m_anim[i]);
                    m_anim[i].ma_Animator.speed = m_speed;
                }
                f_move = f_Move;
                for (int i = 0; i < ms_images.Length; i++ )
                {
				    if (i % 2 == 0)
				    {
                        ms_images[i].sortingOrder = 1;
                    }
				    else
				    {
					    ms_images[i].sortingOrder = -1;
				    }
                }
			    m_play = true;
				isFail = false;

            }
			
			else
			{
				// Resume: frozen drops get the saved speed back and wait loses its pause marker.
				for (int i = 0; i < m_anim.Count; i++)
				{
					m_anim[i].ma_Animator.speed = m_tmpSpeed;
				}
				
				m_speed = m_tmpSpeed;
				wait = m_tmpWait;
				
				m_board.transform.position = new Vector3(0, 30, 0);
				
				f_move = f_Move;
				
				m_play = true;

                foreach (C_honey o in activ)
                {
                    o.ma_Animator.speed=m_speed;
                }

                activ = new List<C_honey>();
			}
			
			isFail = false;
		}
		
		m_go = true;

    }

    void Update()
    {
    	if (f_move != null)
    	{
	        f_move();
	    }
	    if (m_play)
	    {
			// Runs every frame while m_play is true, but f_DroppHoney clears m_play before its
			// first wait, so a new pass starts only after the previous one ends.
			StartCoroutine(f_DroppHoney());  
	    }
    }
    
    /// <summary>
    /// Adds one with carry: 0,1,9 becomes 0,1,10 and then 0,2,0. From 9,9,9 the carry reaches
    /// 10,0,0 and the score wraps to 0,0,0.
    /// </summary>
    public void f_NumPlas()
    {
        num[2]++;
        for (int i = num.Length - 1; i > -1; i--)
        {
            if (num[i] == 10)
            {
				if (i != 0)
				{
					num[i] = 0;
					num[i - 1]++;
				}
            }
        }
		
		if (num[0] == 10)
		{
			num = new byte[3];
		}
		
        for (int i = 0; i < num.Length; i++)
        {
            numPos[i].sprite = numders[num[i]];
		}
    }

    /// <summary>
    /// Spends the first unspent life; once the last image of ms_images is up, the game ends.
    /// </summary>
    public void f_life()
    {
		for (int i = 0; i < ms_images.Length; i += 2)
		{
			if (ms_images[i].sortingOrder==1)
			{
				ms_images[i].sortingOrder=-1;
				ms_images[i+1].sortingOrder=1;
				break;
			}
		}
        if (ms_images[ms_images.Length - 1].sortingOrder == 1)
        {
			isFail=true;
			
            // Removing the only handler leaves f_move null, which stops input and the spawn loop.
            f_move -= f_Move;

            C_MainMenu.f_StartInter();
            
            m_board.transform.position = new Vector3 (0, 0, 0);
            
            wait = float.MaxValue;
			
			for (int i = 0; i < num.Length; i++)
			{
				numPos2[i].sprite = numders[num[i]];
			}
            
            for (int q = 0; q < m_anim.Count; q++)
            {
                f_GoBack(m_anim[q]);
            }
        }
    }
    
	/// <summary>
	/// Escape returns to the Main scene; a click is raycast up to 500 units to hit a menu border or
	/// a move zone.
	/// </summary>
	private void f_Move()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			C_MainMenu.f_StartInter();
			Application.LoadLevel("Main");
		}
			
		if (Input.GetMouseButtonDown(0))
		{
			m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(m_ray, out m_RaycastHit, 500))
			{
				m_move = m_RaycastHit.collider.GetComponent<C_MoveController>();
				c_border bord = m_RaycastHit.collider.GetComponent<c_border>();
				if (bord != null && bord.CompareTag("menuItems"))
				{
					f_BoardMenu();

                    return;
				}
				
				
				if (m_move != null)
				{
					mc_music.Move();
					print("move");
					// The zone's name picks side 1 to 6; other names play the move sound but leave
					// side unchanged.
					switch (m_move.gameObject.name)
					{
						case "LeftUp":
							m_bear.SetInteger("side", 1);
							break;
						case "RightUp":
							m_bear.SetInteger("side", 2);
							break;
						case "LeftCenter":
							m_bear.SetInteger("side", 3);
							break;
						case "RightCenter":
							m_bear.SetInteger("side", 4);
							break;
						case "LeftDovn":
							m_bear.SetInteger("side", 5);
							break;
						case "RightDovn":
							m_bear.SetInteger("side", 6);			
							break;
					}
				}
			}
		}
	}
	
    /// <summary>
    /// One pass over the pool, spawning each idle drop whose index is at most m_countDropOfHoneu
    /// and waiting after each; at first only m_anim[0] qualifies.
    /// </summary>
    private IEnumerator f_DroppHoney()
    {
        m_play = false;
		for (int i = 0; i < m_anim.Count; i++)          
		{
			if (isFail || f_move == null) break;
			
			if (!inUse.Contains(m_anim[i]) && i <= m_countDropOfHoneu)
			{
				m_anim[i].gameObject.SetActive(true);
				// At the start values this is 0.002 times 3, so wait drops by 0.006 seconds per
				// spawn.
				wait -= m_deltaSpeed * m_k;
	            iteration++;

                // Level-up while a drop is still idle: one more drop joins, speed halves and wait
                // grows by half. With threshold 5, the fourth spawn brings iteration to 5 and wait
                // from 1.976 to 2.964.
                if (iteration % nextLVL[m_lvl] == 0 && m_countDropOfHoneu != m_anim.Count - 1)
	            {
                    m_lvl++;
	                m_countDropOfHoneu++;
	                m_speed -= m_speed * 0.5f;
	                wait += wait * 0.5f;
	            } 
	            
	            // Every 110th iteration wait and speed shrink and m_k doubles, so wait then falls
	            // faster per spawn.
	            if (iteration % 110 == 0)
	            {
	                wait -= wait * 0.2f;
                    m_speed -= m_speed * 0.3f;
                    m_k += m_k;
	            }
				
				f_ObjInit(m_anim[i]);
                inUse.Add(m_anim[i]);
                mc_music.ShowHoneu();
                // The delay is shared among active drops: 2.964 over 2 drops gives about 1.48
                // seconds.
                yield return new WaitForSeconds(wait / (m_countDropOfHoneu + 1));
			}   
		}
		
		if (f_move != null)
		{
			m_play = true;
		}
    }

    /// <summary>
    /// Parks a drop at (12, 12, 0), resets its Position to -1, hides it and frees it for
    /// f_DroppHoney; a drop not in inUse is just reset and hidden.
    /// </summary>
    public void f_GoBack(C_honey anim)
    {
		anim.f_setanimation(false);
		anim.f_setpos(new Vector3(12, 12));
		anim.f_Reset();
		anim.ma_Animator.SetBool("Play", false);
		anim.gameObject.SetActive(false);
        inUse.Remove(anim);
    }

    /// <summary>
    /// Each spawn takes the current m_speed and then raises it, so later drops play a little
    /// faster.
    /// </summary>
    private void f_ObjInit(C_honey obj)
    {
        f_Honey(obj);
        obj.ma_Animator.speed = m_speed;
        m_speed += m_deltaSpeed;
    }
    
    private int m_privR;
	private int count;
	
    private void f_Honey(C_honey honey)
    {
		if (f_move != null)
		{
			honey.f_setanimation(true);
		}
		
		int i = Random.Range(1, 7);
		
		// Trace: picks 3 then 3 give count 1; a third 3 makes count 2 and forces a reroll, so a
		// position repeats at most twice in a row.
		if (i == m_privR)
		{
			count++;

			if (count == 2)
			{
				while (i == m_privR)
				{
					i = Random.Range(1, 7);
				}
				
				m_privR = i;
				count = 0;
			}
		}
		else
		{
			count = 0;
		}
		
		m_privR = i;
		
		honey.f_SetMod(false);
		honey.ma_Animator.SetInteger("Position", i);
		StartCoroutine(FlyInHol(i - 1));
		honey.ma_Animator.SetBool("Play", true);
    }

    private IEnumerator FlyInHol(int i)
    {
        maa_fly[i].SetBool("Play", true);
        yield return new WaitForSeconds(1.5f);
        maa_fly[i].SetBool("Play",false);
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

	/// <summary>
	/// Acts only after the countdown and while wait is not float.MaxValue, so a second pause or a
	/// pause after losing does nothing.
	/// </summary>
	public void f_BoardMenu()
	{
		if (wait!=float.MaxValue && m_go)
		{
			m_tmpSpeed = m_speed;
			m_tmpWait = wait;
				
			m_speed = 0.0f;
			
			C_MainMenu.f_StartInter();
				
			for (int i = 0; i < num.Length; i++)
			{
				numPos2[i].sprite = numders[num[i]];
			}
				
			wait = float.MaxValue;
				
			f_move -= f_Move;
				
			m_board.transform.position = new Vector3(0, 0, 0);
				
			// Active drops are frozen and kept in activ; idle ones are reset.
			for (int i = 0; i < m_anim.Count; i++)
			{
				if (m_anim[i].isActiveAndEnabled)
				{
                    activ.Add(m_anim[i]);
					m_anim[i].ma_Animator.speed = 0;
				}

                else
                {
                    f_GoBack(m_anim[i]);
                }
			}
				
			wait = float.MaxValue;
		}
	}
	
	
	/// <summary>
	/// Random.Range(3, 5) excludes 5, so 3 or 4 flies spawn.
	/// </summary>
	public void f_Bzzz(Vector3 pos)
	{
		m_bzzz.Play();
		int k = Random.Range(3, 5);
		
		for (int i = 0; i < k; i++)
        {
            ml_obj.Add(Instantiate(m_fly, pos, Quaternion.identity) as GameObject);
        }

        StartCoroutine(_destroyGO());
    }
	
	/// <summary>
	/// Sets avay on every fly after 2.5 seconds, destroys them 2.5 seconds later and empties the
	/// list.
	/// </summary>
	IEnumerator _destroyGO()
	{
		yield return new WaitForSeconds(2.5f);
        for (int i = 0; i < ml_obj.Count; i++)
        {
            ml_obj[i].GetComponent<C_FlyMove>().avay = true;
        }
		yield return new WaitForSeconds(2.5f);
		for (int i = 0; i < ml_obj.Count; i++)
        {
            DestroyObject(ml_obj[i]);
		}
        ml_obj = new List<GameObject>();
	}

    /// <summary>
    /// Head sprite 1 for 0.4 s, then 2 for 1.5 s, then back to 0.
    /// </summary>
    public IEnumerator _Sorrow()
    {
        m_head.sprite = mas_heads[1];
        yield return new WaitForSeconds(0.4f);
        m_head.sprite = mas_heads[2];
        yield return new WaitForSeconds(1.5f);
        m_head.sprite = mas_heads[0];
    }
}
