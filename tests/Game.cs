using System;
using System.IO;
using PooPride.Host;
using UnityEngine;

// A new player's game through the host, for the tests.
public static class Game
{
	public static Host New(string language = "en_US.UTF-8")
	{
		// A new random folder per game, so no test sees another's save.
		var h = new Host(Path.Combine(Path.GetTempPath(), "poopride-" + Path.GetRandomFileName()), language);
		h.Start();
		return h;
	}

	// the first race's tutorial skipped: back on the home screen
	public const string SkipTutorial = "tap play1\nwait 9\ngui SKIP\nwait 5";

	// runs frames until done, for `seconds` at the most; whether it came
	public static bool Until(Func<bool> done, float seconds = 60)
	{
		// 30 frames a second: 60 s is at most 1800 steps. done() is checked once more after the
		// loop.
		for (int i = 0; i < seconds * 30 && !done(); i++) Engine.Step();
		return done();
	}

	// a new player on the home screen (the login bonus passed)
	public static Host Home(string language = "en_US.UTF-8")
	{
		var h = New(language);
		// Caution, title, then the login bonus.
		h.Run("tap CautionScene\nwait 3\ntap StartButton\nwait 3\ntap ButtonOK\nwait 3");
		return h;
	}
}
