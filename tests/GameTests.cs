/*
 * Drives the game through Host's text commands and checks both the printed output and the objects
 * left in the stub scene. xUnit makes a new GameTests, and so a new Host, for each test, which
 * resets time, prefs and the scene. Parallel runs are off because those statics and Console.Out
 * are shared by all tests.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	Host host = new Host();

	string Run(params string[] lines)
	{
		var output = new StringWriter();
		// Output written before this call, such as the Host constructor's, is not captured, and
		// this writer stays in place until the next Run.
		System.Console.SetOut(output);
		foreach (var line in lines)
			host.Run(line);
		return output.ToString();
	}

	/// <summary>
	/// Find gives the first object with that name, so Spikes or Shield means the one on Step1's
	/// left side.
	/// </summary>
	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	static string Shown(string name) { return Get<Renderer>(name).enabled + "/" + Get<Collider2D>(name).enabled; }

	static string Armed()
	{
		var skin = Get<SkinSetter>("PlayerTopBody");
		return skin.headArmed + " " + skin.leftLegArmed + " " + skin.rightLegArmed;
	}

	[Fact]
	public void LogoLoadsTheMainMenuAfterOneAndAHalfSeconds()
	{
		// Frames come every 0.1 s, so the request falls after frame 14 and by frame 16, and the
		// host loads the menu at the end of that frame.
		Assert.DoesNotContain("Load level", Run("wait 1.4"));
		Assert.Contains("Load level: 2.MainMenu", Run("wait 0.2"));
		Assert.NotNull(Get<Tutorial>("MainMenu"));
	}

	[Fact]
	public void CameraFollowsThePlayerInYOnly()
	{
		Run("load Game", "move PlayerTopBody 2 -7");
		var camera = GameObject.Find("Main Camera").transform.position;
		// Expects x and z kept and y half a unit below the player, who was moved to -7.
		Assert.Equal("0 -7.5 -10", camera.x + " " + camera.y + " " + camera.z);

		host.Load("Game");
		// With no object tagged Player left, the camera is expected to log this error.
		foreach (var player in GameObject.FindGameObjectsWithTag("Player"))
			player.tag = "Untagged";
		Assert.Contains("Error: Couldn't find an object with tag 'Player'!", Run("wait 0.1"));
	}

	[Fact]
	public void KeyPTakesOneScreenshot()
	{
		var output = Run("load Game", "key P", "wait 0.3");
		var shot = Regex.Matches(output, @"Screenshot: (\d+)\.png").Single();
		// One key press over three frames gives exactly one screenshot, numbered from 100 to 998.
		Assert.InRange(int.Parse(shot.Groups[1].Value), 100, 998);
	}

	[Fact]
	public void BackgroundPanelsMoveBelowTheStack()
	{
		// Background2 starts at y -10 and is expected at -40, three 10-unit panels lower; Step2,
		// touched on BgLooper, is expected to stay at -1.
		Run("load Game", "touch BgLooper Background2", "touch BgLooper Step2");
		Assert.Equal(-40, GameObject.Find("Background2").transform.position.y);
		Assert.Equal(-1, GameObject.Find("Step2").transform.position.y);
	}

	[Fact]
	public void StepsAreSpreadAtStartAndRecycledBelow()
	{
		Run("load Game");
		foreach (var step in GameObject.FindGameObjectsWithTag("StepParent"))
		{
			var left = step.transform.Find("StepLeft").position.x;
			var right = step.transform.Find("StepRight").position.x;
			// Step1 keeps Make's sides at x -3.5 and 3.5; each other step has its sides shifted up
			// to 0.3 inward or 0.5 outward.
			if (step.transform.position.y == 1)
				Assert.Equal("-3.5 3.5", left + " " + right);
			else
			{
				Assert.InRange(left, -4f, -3.2f);
				Assert.InRange(right, 3.2f, 4f);
			}
		}

		Run("move Step3 2 -3", "touch StepLooper Step3");
		var moved = GameObject.Find("Step3").transform;
		// Step3 at y -3 is expected five 2-unit steps lower at -13, with its x back at 0.
		Assert.Equal("0 -13", moved.position.x + " " + moved.position.y);
		foreach (var side in new[] { "StepLeft", "StepRight" })
			Assert.True(Bonuses(moved.Find(side)).Length <= 1);
	}

	static string[] Bonuses(Transform side)
	{
		return new[] { "Spikes", "Coin", "Shield", "Backpack" }.Where(b => side.Find(b).GetComponent<Renderer>().enabled).ToArray();
	}

	[Fact]
	public void RecycledStepsDrawBonusesByTheirWeights()
	{
		Run("load Game");
		var step = GameObject.Find("Step2").transform;
		// 2500 recycles give 5000 side draws; each bonus share must be within 3 points of its
		// weight, and the weights add up to 100.
		var drawn = Enumerable.Range(0, 2500).SelectMany(i =>
		{
			Run("touch StepLooper Step2");
			return new[] { step.Find("StepLeft"), step.Find("StepRight") }.Select(side => Bonuses(side).SingleOrDefault() ?? "none");
		}).ToList();
		foreach (var (bonus, percent) in new[] { ("Spikes", 15), ("Coin", 50), ("Shield", 7), ("Backpack", 7), ("none", 21) })
			Assert.InRange(drawn.Count(b => b == bonus) * 100.0 / drawn.Count, percent - 3, percent + 3);
	}

	[Fact]
	public void KeyDSwapsTheRightLegUnlessPaused()
	{
		Run("load Game", "key D");
		Assert.Equal("False/False True/True", Shown("PlayerRightLeg") + " " + Shown("PlayerRightLegLong"));

		// While paused, neither key D nor a set rightClicked flag swaps the leg, and the flag is
		// kept.
		Run("set Pause.isPaused true", "key D", "set RightLeg.rightClicked true", "wait 0.3");
		Assert.Equal("False/False True/True", Shown("PlayerRightLeg") + " " + Shown("PlayerRightLegLong"));
		Assert.True(Get<RightLeg>("PlayerRightLeg").rightClicked);

		// Once unpaused, the kept flag swaps the legs back within three frames and is then
		// cleared.
		Run("set Pause.isPaused false", "wait 0.3");
		Assert.Equal("True/True False/False", Shown("PlayerRightLeg") + " " + Shown("PlayerRightLegLong"));
		Assert.False(Get<RightLeg>("PlayerRightLeg").rightClicked);
	}

	[Theory]
	[InlineData("PlayerTopBody", "True False False")]
	[InlineData("PlayerLeftLeg", "False True False")]
	[InlineData("PlayerRightLeg", "False False True")]
	public void ShieldArmsThePartThatTakesIt(string part, string armed)
	{
		// A shield touched by a part plays its sound, arms only that part and hides itself.
		Assert.Contains("Sound: life", Run("load Game", "touch Shield " + part));
		Assert.Equal(armed, Armed());
		Assert.False(Get<Renderer>("Shield").enabled);

		var skin = Get<SkinSetter>("PlayerTopBody");
		// With the flags cleared by hand, a second touch of the used shield must do nothing.
		skin.headArmed = skin.leftLegArmed = skin.rightLegArmed = false;
		Assert.DoesNotContain("Sound", Run("touch Shield " + part));
		Assert.Equal("False False False", Armed());
	}

	[Theory]
	[InlineData(null, "", "PlayerTopBody PlayerLeftLeg PlayerRightLeg PlayerLeftLegLong PlayerRightLegLong")]
	[InlineData("1", "isSkinParashuted", "PlayerTopBodyParashuted PlayerLeftLeg PlayerRightLeg PlayerLeftLegLong PlayerRightLegLong")]
	[InlineData("1", "headArmed rightLegArmed", "TopArmedSprite PlayerLeftLeg PlayerRightLegArmed PlayerLeftLegLong PlayerRightLegLongArmed")]
	[InlineData("1", "isSkinParashuted headArmed leftLegArmed", "TopParachuteArmedSprite PlayerLeftLegArmed PlayerRightLeg PlayerLeftLegLongArmed PlayerRightLegLong")]
	[InlineData("2", "", "PlayerTopBody2 PlayerLeftLeg2 PlayerRightLeg2 PlayerLeftLegLong2 PlayerRightLegLong2")]
	[InlineData("2", "isSkinParashuted", "PlayerTopBodyParashuted2 PlayerLeftLeg2 PlayerRightLeg2 PlayerLeftLegLong2 PlayerRightLegLong2")]
	[InlineData("2", "headArmed rightLegArmed", "TopArmedSprite2 PlayerLeftLeg2 PlayerRightLeg2Armed PlayerLeftLegLong2 PlayerRightLegLong2Armed")]
	[InlineData("2", "isSkinParashuted headArmed leftLegArmed", "TopParachuteArmedSprite2 PlayerLeftLeg2Armed PlayerRightLeg2 PlayerLeftLegLong2Armed PlayerRightLegLong2")]
	[InlineData("3", "headArmed", "    ")]
	public void SkinsPickTheSprites(string pref, string flags, string sprites)
	{
		if (pref != null)
			Run("pref Skin " + pref);
		Run("load Game");
		Run(flags.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Select(f => "set SkinSetter." + f + " true").ToArray());
		var parts = new[] { "PlayerTopBody", "PlayerLeftLeg", "PlayerRightLeg", "PlayerLeftLegLong", "PlayerRightLegLong" };
		// Sprites print as their placeholder field names. Skin 3 expects all five sprites null,
		// which Join prints as empty strings, leaving four spaces.
		Assert.Equal(sprites, string.Join(" ", parts.Select(p => Get<SpriteRenderer>(p).sprite)));
	}

	[Fact]
	public void SpikesKillAnUnarmedPartAfterTheDelay()
	{
		// Touching an unarmed leg explodes at once, with the sound, a clone of the prefab and a
		// kinematic body.
		var output = Run("load Game", "touch Spikes PlayerRightLeg");
		Assert.Contains("Sound: explosion", output);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.True(Get<Rigidbody2D>("PlayerTopBody").isKinematic);

		// Death and the banner are expected between 0.7 and 0.9 seconds later; the banner starts
		// hidden because AdBanner hides it after loading.
		Run("wait 0.7");
		Assert.False(Get<DieScript>("PlayerTopBody").isDied);
		Assert.False(Get<AdBanner>("Main Camera").bannerView.isShowing);

		Assert.Contains("Banner shown", Run("wait 0.2"));
		Assert.True(Get<DieScript>("PlayerTopBody").isDied);
		Assert.True(Get<AdBanner>("Main Camera").bannerView.isShowing);
	}

	[Fact]
	public void SpikesTakeTheShieldOfAnArmedPartOnce()
	{
		// An armed leg loses its shield instead of dying, and the spikes are hidden.
		Run("load Game", "set SkinSetter.leftLegArmed true", "touch Spikes PlayerLeftLeg", "wait 1");
		Assert.Equal("False False False", Armed());
		Assert.False(Get<Rigidbody2D>("PlayerTopBody").isKinematic);
		Assert.False(Get<DieScript>("PlayerTopBody").isDied);
		Assert.False(Get<Renderer>("Spikes").enabled);

		Assert.DoesNotContain("Sound", Run("touch Spikes PlayerTopBody", "wait 1"));
		Assert.False(Get<Rigidbody2D>("PlayerTopBody").isKinematic);

		// Recycles Step1 until its left spikes are drawn again; at 15 percent per side, 200 tries
		// leave almost no chance of failing.
		for (int i = 0; i < 200 && !Get<Renderer>("Spikes").enabled; i++)
			Run("touch StepLooper Step1");
		Assert.Contains("Sound: explosion", Run("touch Spikes PlayerTopBody"));
		Assert.True(Get<Rigidbody2D>("PlayerTopBody").isKinematic);
	}

	[Theory]
	[InlineData("Android", "store.example%2Fandroid", "Google+Play")]
	[InlineData("IPhonePlayer", "store.example%2Fios", "iTunes")]
	[InlineData("LinuxPlayer", "game.example", "iTunes+and+Google+Play")]
	public void SharesLinkTheStoreOfThePlatform(string platform, string link, string stores)
	{
		var output = Run("platform " + platform, "share twitter 42", "share facebook 42");
		var text = "My+high+score+in+the+Fatal+Staircase+game+is+42";
		// Spaces are encoded as +, the link follows the platform's store, and the newline checks
		// that the tweet URL ends after lang=en.
		Assert.Contains("Open URL: http://twitter.com/intent/tweet?text=" + text + "&url=https%3A%2F%2F" + link + "%2Ffatalstaircase&lang=en\n", output);
		Assert.Contains("&link=https%3A%2F%2F" + link + "%2Ffatalstaircase&", output);
		Assert.Contains("&caption=Find+this+game+on+" + stores + "&description=" + text + "&redirect_uri=", output);
	}

	[Theory]
	[InlineData("Android", "Play Games leaderboard: YOUR_ANDROID_LEADERBOARD_ID")]
	[InlineData("IPhonePlayer", "Game Center leaderboard: 101 AllTime")]
	[InlineData("LinuxPlayer", "Editor mode")]
	public void LeaderboardOfThePlatformShows(string platform, string shown)
	{
		Assert.Equal(shown, Run("platform " + platform, "leaderboard").Trim());
	}

	[Theory]
	[InlineData(1080, 1920, "tutorial1")]
	[InlineData(1024, 768, "tutorial1Wide")]
	public void HelpScreenArtFitsTheScreen(int width, int height, string art)
	{
		// Split makes Contains match a whole drawn line, so Box tutorial1 does not match Box
		// tutorial1Wide.
		Assert.Contains("Box " + art, Run("screen " + width + " " + height, "load 2.MainMenu", "wait 0.1", "gui").Split('\n'));
	}

	[Fact]
	public void HelpScreenPagesForwardAndBackThenCloses()
	{
		// On the 1080 by 1920 screen, (900, 1700) hits the forward button and (60, 1700) the back
		// one, so two forward clicks and one back leave page 1.
		Run("load 2.MainMenu", "click 900 1700", "click 900 1700", "click 60 1700");
		Assert.Equal(1, Get<Tutorial>("MainMenu").currentPage);
		Assert.Contains("Box tutorial2", Run("gui"));

		// Four more forward clicks end on page 4, which shows the credits text and no button drawn
		// with the aboutMenuForward skin.
		var last = Run("click 900 1700", "click 900 1700", "click 900 1700", "click 900 1700", "gui");
		Assert.Equal(4, Get<Tutorial>("MainMenu").currentPage);
		Assert.Contains("TextArea   Created by DorriTo Studio.", last);
		Assert.DoesNotContain("aboutMenuForward", last);

		// Five back clicks from page 4 close the help screen, after which a frame draws nothing.
		Run("click 60 1700", "click 60 1700", "click 60 1700", "click 60 1700", "click 60 1700");
		Assert.False(Get<Tutorial>("MainMenu").isAbout);
		Assert.Equal("", Run("wait 0.1", "gui"));
	}
}
