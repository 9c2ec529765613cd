using System;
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
}
