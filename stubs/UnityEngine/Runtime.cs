// Stand-in for Unity's runtime services Time, Screen, Application, Input, Debug, Resources, QualitySettings and the yield instructions (engine not here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1136;
		public static int height { get; internal set; } = 640;
		/// <summary>
		/// Only stores the size; fullscreen is ignored, whereas Unity also resizes the window and
		/// changes the fullscreen mode.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public enum SystemLanguage { English, Japanese }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage => Engine.Language.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
		/// <summary>
		/// Always reports a local network, unlike Unity, which reports the device's actual
		/// connection.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void LoadLevel(string name) => Engine.LoadLevel(name, false, false);
		public static void LoadLevelAdditive(string name) => Engine.LoadLevel(name, true, false);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadLevel(name, false, true);
		public static AsyncOperation LoadLevelAdditiveAsync(string name) => Engine.LoadLevel(name, true, true);
		/// <summary>
		/// Writes the URL through Engine.Output rather than opening it in a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url) => Engine.Output("open URL " + url);
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
	}

	public static class Debug
	{
		public static void Log(object o, Object context = null) => Engine.Output(o?.ToString() ?? "Null");
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.resources.TryGetValue(path, out var o) ? o : null;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int frames;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly List<IEnumerator> stack = new List<IEnumerator>();
		internal float until;
		internal int frame;
		internal AsyncOperation op;
		internal Coroutine inner;
		internal bool done;
	}

	public class PropertyAttribute : System.Attribute { }
	[System.AttributeUsage(System.AttributeTargets.Field)] public sealed class SerializeField : System.Attribute { }
	[System.AttributeUsage(System.AttributeTargets.Field)] public sealed class HideInInspector : System.Attribute { }
	[System.AttributeUsage(System.AttributeTargets.Class)] public sealed class ExecuteInEditMode : System.Attribute { }
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public readonly System.Type type;
		public RequireComponent(System.Type type) { this.type = type; }
	}
}
