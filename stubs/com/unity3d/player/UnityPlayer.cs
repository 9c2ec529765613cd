// Stand-in for the Android player's activity, reached by ObtavelPushService through AndroidJavaClass.
namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static readonly Activity currentActivity = new Activity();
	}

	public class Activity
	{
		public Activity getApplicationContext ()
		{
			return this;
		}
	}
}
