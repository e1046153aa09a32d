using System.IO;
using PooPride.Host;

// A new player's game through the host, for the tests.
public static class Game
{
	public static Host New(string language = "en_US.UTF-8")
	{
		var h = new Host(Path.Combine(Path.GetTempPath(), "poopride-" + Path.GetRandomFileName()), language);
		h.Start();
		return h;
	}

	// a new player on the home screen (the login bonus passed)
	public static Host Home(string language = "en_US.UTF-8")
	{
		var h = New(language);
		h.Run("tap CautionScene\nwait 3\ntap StartButton\nwait 3\ntap ButtonOK\nwait 3");
		return h;
	}
}
