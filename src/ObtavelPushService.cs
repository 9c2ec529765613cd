/*
 * Static bridge to an Android Java plugin through Unity's AndroidJavaClass. Each method reads
 * UnityPlayer's currentActivity, takes its application context and then calls a static method on a
 * plugin class, so these calls need an Android player with the plugin present.
 */
using UnityEngine;

public class ObtavelPushService : MonoBehaviour
{
	
	
	/// <summary>
	/// Starts the plugin with an icon resource name, a fallback title and an optional id, and
	/// returns the plugin's string result; C_StartManagerGoogle calls it in Awake with "icon_app".
	/// </summary>
	public static string PSInit(string s_icon, string blank_title ="New Message!", string uid = "")
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
       AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
		
		AndroidJavaClass jj = new AndroidJavaClass("com.valnovik.pushservice.PSInit");
		return jj.CallStatic<string>("PSStart", context, s_icon, blank_title, uid);
	}
	
	
	/// <summary>
	/// Returns the int from the plugin's gcmtimezone call, given the application context.
	/// </summary>
	public static int PSTimeZone()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
		
		AndroidJavaClass jj = new AndroidJavaClass("com.valnovik.pushservice.PSInit");
		return jj.CallStatic<int>("gcmtimezone", context);
	}
	
	/// <summary>
	/// Returns the plugin's currentdatetime string, given the application context.
	/// </summary>
	public static string PSCurrentDateTime()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
		
		AndroidJavaClass jj = new AndroidJavaClass("com.valnovik.pushservice.PSInit");
		return jj.CallStatic<string>("currentdatetime", context);
	}
	
	
	
	/// <summary>
	/// The plugin call receives only the length and the two flags and builds the string itself.
	/// </summary>
	public static string PSRandomString(int UIDlength, bool useSpecial, bool useUpper)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
		
		AndroidJavaClass jj = new AndroidJavaClass("com.valnovik.pushservice.PSInit");
		return jj.CallStatic<string>("RandomString", UIDlength, useSpecial, useUpper);
	}
	
	
	/// <summary>
	/// Schedules one notification; delay is multiplied by 1000 before the call, so 5 becomes 5000,
	/// and sound and vibrate are passed as 1 or 0.
	/// </summary>
	public static void PSShowNotif(long delay, string title, string text, bool sound = false, bool vibrate = true, string small_icon_name = "", string big_icon_name = "")
    {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
		
		
		AndroidJavaClass jj = new AndroidJavaClass("com.valnovik.pushservice.PSReceiver");
		jj.CallStatic("SetNotification", context, delay * 1000, title, text, string.Empty, sound ? 1 : 0, vibrate ? 1 : 0, 0, small_icon_name, big_icon_name, 0xaa66cc);
    }
	
	
	/// <summary>
	/// Repeating form of PSShowNotif: delay and timeout are both multiplied by 1000 before the
	/// call, so a timeout of 60 becomes 60000.
	/// </summary>
	public static void PSNotifRepeating(long delay, long timeout, string title, string text, bool sound = false, bool vibrate = true, string small_icon_name = "", string big_icon_name = "")
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
		
		
		AndroidJavaClass jj = new AndroidJavaClass("com.valnovik.pushservice.PSReceiver");
		jj.CallStatic("SetRepeatingNotification", context, delay * 1000, title, text, string.Empty, timeout * 1000, sound ? 1 : 0, vibrate ? 1 : 0, 0, small_icon_name, big_icon_name, 0xaa66cc);
	}
	
	
	
	/// <summary>
	/// Cancels notifications through the receiver class, passing only the application context.
	/// </summary>
	public static void PSCancelNotif()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
		
		AndroidJavaClass jj = new AndroidJavaClass("com.valnovik.pushservice.PSReceiver");
		jj.CallStatic("CancelNotification", context);
	}
}
