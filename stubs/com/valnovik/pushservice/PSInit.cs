// Replacement for the Android push plugin's start class, written from ObtavelPushService's calls.
using System;
using System.Text;
using com.unity3d.player;

namespace com.valnovik.pushservice
{
	public class PSInit
	{
		internal static string ms_Icon;
		internal static string ms_Title;
		private static readonly Random ms_Random = new Random();

		/// <summary>
		/// Keeps the icon and the title for blank notifications; returns the uid, a new random one
		/// when none is given.
		/// </summary>
		public static string PSStart (Activity context, string icon, string title, string uid)
		{
			ms_Icon = icon;
			ms_Title = title;
			if (string.IsNullOrEmpty(uid)) uid = RandomString(16, false, false);
			Console.WriteLine("PSInit: push service started for " + uid);
			return uid;
		}

		/// <summary>
		/// The device's offset from UTC, in minutes.
		/// </summary>
		public static int gcmtimezone (Activity context)
		{
			return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes;
		}

		public static string currentdatetime (Activity context)
		{
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>
		/// Lower-case letters and digits, with upper-case letters and special characters when asked.
		/// </summary>
		public static string RandomString (int length, bool useSpecial, bool useUpper)
		{
			string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
			if (useUpper) chars += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			if (useSpecial) chars += "!@#$%&*-_+=?";
			StringBuilder s = new StringBuilder();
			for (int i = 0; i < length; i++) s.Append(chars[ms_Random.Next(chars.Length)]);
			return s.ToString();
		}
	}
}
