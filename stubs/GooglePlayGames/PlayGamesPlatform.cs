// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform): sign-in succeeds; scores and
// achievements are kept in memory; the leaderboard screen and an achievement's unlocking banner print.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; internal set; }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback?.Invoke(true);
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		public static PlayGamesPlatform Instance { get; private set; }
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

		// a new platform, signed out, as at the app's start
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance = new PlayGamesPlatform();
			return Instance;
		}

		public ILocalUser localUser => user;
		public void SignOut() => user.authenticated = false;

		// a board keeps the best score; both need a signed-in user
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated) Scores[board] = Scores.TryGetValue(board, out var best) ? Math.Max(best, score) : score;
			callback?.Invoke(user.authenticated);
		}

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if (user.authenticated && progress >= 100 && !(Achievements.TryGetValue(id, out var was) && was >= 100)) Engine.Output("Google Play: achievement unlocked " + id);
			if (user.authenticated) Achievements[id] = Achievements.TryGetValue(id, out var p) ? Math.Max(p, progress) : progress;
			callback?.Invoke(user.authenticated);
		}

		public void ShowLeaderboardUI()
		{
			Engine.Output("Google Play leaderboards:");
			foreach (var kv in Scores) Engine.Output("  " + kv.Key + ": " + kv.Value);
		}
	}
}
