/*
 * Tests of the loading minigame that opens the app, each driving a Runner with tap and frame
 * commands and reading the outcome from label texts found by scene path. PlayUntilPoint steers the
 * flyer by reading the firewalls' positions before every step. A prefs path handed to two runners
 * in turn shows the best score surviving a restart.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start and the loading minigame, through the example's scenes and frame loop.</summary>
public class MinigameTests : GameTest
{
	static string TextAt(string path) { return EngineHost.Find(path).GetComponent<Text>().text; }

	static Transform Meemo { get { return EngineHost.Find("loading/meemoflap/meemo").transform; } }

	/// <summary>Flaps towards the gap of the nearest firewall ahead until a point is scored.</summary>
	static void PlayUntilPoint(Runner runner)
	{
		// The label holds the score, so "0" means no point yet; the 2000-step cap ends a round
		// that never scores.
		for (int i = 0; i < 2000 && TextAt("loading/canvas/label") == "0"; i++)
		{
			// 1.5 is the height aimed for when no active firewall lies ahead.
			float target = 1.5f;
			float nearest = float.MaxValue;
			for (int f = 0; f < 3; f++)
			{
				Transform wall = EngineHost.Find("loading/meemoflap/firewall" + f).transform;
				float ahead = wall.localPosition.x - Meemo.localPosition.x;
				// The -0.9 bound keeps a wall counted a little after Meemo has passed its x, so
				// the aim stays on that gap while Meemo is still going through it.
				if (wall.gameObject.activeSelf && ahead > -0.9f && ahead < nearest)
				{
					nearest = ahead;
					target = wall.localPosition.y;
				}
			}
			// Taps only while Meemo is over 0.6 below the gap, otherwise lets one frame pass: with
			// the gap at 1.5, a Meemo at 0.8 gets a tap, one at 1.0 does not.
			runner.Execute(Meemo.localPosition.y < target - 0.6f ? "tap 240 400" : "frames 1");
		}
	}

	[Fact]
	public void TheGameStartsOnTheMinigameAndFadesIntoTheMenus()
	{
		Runner runner = new Runner();
		runner.Start();
		runner.Execute("frames 1");
		Assert.Equal("TAP!", TextAt("loading/canvas/title"));
		int percent = 0;
		for (int i = 0; i < 60 && TextAt("loading/canvas/loadtext").StartsWith("LOADING"); i++)
		{
			string load = TextAt("loading/canvas/loadtext");
			// Reads the number after the last space, so "LOADING 42%" gives 42; the check above
			// needs it never to drop from one frame to the next.
			int now = int.Parse(load.Substring(load.LastIndexOf(' ') + 1).TrimEnd('%'));
			Assert.True(now >= percent);
			percent = now;
			runner.Execute("frames 1");
		}
		Assert.Equal("SWEET SINS LOADED", TextAt("loading/canvas/loadtext"));

		runner.Execute("tap 240 400");
		Assert.Equal("0", TextAt("loading/canvas/label"));
		runner.Execute("frames 400");
		Assert.Equal("GAME OVER", TextAt("loading/canvas/title"));

		runner.Execute("frames 40");
		runner.Execute("tap 240 400");
		runner.Execute("frames 60");
		Assert.False(EngineHost.Find("loading").activeSelf);
		Assert.True(StoreGeneral.instance.home.gameObject.activeInHierarchy);
	}

	[Fact]
	public void AFirewallScoresAPointAndTheBestIsKeptForTheNextStart()
	{
		// GetTempFileName creates the file, so deleting it leaves an unused path and the first
		// start finds no saved prefs.
		string prefs = Path.GetTempFileName();
		File.Delete(prefs);
		Runner runner = new Runner(prefs, 3);
		runner.Start();
		runner.Execute("tap 240 400");
		PlayUntilPoint(runner);
		Assert.Equal("1", TextAt("loading/canvas/label"));
		runner.Execute("frames 600");
		Assert.Equal("NEW RECORD!", TextAt("loading/canvas/title"));
		runner.Execute("quit");

		Runner again = new Runner(prefs, 3);
		again.Start();
		again.Execute("tap 240 400");
		again.Execute("frames 400");
		Assert.Equal("GAME OVER", TextAt("loading/canvas/title"));
		Assert.Contains("BEST: 1", TextAt("loading/canvas/gameover"));
		File.Delete(prefs);
	}

	[Fact]
	public void MeemoDiesOnAFirewallAndATapAfterDeathWaitsForTheCooldown()
	{
		Runner runner = new Runner();
		runner.Start();
		runner.Execute("tap 240 400");
		// Flapping every few frames keeps Meemo high, off the floor: only a firewall can end the round.
		for (int i = 0; i < 600 && TextAt("loading/canvas/title") != "GAME OVER"; i++)
		{
			runner.Execute(i % 10 == 0 ? "tap 240 400" : "frames 1");
		}
		Assert.Equal("GAME OVER", TextAt("loading/canvas/title"));
		Assert.True(Meemo.localPosition.y > -3f);
		Assert.False(Meemo.GetComponent<SpriteRenderer>().enabled);

		runner.Execute("tap 240 400");
		runner.Execute("frames 10");
		// Alpha still 0 after the tap and ten frames means the tap within the cooldown started no
		// fade.
		Assert.Equal(0f, EngineHost.Find("loading/canvas/fade").GetComponent<Image>().color.a);
	}
}
