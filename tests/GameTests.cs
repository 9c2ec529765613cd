using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Gives the sprite name on that object, or null when none is shown.
	/// </summary>
	static string Sprite (string name)
	{
		Sprite sprite = Play.Get<SpriteRenderer>(name).sprite;
		return sprite == null ? null : sprite.name;
	}

	/// <summary>
	/// Joins the digits name0 to name2; a null sprite adds nothing, so sprites 0, 0 and 1 give
	/// "001".
	/// </summary>
	static string Score (string name)
	{
		return Sprite(name + 0) + Sprite(name + 1) + Sprite(name + 2);
	}

	static string Lives ()
	{
		string lives = "";
		// Writes a 1 for each of the six life objects with sortingOrder above zero: a new game
		// reads "101010", and one miss gives "011010".
		for (int i = 0; i < 6; i++) lives += Play.Get<SpriteRenderer>("life" + i).sortingOrder > 0 ? "1" : "0";
		return lives;
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void RoundCountsDownThenDropsFallAtRandomChutesAndTapsTurnTheBear (int scene)
	{
		Play.Game(scene);
		string countdown = "";
		// One step plus 0.98 s per pass samples the start sprite about once a second.
		for (int i = 0; i < 4; i++)
		{
			Host.Step();
			countdown += Sprite("start");
			Host.Run(0.98f);
			Assert.Empty(Play.Drops());
		}
		Assert.Equal("3210", countdown);
		List<GameObject> targets = Play.Targets();
		Play.Until(() => Play.Drops().Count == 1, 0.1f);
		Assert.Null(Sprite("start"));
		Animator fly = Play.Get<Animator>("fly" + Play.Drops()[0].GetComponent<Animator>().GetInteger("Position"));
		Assert.True(fly.GetBool("Play"));
		Host.Run(1.45f);
		Assert.True(fly.GetBool("Play"));
		Host.Run(0.1f);
		Assert.False(fly.GetBool("Play"));
		// Targets come in side order, so tapping the i-th target turns the bear to side i + 1.
		for (int i = 0; i < targets.Count; i++)
		{
			Program.Tap(targets[i].name);
			Assert.Equal(i + 1, Play.Get<Animator>("bear").GetInteger("side"));
		}
		// 150 s of catching must give over 40 drops, none three times running on one chute, with
		// each chute used but none on more than half.
		List<int> chutes = Play.Catching(150f);
		Assert.True(chutes.Count > 40);
		for (int i = 0; i < chutes.Count; i++)
		{
			Assert.InRange(chutes[i], 1, targets.Count);
			if (i > 1) Assert.False(chutes[i] == chutes[i - 1] && chutes[i] == chutes[i - 2]);
		}
		for (int side = 1; side <= targets.Count; side++) Assert.InRange(chutes.FindAll(c => c == side).Count, 1, chutes.Count / 2);

		// Only a third time in a row is barred, so a fair roll repeats the last chute at 1 in n + 1 drops.
		MonoBehaviour game = Play.Get<MonoBehaviour>("game");
		MethodInfo honey = game.GetType().GetMethod("f_Honey", BindingFlags.Instance | BindingFlags.NonPublic);
		C_honey drop = Play.Drops()[0].GetComponent<C_honey>();
		int pairs = 0;
		// last starts at 0, which is no chute, so the first roll never counts; with three targets
		// the bar is 4000 * 0.9 / 4 = 900.
		for (int i = 0, last = 0; i < 4000; i++)
		{
			honey.Invoke(game, new object[] { drop });
			if (drop.ma_Animator.GetInteger("Position") == last) pairs++;
			last = drop.ma_Animator.GetInteger("Position");
		}
		Assert.True(pairs > 4000 * 0.9f / (targets.Count + 1), pairs + " repeats in 4000");
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void CatchAddsOneWithCarryAndWraps (int scene)
	{
		Play.Game(scene);
		Play.Catching(8f);
		Assert.Equal("001", Score("num"));
		Assert.Equal("101010", Lives());
		Assert.True(Play.Get<AudioSource>("sndCatch").isPlaying);
		dynamic game = Play.Get<MonoBehaviour>("game");
		// From 001, eight calls give 009, the ninth carries to 010, 989 more reach 999 and one
		// more wraps to 000.
		for (int i = 0; i < 8; i++) game.f_NumPlas();
		Assert.Equal("009", Score("num"));
		game.f_NumPlas();
		Assert.Equal("010", Score("num"));
		for (int i = 0; i < 989; i++) game.f_NumPlas();
		Assert.Equal("999", Score("num"));
		game.f_NumPlas();
		Assert.Equal("000", Score("num"));
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void MissCostsALifeWithBeesAndSorrowAndTheThirdShowsTheBoard (int scene)
	{
		StringWriter output = Play.Game(scene);
		Play.Until(() => Lives() == "011010", 10f);
		Assert.True(Play.Get<AudioSource>("sndFail").isPlaying);
		List<GameObject> bees = new List<GameObject>(System.Array.FindAll(Host.Objects, go => go.name == "bee(Clone)"));
		Assert.InRange(bees.Count, 3, 5);
		foreach (GameObject bee in bees)
		{
			Assert.InRange(bee.transform.position.x, -1f, 1f);
			Assert.InRange(bee.transform.position.y, -3.5f, -3f);
		}
		Assert.Equal("heart_lost", Sprite("failZone"));
		Assert.Equal("head_sad", Sprite("head"));
		// The head is sad, then crying by 0.4 s and plain by 1.9 s; the bees leave by 2.5 s and
		// are gone by 5.0 s.
		Host.Run(0.4f);
		Assert.Equal("head_cry", Sprite("head"));
		Host.Run(1.5f);
		Assert.Equal("head", Sprite("head"));
		Host.Run(0.1f);
		Assert.Null(Sprite("failZone"));
		Assert.False(bees[0].GetComponent<C_FlyMove>().avay);
		Host.Run(0.5f);
		Assert.True(bees[0].GetComponent<C_FlyMove>().avay);
		Assert.Contains(bees[0], Host.Objects);
		Host.Run(2.5f);
		Assert.DoesNotContain(bees[0], Host.Objects);

		// Later misses bring "010101": the board sits at the origin with the score copied, no
		// drops fall, "startIOnter" is printed and target taps are ignored.
		Play.Until(() => Lives() == "010101", 20f);
		Assert.Equal("(0.00, 0.00, 0.00)", Program.Find("board").transform.position.ToString());
		Assert.Equal(Score("num"), Score("score"));
		Assert.Empty(Play.Drops());
		Assert.Contains("startIOnter", output.ToString());
		Program.Tap(Play.Targets()[1].name);
		Assert.Equal(0, Play.Get<Animator>("bear").GetInteger("side"));
		Host.Run(3f);
		Assert.Empty(Play.Drops());

		Program.Tap("Resume");
		Host.Run(4f);
		Assert.Equal("101010", Lives());
		Assert.Equal("000", Score("num"));
		Play.Until(() => Play.Drops().Count == 1, 0.1f);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void PauseFreezesTheDropsResumeGoesOnAndRestartBeginsAnew (int scene)
	{
		Play.Game(scene);
		Host.Run(1f);
		// A tap during the countdown leaves the board at y 30, and drops still begin.
		Program.Tap("pause");
		Assert.Equal(30f, Program.Find("board").transform.position.y);
		Play.Until(() => Play.Drops().Count == 1, 4f);
		Host.Run(1f);
		C_HoneyFall drop = Play.Drops()[0];
		// Once the board is up at y 0, the drop's m_Progress holds for 10 s, and for 3.9 s more
		// after Resume.
		Program.Tap("pause");
		Assert.Equal(0f, Program.Find("board").transform.position.y);
		float progress = drop.m_Progress;
		Host.Run(10f);
		Assert.Equal(progress, drop.m_Progress);
		Assert.Single(Play.Drops());

		Program.Tap("Resume");
		Assert.Equal(30f, Program.Find("board").transform.position.y);
		Host.Run(3.9f);
		Assert.Equal(progress, drop.m_Progress);
		Play.Until(() => Lives() == "011010", 4f);
		Play.Until(() => Play.Drops().Count == 1, 0.1f);

		dynamic game = Play.Get<MonoBehaviour>("game");
		game.f_NumPlas();
		Program.Tap("pause");
		// Restart still shows the old 001 at 3.9 s, then 000 with full lives by 4.1 s.
		Program.Tap("Restart");
		Host.Run(3.9f);
		Assert.Equal("001", Score("num"));
		Host.Run(0.2f);
		Assert.Equal("000", Score("num"));
		Assert.Equal("101010", Lives());

		// Catches step by step until the private m_countDropOfHoneu is nonzero, then a pause must
		// hold the drop count for 4 s.
		FieldInfo unlocked = game.GetType().GetField("m_countDropOfHoneu", BindingFlags.Instance | BindingFlags.NonPublic);
		while ((int)unlocked.GetValue(game) == 0) Play.Catching(Host.c_Step);
		Program.Tap("pause");
		int drops = Play.Drops().Count;
		Host.Run(4f);
		Assert.Equal(drops, Play.Drops().Count);
		Program.Tap("Resume");
		Play.Until(() => Play.Drops().Count == drops + 1, 5f);
	}

	[Theory]
	[InlineData("menu")]
	[InlineData("escape")]
	public void MenuOnTheBoardAndEscapeInPlayLoadMain (string way)
	{
		Play.Game(2);
		Host.Run(4.5f);
		if (way == "menu")
		{
			Program.Tap("pause");
			Program.Tap("Menu");
		}
		else Program.Command("escape");
		Assert.Equal("Main", Host.Scene);
	}

	[Fact]
	public void EachSpawnShortensTheWaitAndThresholdsLetMoreDropsFallAtOnce ()
	{
		Play.Game(2);
		FieldInfo wait = typeof(GameController).GetField("wait", BindingFlags.Instance | BindingFlags.NonPublic);
		GameController game = Play.Get<GameController>("game");
		Play.Until(() => Play.Drops().Count == 1, 4.1f);
		// The private wait reads 1.994 after the first spawn, checked to four decimals.
		Assert.Equal(2f - 0.006f, (float)wait.GetValue(game), 4);
		int most = 0;
		// 600 passes of 0.25 s: at most one drop at once through the 21st pass, three or more at
		// once later, and no life lost.
		for (int i = 0; i < 600; i++)
		{
			Play.Catching(0.25f);
			most = System.Math.Max(most, Play.Drops().Count);
			if (i == 20) Assert.Equal(1, most);
		}
		Assert.True(most >= 3, "at most " + most + " drops at once");
		Assert.Equal("101010", Lives());
	}

	[Fact]
	public void BoardSoundButtonMutesAndUnmutes ()
	{
		Play.Game(3);
		Host.Run(4.5f);
		Program.Tap("pause");
		Program.Tap("Sound");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("sound_off", Sprite("Sound"));
		Program.Tap("Sound");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("sound_on", Sprite("Sound"));
	}
}
