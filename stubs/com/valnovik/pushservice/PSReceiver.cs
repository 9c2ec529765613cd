// Replacement for the Android push plugin's notification receiver, written from ObtavelPushService's
// calls: it keeps the notifications and prints each as the device would show it.
using System;
using System.Collections.Generic;
using com.unity3d.player;

namespace com.valnovik.pushservice
{
	public class PSReceiver
	{
		public class Notification
		{
			public long m_Delay;
			public long m_Interval;
			public string m_Title;
			public string m_Text;
		}

		private static List<Notification> ms_Notifications;

		/// <summary>
		/// The kept notifications; delays and intervals are in milliseconds, an interval of 0 fires once.
		/// </summary>
		public static List<Notification> Notifications
		{
			get { return ms_Notifications ?? (ms_Notifications = new List<Notification>()); }
		}

		public static void SetNotification (Activity context, long delay, string title, string text, string data, int sound, int vibrate, int id, string smallIcon, string bigIcon, int color)
		{
			SetRepeatingNotification(context, delay, title, text, data, 0, sound, vibrate, id, smallIcon, bigIcon, color);
		}

		public static void SetRepeatingNotification (Activity context, long delay, string title, string text, string data, long interval, int sound, int vibrate, int id, string smallIcon, string bigIcon, int color)
		{
			Notification n = new Notification { m_Delay = delay, m_Interval = interval, m_Title = string.IsNullOrEmpty(title) ? PSInit.ms_Title : title, m_Text = text };
			Notifications.Add(n);
			Console.WriteLine("notification in " + delay + " ms" + (interval > 0 ? ", every " + interval + " ms" : "") + ": ["
				+ (string.IsNullOrEmpty(smallIcon) ? PSInit.ms_Icon : smallIcon) + "] " + n.m_Title + ": " + text + (sound == 1 ? " (sound)" : "") + (vibrate == 1 ? " (vibrate)" : ""));
		}

		public static void CancelNotification (Activity context)
		{
			Notifications.Clear();
			Console.WriteLine("notifications cancelled");
		}
	}
}
