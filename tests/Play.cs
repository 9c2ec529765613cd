using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the app afresh on the engine stand-in, with the start program's scenes.
/// </summary>
static class Play
{
	public static StringWriter Begin ()
	{
		Host.Reset();
		Scenes.Register();
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		return output;
	}

	/// <summary>
	/// From the splash to the started main menu.
	/// </summary>
	public static StringWriter Menu ()
	{
		StringWriter output = Begin();
		Host.Load(0);
		Until(() => Host.Scene == "Main", 4f);
		Host.Step();
		return output;
	}

	public static void Until (Func<bool> done, float seconds)
	{
		float end = Time.time + seconds;
		while (!done() && Time.time < end) Host.Step();
		Assert.True(done(), "not reached in " + seconds + " s");
	}

	public static T Get<T> (string name) where T : class
	{
		return Program.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// A game scene, with the same random drops on every run.
	/// </summary>
	public static StringWriter Game (int scene)
	{
		StringWriter output = Begin();
		UnityEngine.Random.InitState(scene);
		Host.Load(scene);
		return output;
	}

	/// <summary>
	/// The tap targets, in the order of the bear's sides.
	/// </summary>
	public static List<GameObject> Targets ()
	{
		return new List<GameObject>(Array.FindAll(Host.Objects, go => go.GetComponent<C_MoveController>() != null));
	}

	public static List<C_HoneyFall> Drops ()
	{
		List<C_HoneyFall> drops = new List<C_HoneyFall>();
		foreach (GameObject go in Host.Objects)
		{
			if (go.activeSelf && go.GetComponent<C_HoneyFall>() != null) drops.Add(go.GetComponent<C_HoneyFall>());
		}
		return drops;
	}

	/// <summary>
	/// Runs frames for that much game time as a player who turns the bear to the drop nearest its
	/// end; returns the chute of each drop as it starts to fall.
	/// </summary>
	public static List<int> Catching (float seconds)
	{
		List<int> chutes = new List<int>();
		Dictionary<C_HoneyFall, float> before = new Dictionary<C_HoneyFall, float>();
		float end = Time.time + seconds;
		while (Time.time < end)
		{
			C_HoneyFall next = null;
			foreach (C_HoneyFall drop in Drops())
			{
				float progress;
				if (!before.TryGetValue(drop, out progress) || drop.m_Progress < progress) chutes.Add(drop.GetComponent<Animator>().GetInteger("Position"));
				if (next == null || drop.m_Progress > next.m_Progress) next = drop;
			}
			before.Clear();
			foreach (C_HoneyFall drop in Drops()) before[drop] = drop.m_Progress;
			int side = next == null ? 0 : next.GetComponent<Animator>().GetInteger("Position");
			if (side > 0 && Get<Animator>("bear").GetInteger("side") != side) Program.Tap(Targets()[side - 1].name);
			else Host.Step();
		}
		return chutes;
	}
}
