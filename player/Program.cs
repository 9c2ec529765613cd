using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It registers the scenes, loads scene 0 and runs typed commands
/// until the input ends or the app quits.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Register();
		Host.Load(0);
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) Command(line.Trim());
	}

	public static void Command (string line)
	{
		string[] words = line.Split(' ', 2);
		float seconds;
		if (words[0] == "tap" && words.Length == 2) Tap(words[1]);
		else if (words[0] == "escape")
		{
			Host.Escape();
			Host.Step();
		}
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Host.Run(seconds);
		else if (words[0] == "show") Show();
		else if (words[0] != "") Console.WriteLine("commands: tap NAME, escape, wait SECONDS, show");
	}

	public static GameObject Find (string name)
	{
		foreach (GameObject go in Host.Objects)
		{
			if (go.name == name && go.activeInHierarchy) return go;
		}
		return null;
	}

	/// <summary>
	/// Presses at the object's screen point and, a frame later, releases there.
	/// </summary>
	public static void Tap (string name)
	{
		GameObject go = Find(name);
		Camera cam = Camera.main;
		if (go == null)
		{
			Console.WriteLine(name + " is not in the scene");
			return;
		}
		Vector3 p = cam == null ? new Vector3(-1f, 0f) : cam.WorldToScreenPoint(go.transform.position);
		if (Math.Round(p.x) < 0 || Math.Round(p.x) > cam.pixelWidth || Math.Round(p.y) < 0 || Math.Round(p.y) > cam.pixelHeight)
		{
			Console.WriteLine(name + " is not on the screen");
			return;
		}
		Host.Press(p);
		Host.Step();
		Host.Release(p);
		Host.Step();
	}

	/// <summary>
	/// Prints each active object with its position and what a player would see or hear of it.
	/// </summary>
	static void Show ()
	{
		Console.WriteLine("scene " + Host.Scene + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject go in Host.Objects)
		{
			if (!go.activeInHierarchy) continue;
			string s = go.name + " " + go.transform.position;
			Vector3 scale = go.transform.localScale;
			if (scale.x != 1f || scale.y != 1f || scale.z != 1f) s += " scale " + scale;
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			if (sr != null) s += " sprite " + (sr.sprite == null ? "none" : sr.sprite.name) + " order " + sr.sortingOrder
				+ (sr.color.a < 1f ? " alpha " + sr.color.a.ToString("0.00", CultureInfo.InvariantCulture) : "");
			Animator an = go.GetComponent<Animator>();
			if (an != null) s += " animator " + an;
			AudioSource au = go.GetComponent<AudioSource>();
			if (au != null && au.isPlaying) s += " playing";
			Console.WriteLine(s);
		}
		Console.WriteLine("listener volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
	}
}
