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
			go.transform.position = parent.transform.position + go.transform.position;
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static Component Add (GameObject go, Type type, params object[] fields)
	{
		Component c = go.AddComponent(type);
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
		Make("camera", 0f, 0f).AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
	}

	static C_Zatemnenie Dark ()
	{
		GameObject go = Make("dark", 0f, 0f);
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
}
