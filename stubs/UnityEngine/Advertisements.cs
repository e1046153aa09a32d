// Stand-in for Unity Ads, UnityEngine.Advertisements (no ad network here): supported, ready once initialised, every ad plays to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isSupported => true;
		public static bool isInitialized { get; private set; }
		public static void Initialize(string gameId, bool testMode = false) => isInitialized = true;
		public static bool IsReady(string zone = null) => isInitialized;
		public static void Show(string zone = null, ShowOptions options = null)
		{
			Engine.Output("show ad");
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
