// Stand-in for Unity's UnityEngine.Social and UnityEngine.SocialPlatforms (engine not here): delegates to Social.Active.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string id, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// This stub leaves it null until assigned, so the calls below throw; Unity gives a default
		/// platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ReportProgress(string id, double progress, Action<bool> callback) => Active.ReportProgress(id, progress, callback);
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
	}
}
