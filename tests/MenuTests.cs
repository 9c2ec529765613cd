using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void BootStartsPushKeepsTheManagerAndTheManagerCopyLoadsMain ()
	{
		StringWriter output = Play.Begin();
		Host.Load(0);
		Assert.Contains("PSInit: push service started", output.ToString());
		// A copy of the manager is marked isManager; after one step Main is loaded and the name
		// still finds the first manager.
		C_StartManagerGoogle manager = Play.Get<C_StartManagerGoogle>("manager");
		manager.isManager = true;
		Object.Instantiate(manager);
		Host.Step();
		Assert.Equal("Main", Host.Scene);
		Assert.Same(manager.gameObject, Program.Find("manager"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SplashTracksStartsServicesSetsUpAdsOnFirstLaunchAndFadesIntoMain (bool adsOff)
	{
		StringWriter output = Play.Begin();
		// An admob setting of 0 stays 0 and sets up no ads; otherwise the first launch stores 1
		// and sets up both the interstitial and the banner.
		if (adsOff) PlayerPrefs.SetInt("admob", 0);
		Host.Load(0);
		Host.Step();
		foreach (string line in new[] { "GAB: session started", "GAB: screen Main", "billing connected", "Play services set up", "Play services started" })
		{
			Assert.Contains(line, output.ToString());
		}
		Assert.Equal(adsOff ? 0 : 1, PlayerPrefs.GetInt("admob"));
		Assert.Equal(!adsOff, output.ToString().Contains("interstitial set up"));
		Assert.Equal(!adsOff, output.ToString().Contains("banner set up"));
		SpriteRenderer dark = Play.Get<SpriteRenderer>("dark");
		// The dark overlay is still clear at 1.9 s and darkening by 2.4 s while still in Start,
		// with Main loaded within one more second.
		Host.Run(1.9f);
		Assert.Equal(0f, dark.color.a);
		Host.Run(0.5f);
		Assert.True(dark.color.a > 0f);
		Assert.Equal("Start", Host.Scene);
		Play.Until(() => Host.Scene == "Main", 1f);
	}

	[Fact]
	public void PressShrinksReleaseActsPlaySlidesThePanelsAndEscapeSlidesThemBackThenQuits ()
	{
		StringWriter output = Play.Menu();
		GameObject play = Program.Find("Play");
		// The tap point comes from WorldToScreenPoint, so the stub ray lands on Play's collider.
		Vector3 point = Camera.main.WorldToScreenPoint(play.transform.position);
		Host.Press(point);
		Host.Step();
		// A press alone scales Play to 0.8 and prints no ePlay; the release restores the scale and
		// acts.
		Assert.Equal("(0.80, 0.80, 1.00)", play.transform.localScale.ToString());
		Assert.DoesNotContain("ePlay", output.ToString());
		Host.Release(point);
		Host.Step();
		Assert.Equal("(1.00, 1.00, 1.00)", play.transform.localScale.ToString());
		Assert.True(Play.Get<AudioSource>("click").isPlaying);
		Assert.Equal(2, Regex.Matches(output.ToString(), "interstitial loaded").Count);
		Transform modes = Program.Find("modes").transform;
		Play.Until(() => modes.position.y <= 0f, 2.5f);
		Assert.True(Program.Find("Site").transform.position.x < -16f);
		Host.Step();
		// The first escape slides the panels back without quitting; once the menu is back at y 0,
		// a second escape quits.
		Program.Command("escape");
		Assert.False(Host.Quit);
		Play.Until(() => Program.Find("menu").transform.position.y >= 0f, 2.5f);
		Host.Step();
		Program.Command("escape");
		Assert.True(Host.Quit);
	}

	[Theory]
	[InlineData("Site", "OpenURL market://search?q=pub:Example+Publisher")]
	[InlineData("Rate", "OpenURL market://details?id=com.example.bearhoney")]
	[InlineData("Pro", "OpenURL market://details?id=com.example.bearhoney")]
	[InlineData("Exit", "Application.Quit")]
	public void SideButtonsOpenTheStoreOrQuit (string button, string line)
	{
		StringWriter output = Play.Menu();
		Program.Tap(button);
		Assert.Contains(line, output.ToString());
	}

	[Theory]
	[InlineData("Mod1", "Game")]
	[InlineData("Mod2", "NewGame")]
	public void ModeButtonsLoadTheirGame (string button, string scene)
	{
		Play.Menu();
		Program.Tap("Play");
		Host.Run(2.5f);
		Program.Tap(button);
		Assert.Equal(scene, Host.Scene);
	}

	[Fact]
	public void SoundButtonPausesAndPlaysTheMusicAndMainKeepsOneMusicAndClick ()
	{
		Play.Menu();
		AudioSource music = Play.Get<AudioSource>("music");
		// The sprite is named Sound_on while the music is paused and Sound while it plays.
		Program.Tap("Sound");
		Assert.False(music.isPlaying);
		Assert.Equal("Sound_on", Play.Get<SpriteRenderer>("Sound").sprite.name);
		Program.Tap("Sound");
		Assert.True(music.isPlaying);
		Assert.Equal("Sound", Play.Get<SpriteRenderer>("Sound").sprite.name);
		// Reloading Main must keep a single music object and click object, with
		// MusicController.Music still the first source.
		Application.LoadLevel("Main");
		Host.Step();
		Host.Step();
		Assert.Single(Host.Objects, go => go.name == "music");
		Assert.Single(Host.Objects, go => go.name == "click");
		Assert.Same(music, MusicController.Music);
	}

	[Fact]
	public void InterstitialShowsAtMostOnceEvery90SecondsFromTheMenusStart ()
	{
		StringWriter output = Play.Menu();
		// At 89 s nothing shows; at 91 s two calls show it once; at 182 s, 91 s later, it shows
		// again.
		Host.Run(89f);
		C_MainMenu.f_StartInter();
		Assert.DoesNotContain("interstitial shown", output.ToString());
		Host.Run(2f);
		C_MainMenu.f_StartInter();
		C_MainMenu.f_StartInter();
		Assert.Single(Regex.Matches(output.ToString(), "interstitial shown"));
		Host.Run(91f);
		C_MainMenu.f_StartInter();
		Assert.Equal(2, Regex.Matches(output.ToString(), "interstitial shown").Count);
	}
}
