// Stand-in for the static bridge to Google's ad (interstitial and banner), billing and Play services
// SDKs, which can't be had here. Each call prints one line of what it did; there is no network, and
// billing only connects: nothing is bought.
using System;

public static class ManagerGoogle
{
	private static bool ms_InterInit;
	private static bool ms_InterLoaded;

	public static void f_BillingInit ()
	{
		Console.WriteLine("ManagerGoogle: billing connected");
	}

	public static void f_ServiceInit ()
	{
		Console.WriteLine("ManagerGoogle: Play services set up");
	}

	public static void f_ServiceStart ()
	{
		Console.WriteLine("ManagerGoogle: Play services started");
	}

	public static void f_InterInit ()
	{
		ms_InterInit = true;
		Console.WriteLine("ManagerGoogle: interstitial set up");
	}

	public static void f_BannerInit ()
	{
		Console.WriteLine("ManagerGoogle: banner set up");
	}

	/// <summary>
	/// Loads only after f_InterInit.
	/// </summary>
	public static void f_InterLoad ()
	{
		if (!ms_InterInit) return;
		ms_InterLoaded = true;
		Console.WriteLine("ManagerGoogle: interstitial loaded");
	}

	/// <summary>
	/// Shows only a loaded interstitial, and uses it up.
	/// </summary>
	public static void f_InterShow ()
	{
		if (!ms_InterLoaded) return;
		ms_InterLoaded = false;
		Console.WriteLine("ManagerGoogle: interstitial shown");
	}
}
