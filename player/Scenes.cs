using System;
using UnityEngine;
using B = C_Enums.ButtonType;

/// <summary>
/// The game's scenes built in code: just the objects that the scripts look up or are wired to, their
/// fields set by name as the engine's inspector sets them, sprites as blank named placeholders.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Host.Register("Start", Start);
		Host.Register("Main", Menu);
		// The classic mode has four chutes in two rows, the new mode six in three.
		Host.Register("Game", () => Game(typeof(GameController), typeof(HonneyCatchController), typeof(C_Fail),
			"LeftUp", "RightUp", "LeftDovn", "RightDovn"));
		Host.Register("NewGame", () => Game(typeof(NewBearGameController), typeof(NewHonneyCatchController), typeof(C_NewFail),
			"LeftUp", "RightUp", "LeftCenter", "RightCenter", "LeftDovn", "RightDovn"));
	}

	/// <summary>
	/// x and y are taken from the parent's position when there is one.
	/// </summary>
	static GameObject Make (string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y);
		if (parent != null)
		{
			// x and y become an offset: Mod1 at (-2.5, 0) under modes at (0, 10) lands at (-2.5,
			// 10).
			go.transform.position = parent.transform.position + go.transform.position;
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static Component Add (GameObject go, Type type, params object[] fields)
	{
		Component c = go.AddComponent(type);
		// Fields come as name and value pairs. GetField sees only public fields, so a private or
		// unknown name gives null and throws here.
		for (int i = 0; i < fields.Length; i += 2) type.GetField((string)fields[i]).SetValue(c, fields[i + 1]);
		return c;
	}

	static T Add<T> (GameObject go, params object[] fields) where T : Component
	{
		return (T)Add(go, typeof(T), fields);
	}

	static SpriteRenderer Draw (GameObject go, string sprite, int order = 0)
	{
		return Add<SpriteRenderer>(go, "sprite", sprite == null ? null : new Sprite(sprite), "sortingOrder", order);
	}

	static void MakeCamera ()
	{
		// Tap rays start at the camera's z. At -10, boxes at z 0 lie ahead; a camera at 0 would be
		// past a unit box's near face at -0.5.
		Make("camera", 0f, 0f).AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
	}

	static C_Zatemnenie Dark ()
	{
		GameObject go = Make("dark", 0f, 0f);
		// The view is 10 high and 10 × 1280 / 720 ≈ 17.8 wide, so 18 by 10 covers it; order 100
		// draws it over everything.
		go.transform.localScale = new Vector3(18f, 10f, 1f);
		Draw(go, "dark", 100).color = new Color(0f, 0f, 0f, 1f);
		return go.AddComponent<C_Zatemnenie>();
	}

	static void Start ()
	{
		Add<C_StartManagerGoogle>(Make("manager", 0f, 0f), "isManager", false);
		Add<C_Start>(Make("start", 0f, 0f), "mc_Dark", Dark());
	}

	static GameObject Button (string name, B type, float x, float y, GameObject parent = null)
	{
		GameObject go = Make(name, x, y, parent);
		go.tag = "menuItems";
		Add<BoxCollider>(go, "size", new Vector3(2f, 1.5f, 1f));
		Draw(go, name);
		Add<C_ButtonType>(go, "me_ButtonType", type);
		return go;
	}

	static void Audio (string name, Type controller, bool play)
	{
		GameObject go = Make(name, 0f, 0f);
		AudioSource source = go.AddComponent<AudioSource>();
		if (play) source.Play();
		go.AddComponent(controller);
		go.AddComponent<dontdestroyonload>();
	}

	/// <summary>
	/// The menu at y 0, the mode buttons above the screen, the side buttons at the edges.
	/// </summary>
	static void Menu ()
	{
		MakeCamera();
		GameObject menu = Make("menu", 0f, 0f);
		// One screen above the menu, whose view is 10 high, so these start hidden.
		GameObject modes = Make("modes", 0f, 10f);
		Button("Play", B.ePlay, 0f, 0f, menu);
		Button("Mod1", B.eMod1, -2.5f, 0f, modes);
		Button("Mod2", B.eMod2, 2.5f, 0f, modes);
		GameObject sound = Button("Sound", B.eSound, 7f, 2f);
		sound.GetComponent<C_ButtonType>().ms_on = new Sprite("Sound_on");
		GameObject[] left = { Button("Site", B.eSite, -7f, 2f), Button("Rate", B.eRate, -7f, 0f), Button("Pro", B.ePro, -7f, -2f) };
		GameObject[] right = { sound, Button("Exit", B.eExit, 7f, -2f) };
		Add<C_MainMenu>(Make("mainMenu", 0f, 0f), "mc_Dark", Dark(), "toDown", new GameObject[] { menu, modes }, "toLeft", left, "toRight", right);
		Audio("music", typeof(MusicController), true);
		Audio("click", typeof(SoundController), false);
	}

	static AudioSource Sound (string name)
	{
		return Make(name, 0f, 0f).AddComponent<AudioSource>();
	}

	static SpriteRenderer[] Digits (string name, float y, GameObject parent = null)
	{
		SpriteRenderer[] digits = new SpriteRenderer[3];
		for (int i = 0; i < 3; i++) digits[i] = Draw(Make(name + i, i * 0.6f - 0.6f, y, parent), "0", 11);
		return digits;
	}

	/// <summary>
	/// Both game modes: the controller, its catch and fail triggers, and the chutes' tap targets in
	/// the order of the bear's sides.
	/// </summary>
	static void Game (Type controller, Type catcher, Type fail, params string[] chutes)
	{
		MakeCamera();
		Sprite[] numbers = new Sprite[10];
		for (int i = 0; i < numbers.Length; i++) numbers[i] = new Sprite(i.ToString());
		Animator[] flies = new Animator[chutes.Length];
		for (int i = 0; i < chutes.Length; i++)
		{
			float x = i % 2 == 0 ? -6f : 6f;
			// Even indices go left. Four chutes give rows at y 3 and -3, six give 3, 0 and -3;
			// fewer than four divides by zero.
			float y = 3f - i / 2 * 6f / (chutes.Length / 2 - 1);
			GameObject target = Make(chutes[i], x, y);
			target.AddComponent<C_MoveController>();
			Add<BoxCollider>(target, "size", new Vector3(4f, 2f, 1f));
			flies[i] = Make("fly" + (i + 1), x * 0.6f, y + 1f).AddComponent<Animator>();
		}
		SpriteRenderer[] lives = new SpriteRenderer[6];
		// Lives pair up at x -8, -7 and -6: the full heart at order 1 over the lost one at -1.
		for (int i = 0; i < lives.Length; i++) lives[i] = Draw(Make("life" + i, i / 2 - 8f, 4.3f), i % 2 == 0 ? "heart" : "heart_lost", i % 2 == 0 ? 1 : -1);
		Animator bear = Make("bear", 0f, -1f).AddComponent<Animator>();
		GameObject paw = Make("paw", 0f, -1f);
		GameObject failZone = Make("failZone", 0f, -4f);
		Draw(failZone, null);
		GameObject pause = Make("pause", 8f, 4f);
		pause.tag = "menuItems";
		pause.AddComponent<BoxCollider>();
		Draw(pause, "pause");
		Add<c_border>(pause, "me_side", c_border.borderSide.right, "delta", Make("pauseDelta", 7f, 4f));

		GameObject honey = Make("honey", 12f, 12f);
		honey.AddComponent<BoxCollider>();
		Draw(honey, "honey");
		Add<C_honey>(honey, "ma_Animator", honey.AddComponent<Animator>());
		Add<C_HoneyFall>(honey, "m_bear", bear, "m_catch", paw, "m_fail", failZone);
		Host.Prefab(honey);
		GameObject bee = Make("bee", 0f, 0f);
		Draw(bee, "bee");
		bee.AddComponent<C_FlyMove>();
		Host.Prefab(bee);

		GameObject board = Make("board", 0f, 30f);
		Draw(board, "board", 10);
		// These names must match public fields of both controller types letter for letter.
		Component gc = Add(Make("game", 0f, 0f), controller,
			"mas_heads", new[] { new Sprite("head"), new Sprite("head_sad"), new Sprite("head_cry") },
			"m_head", Draw(Make("head", 0f, 0.5f), "head", 1), "maa_fly", flies, "numders", numbers,
			"numPos", Digits("num", 4.3f), "numPos2", Digits("score", 1.5f, board),
			"ms_images", lives, "m_bear", bear, "m_droppHoney", honey.GetComponent<C_honey>(), "m_board", board,
			"fail", Sound("sndFail"), "move", Sound("sndMove"), "catchHoneu", Sound("sndCatch"), "show", Sound("sndShow"),
			"m_fly", bee, "m_bzzz", Sound("sndBzzz"), "start", Draw(Make("start", 0f, 1f), null, 12));
		Add(paw, catcher, "mc_gc", gc);
		Add(failZone, fail, "mc_gc", gc);

		string[] buttons = { "Resume", "f_Exit", "Restart", "f_Back", "Menu", "f_Menu", "Sound", "f_soundCheck" };
		for (int i = 0; i < buttons.Length; i += 2)
		{
			// Entries pair a name with a method; x runs -4.5, -1.5, 1.5, 4.5 on the board.
			GameObject button = Make(buttons[i], i * 1.5f - 4.5f, -1f, board);
			Add<BoxCollider>(button, "size", new Vector3(2.5f, 1.5f, 1f));
			SpriteRenderer sr = Draw(button, buttons[i] == "Sound" ? "sound_on" : buttons[i], 11);
			Component target = buttons[i] != "Sound" ? gc
				: Add<C_SoundCheck>(button, "ms_SpriteRenderer", sr, "ms_On", sr.sprite, "ms_Off", new Sprite("sound_off"));
			// CreateDelegate throws unless the target has a parameterless void method of that
			// name. Sound binds to its C_SoundCheck, the rest to the controller.
			button.AddComponent<UnityEngine.UI.Button>().onClick.AddListener((Action)Delegate.CreateDelegate(typeof(Action), target, buttons[i + 1]));
		}
	}
}
