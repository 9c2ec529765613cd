using System;
using System.Globalization;
using com.valnovik.pushservice;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PushTests
{
	[Fact]
	public void InitReturnsTheGivenUidOrANewOne ()
	{
		Host.Reset();
		Assert.Equal("u-1", ObtavelPushService.PSInit("icon_app", "Hi", "u-1"));
		string uid = ObtavelPushService.PSInit("icon_app");
		Assert.Equal(16, uid.Length);
		// Without a uid, each start draws a new random 16-character one.
		Assert.NotEqual(uid, ObtavelPushService.PSInit("icon_app"));
	}

	[Fact]
	public void RandomStringHasTheAskedLengthAndCharacters ()
	{
		string plain = ObtavelPushService.PSRandomString(300, false, false);
		Assert.Equal(300, plain.Length);
		Assert.Matches("^[a-z0-9]+$", plain);
		string upper = ObtavelPushService.PSRandomString(300, false, true);
		Assert.Matches("[A-Z]", upper);
		Assert.Matches("^[a-zA-Z0-9]+$", upper);
		Assert.Matches("[^a-zA-Z0-9]", ObtavelPushService.PSRandomString(300, true, false));
	}

	[Fact]
	public void NotificationsKeepTheirDelaysInMillisecondsUntilCancelled ()
	{
		Host.Reset();
		ObtavelPushService.PSInit("icon_app");
		ObtavelPushService.PSShowNotif(60, "Honey", "Come back");
		// Seconds become milliseconds: a delay of 60 gives 60000, and a 5 s delay repeating every
		// 3600 s gives 5000 and 3600000.
		ObtavelPushService.PSNotifRepeating(5, 3600, "", "Daily");
		Assert.Equal(2, PSReceiver.Notifications.Count);
		Assert.Equal(60000, PSReceiver.Notifications[0].m_Delay);
		Assert.Equal(0, PSReceiver.Notifications[0].m_Interval);
		Assert.Equal(5000, PSReceiver.Notifications[1].m_Delay);
		Assert.Equal(3600000, PSReceiver.Notifications[1].m_Interval);
		ObtavelPushService.PSCancelNotif();
		Assert.Empty(PSReceiver.Notifications);
	}

	[Fact]
	public void TimeZoneAndDateTimeAreThisMachines ()
	{
		Assert.Equal((int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes, ObtavelPushService.PSTimeZone());
		DateTime now = DateTime.ParseExact(ObtavelPushService.PSCurrentDateTime(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		// Allows 5 s between the printed time and this check.
		Assert.True(Math.Abs((now - DateTime.Now).TotalSeconds) < 5);
	}

	[Fact]
	public void BorderSidesFollowTheCamera ()
	{
		Host.Reset();
		c_border[] borders = new c_border[5];
		Host.Register("borders", () =>
		{
			new GameObject("camera").AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
			GameObject delta = new GameObject("delta");
			delta.transform.position = new Vector3(1.5f, 0f, 0f);
			for (int i = 0; i < borders.Length; i++)
			{
				borders[i] = new GameObject("border" + i).AddComponent<c_border>();
				borders[i].me_side = (c_border.borderSide)i;
				borders[i].delta = delta;
				borders[i].transform.position = new Vector3(1f, 2f, 3f);
			}
		});
		Host.Load(0);
		Host.Step();
		// The stub camera's half-width is 5 * 1280 / 720 = 8.888..., which prints as 8.89.
		float edge = 5f * 1280f / 720f;
		// Comparing ToString output matches to two decimals: sides 0 and 1 move to the left and
		// right edges, side 2 also drops to y -5, and sides 3 and 4 sit 0.5 further out.
		Assert.Equal(new Vector3(-edge, 2f, 3f).ToString(), borders[0].transform.position.ToString());
		Assert.Equal(new Vector3(edge, 2f, 3f).ToString(), borders[1].transform.position.ToString());
		Assert.Equal(new Vector3(-edge, -5f, 3f).ToString(), borders[2].transform.position.ToString());
		Assert.Equal(new Vector3(-edge - 0.5f, 2f, 3f).ToString(), borders[3].transform.position.ToString());
		Assert.Equal(new Vector3(edge + 0.5f, 2f, 3f).ToString(), borders[4].transform.position.ToString());
	}
}
