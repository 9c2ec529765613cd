// Stand-in for the static bridge to Google's analytics SDK, which can't be had here: each call prints
// what it would track. There is no network.
using System;

public static class GAB
{
	public static void f_Track_Session (bool start)
	{
		Console.WriteLine("GAB: session " + (start ? "started" : "ended"));
	}

	public static void f_Track_ScreenMain ()
	{
		Console.WriteLine("GAB: screen Main");
	}
}
