using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Drives the game through the example as a player would, for the tests.</summary>
public static class Play
{
	/// <summary>A new start of the app, played through the loading minigame (a round lost, then a tap
	/// once loaded) into the menus, where a first start asks for the language.</summary>
	public static Runner ToLanguageChoice(string prefsFile = null, int seed = 0)
	{
		Runner runner = new Runner(prefsFile, seed);
		runner.Start();
		runner.Execute("frames 1");
		runner.Execute("tap 240 400");
		runner.Execute("frames 400");
		runner.Execute("tap 240 400");
		runner.Execute("frames 60");
		return runner;
	}

	/// <summary>A new start of the app, played through the loading minigame into the menus (the
	/// language chosen on a first start).</summary>
	public static Runner ToMenus(string prefsFile = null, int seed = 0)
	{
		Runner runner = ToLanguageChoice(prefsFile, seed);
		if (StoreGeneral.instance.m_languagepopup != null && StoreGeneral.instance.m_languagepopup.gameObject.activeSelf)
		{
			Do(runner, "press StoreGeneral/languagepopup Continue");
		}
		Do(runner, "frames 10");
		return runner;
	}

	/// <summary>Runs a command and fails on anything the game threw while doing it.</summary>
	public static string Do(Runner runner, string command)
	{
		int errors = EngineHost.errors.Count;
		string output = runner.Execute(command);
		Assert.True(EngineHost.errors.Count == errors, command + ": " + string.Join("\n", EngineHost.errors.GetRange(errors, EngineHost.errors.Count - errors)));
		Assert.DoesNotContain("no method", output);
		Assert.DoesNotContain("no object", output);
		return output;
	}

	public static string Text(string path)
	{
		return EngineHost.Find(path).GetComponent<Text>().text;
	}

	public static bool Showing(string path)
	{
		GameObject go = EngineHost.Find(path);
		return go != null && go.activeInHierarchy;
	}
}

/// <summary>Each test is a world of its own: the storage servers keep their data in a folder of the
/// test's own, and the store, the ad network and the promo-code server start empty.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Directory.CreateDirectory(folder);
		Firebase.Database.LocalDatabase.DataFolder = Path.Combine(folder, "firebase");
		AS_Server.DataFolder = Path.Combine(folder, "accounts");
		BillingStore.ResetForTest();
		Supersonic.ResetForTest();
		PromoCodeServer.ResetForTest();
	}

	public void Dispose()
	{
		if (Directory.Exists(folder)) Directory.Delete(folder, true);
	}
}
