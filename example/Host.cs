// The host: Unity's part. It makes the persistent objects and each scene from the game's own components,
// runs the frames and hands the player's commands (tap, drag, ...) to the objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace PooPride.Host
{
	public partial class Host
	{
		/// <summary>
		/// Every printed line collects here whether or not Echo is set, so a caller of Run can read
		/// afterwards what happened.
		/// </summary>
		public readonly List<string> Output = new List<string>();
		public Action<string> Echo;
		readonly string save, language;
		double lead; // the phone clock's lead over the real clock, taken over from the last run (its waits)
		/// <summary>
		/// The path is computed on each use, so it follows ZDatabase.Folder after Start has
		/// switched it to the chosen save folder.
		/// </summary>
		static string ClockFile => Path.Combine(ZDatabase.Folder, "phone-clock");

		// save: the save folder (default: ZDatabase's, from POOPRIDE_SAVE); language: like LANG (default: LANG)
		public Host(string save = null, string language = null) { this.save = save; this.language = language; }

		public void Print(string s) { Output.Add(s); Echo?.Invoke(s); }

		public void Start()
		{
			// Reset comes first and the output hook right after it, so anything the engine prints
			// while loading goes through Print.
			Engine.Reset();
			Engine.Output = Print;
			// The folder must be switched before Reload and before the clock file is read, since
			// both look in it.
			if (save != null) ZDatabase.Folder = save;
			ZDatabase.Reload();
			if (File.Exists(ClockFile)) Engine.ClockOffset += TimeSpan.FromSeconds(lead = Number(File.ReadAllText(ClockFile))); // the phone's clock runs on, never back
			if (language != null) Engine.Language = language;
			// The persistent objects must exist before the music setup below, which needs BGM.C,
			// and before the resources and scenes that use them.
			Engine.Compose(Persistent);
			foreach (Transform t in BGM.C.transform) t.GetComponent<AudioSource>().loop = true; // music loops, as set in Unity's inspector
			Engine.Compose(Resources);
			Scenes();
			// The scenes are registered just above. Loading Caution and stepping one frame then
			// starts the game at its first screen.
			Application.LoadLevel("Caution");
			Engine.Step();
		}

		// reads commands until quit or the end of the input
		public void Loop(TextReader input)
		{
			// A failing command only prints its exception and the loop goes on. Only quit or the
			// end of the input ends it.
			for (string line; (line = input.ReadLine()) != null;)
				try { if (!Command(line)) return; }
				catch (Exception e) { Print("error: " + e); }
		}

		// commands, one a line; false after quit
		public bool Run(string commands) => commands.Split('\n').All(Command);

		/// <summary>
		/// Run stops at the first line that returns false, because All short-circuits, so lines
		/// after quit are skipped. Unlike Loop, Run lets exceptions through.
		/// </summary>
		bool Command(string line)
		{
			// Everything after a '#' is a comment. A blank or comment-only line yields no words
			// and is accepted as doing nothing.
			line = line.Split('#')[0].Trim();
			// A null separator array splits on any whitespace, and RemoveEmptyEntries drops the
			// empty entries that repeated spaces leave.
			var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			// The second word names the target object for every command except gui and wait, whose
			// second word is text or seconds. When Find returns null it has printed why, and the
			// case then does nothing.
			GameObject g = w.Length > 1 && w[0] != "gui" && w[0] != "wait" ? Find(w[1]) : null;
			// A lone word other than show, quit or gui maps to the empty case, so "tap" without a
			// name only prints the help.
			switch (w.Length > 1 || w[0] == "show" || w[0] == "quit" || w[0] == "gui" ? w[0] : "")
			{
				// A tap is a press, a release and OnClick in that order, all within one frame
				// step.
				case "tap": if (g) { Press(g, true); Press(g, false); Send(g, "OnClick"); Engine.Step(); } break;
				case "press": if (g) { Press(g, true); Engine.Step(); } break;
				case "release": if (g) { Press(g, false); Engine.Step(); } break;
				case "drag":
					if (!g || w.Length < 4) break;
					Press(g, true);
					// The total offset is spread over ten frames. With "drag NAME 100 -50", each
					// frame moves the mouse by (10, -5) and sends that delta, and the loop stops
					// early if the object goes inactive.
					var d = new Vector2(Number(w[2]) / 10, Number(w[3]) / 10);
					for (int i = 0; i < 10 && g.activeInHierarchy; i++)
					{
						var p = Input.mousePosition;
						Input.mousePosition = new Vector3(p.x + d.x, p.y + d.y, p.z);
						Send(g, "OnDrag", d);
						Engine.Step();
					}
					// The release is sent even after an early stop, so the press never stays held.
					Press(g, false); Engine.Step();
					break;
				// The words after the method are joined back with single spaces and parsed by Arg
				// into an int, float, bool or string.
				case "send": if (g && Engine.Kept(g)) Print(w[1] + " is kept across scenes: send reaches only the loaded scenes' objects"); else if (g && w.Length > 2) { Send(g, w[2], w.Length > 3 ? Arg(string.Join(" ", w.Skip(3))) : null); Engine.Step(); } break;
				// Substring(3) drops the word gui from the stripped line, so the text keeps its
				// inner spacing; a written backslash-n becomes a newline.
				case "gui": Engine.ClickGui(line.Substring(3).Trim().Replace("\\n", "\n")); Engine.Step(); break;
				case "wait": Engine.Wait(Number(w[1])); break;
				case "show": Print(Show()); break;
				case "quit":
					Engine.Quit();
					Directory.CreateDirectory(ZDatabase.Folder);
					// The saved lead is the old lead plus how far Engine.Now has drifted from the
					// real clock beyond ClockOffset during this run. It is written with the
					// invariant culture so that Number can read it back on the next Start.
					File.WriteAllText(ClockFile, (lead + (Engine.Now - System.DateTime.Now - Engine.ClockOffset).TotalSeconds).ToString(CultureInfo.InvariantCulture));
					return false;
				default: Print("commands: tap|press|release NAME, drag NAME DX DY, send NAME METHOD [ARG], gui TEXT, wait SECONDS, show, quit"); break;
			}
			return true;
		}

		// the scene, then each active label's text, sprite's name (and fill) and animation by object name, and the music playing
		public string Show()
		{
			var s = new StringBuilder("scene " + Application.loadedLevelName);
			foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
			{
				var label = g.GetComponent<UILabel>();
				var sprite = g.GetComponent<UISprite>();
				// Newlines inside a label are written as backslash-n, so each entry stays on one
				// output line.
				if (label != null && label.enabled && label.text != "") s.Append("\n  " + g.name + ": " + label.text.Replace("\n", "\\n"));
				// A sprite whose red, green and blue sum to 0 is marked black. A partial fill is
				// shown as a rounded percent, so 0.456 gives 46%.
				if (sprite != null && sprite.enabled && sprite.spriteName != "") s.Append("\n  " + g.name + " [" + sprite.spriteName + "]" + (sprite.color.r + sprite.color.g + sprite.color.b == 0 ? " black" : "") + (sprite.fillAmount < 1 ? " " + Math.Round(sprite.fillAmount * 100) + "%" : ""));
				// An animation is listed only when its name differs from the object's name.
				if (g.GetComponent<SsSprite>() is SsSprite anim && anim.Animation.name != g.name) s.Append("\n  " + g.name + " <" + anim.Animation.name + ">");
			}
			// BGM.C may still be unset, and then no music line is written.
			if (BGM.C)
				foreach (Transform t in BGM.C.transform)
					if (t.GetComponent<AudioSource>() is AudioSource a && a.isPlaying) s.Append("\n  music " + t.name);
			return s.ToString();
		}

		GameObject Find(string name)
		{
			// With duplicate names, the first active match in Engine.Objects wins; inactive
			// objects are never found.
			var g = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
			if (!g) Print("no active object named " + name);
			else if (g.GetComponent<BoxCollider>() is BoxCollider b && !b.enabled) { Print(name + " does not take taps now"); g = null; }
			return g;
		}

		static void Press(GameObject g, bool down) => Send(g, "OnPress", down);

		/// <summary>
		/// DontRequireReceiver lets a message reach objects that have no handler for it without an
		/// error.
		/// </summary>
		static void Send(GameObject g, string method, object arg = null) { if (g) g.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver); }

		/// <summary>
		/// Text that is not a number throws here. Loop catches it and prints an error, while Run
		/// passes it on.
		/// </summary>
		static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		/// <summary>
		/// The order of the checks decides the type: "3" becomes an int, "3.5" a float, "true" a
		/// bool, and anything else stays a string.
		/// </summary>
		static object Arg(string s) =>
			int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i :
			float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f :
			bool.TryParse(s, out var b) ? b : (object)s;

		// object making
		static GameObject Go(string name, GameObject parent, params Type[] types)
		{
			var g = new GameObject(name);
			if (parent) g.transform.parent = parent.transform;
			// Types already present are skipped, so passing Transform or the same type twice adds
			// no second component.
			foreach (var t in types) if (g.GetComponent(t) == null) g.AddComponent(t);
			return g;
		}

		static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component
		{
			var c = Go(name, parent, typeof(T)).GetComponent<T>();
			// Objects made with active set to false stay inactive, as pages_outside on the home
			// screen does.
			c.gameObject.SetActive(active);
			return c;
		}

		static T Button<T>(string name, GameObject parent = null, string sprite = "") where T : Component
		{
			var c = Go(name, parent, typeof(BoxCollider), typeof(UISprite), typeof(T)).GetComponent<T>();
			c.GetComponent<UISprite>().spriteName = sprite;
			return c;
		}

		static UILabel Label(string name, GameObject parent, string text = "")
		{
			var l = Make<UILabel>(name, parent);
			l.text = text;
			return l;
		}

		static GameObject At(GameObject g, float x, float y = 0)
		{
			// Only the local x and y are set, with z at 0, and the object is returned so calls can
			// be chained.
			g.transform.localPosition = new Vector3(x, y, 0);
			return g;
		}

		// what Unity keeps across scenes
		static void Persistent()
		{
			Make<SsAssetDatabase>("SsAssetDatabase");
			Make<Save>("Save"); Make<State>("State"); Make<LifeSave>("LifeSave"); Make<UnityTimer>("UnityTimer");
			Make<Prize>("Prize");
			Go("PrizeGet", null, typeof(BoxCollider), typeof(PrizeGet));
			Make<SE>("SE"); Make<BGM>("BGM");
			var wipe = Go("CameraWipeout", null, typeof(Loading), typeof(CameraWipeout));
			Make<SsSprite>("now_loading", wipe);
			Make<Movie>("Movie"); Make<GPlayService>("GPlayService"); Make<CameraAspect>("CameraAspect"); Make<MaterialLib>("MaterialLib");
			Make<FacebookGUIAndroid>("FacebookGUIAndroid"); Make<TwitterGUIAndroid>("TwitterGUIAndroid");
			Go("DebugMsg", null, typeof(UILabel), typeof(DebugMsg));
			Make<fpstest>("fpstest");
			// Each root object that exists at this point is kept across scene loads, and its
			// children with it.
			foreach (var g in Engine.Objects.Where(g => g.transform.parent == null)) Object.DontDestroyOnLoad(g);
		}

		// blank art that the game loads by name
		static void Resources()
		{
			// For each of areas 0 to 6 this registers the area and background textures and the
			// stage atlases. For area 2 that is bg2, bg2_nm, 10_Stage2, 10_Stage2_gake,
			// 10_Stage2_nm, 10_Stage2_gake_nm and 10_Stage2_kusa.
			for (int n = 0; n <= 6; n++)
			{
				Engine.RegisterResource("area" + n, new Texture2D());
				foreach (var nm in new[] { "", "_nm" })
				{
					Engine.RegisterResource("bg" + n + nm, new Texture2D());
					foreach (var part in new[] { "", "_gake" }) Atlas("10_Stage" + n + part + nm);
				}
				Atlas("10_Stage" + n + "_kusa");
			}
			// the survival header that CameraGUI adds: the colognes and opponents left, and the panel after each race
			var header = new GameObject("HeaderSurvival");
			var next = Make<SurvivalNext>("SurvivalNext", header);
			// Own fills SurvivalNext's still empty fields with children, which creates the two
			// buttons whose sprites are named on the next line.
			Own(next);
			foreach (var b in new[] { next.button_home, next.button_next }) b.gameObject.AddComponent<UISprite>().spriteName = b.name;
			Own(Make<ColonSurvival>("ColonSurvival", header));
			// The whole header is registered as a single resource built once here.
			Engine.RegisterResource("HeaderSurvival", header);
		}

		/// <summary>
		/// Each atlas is a live object named after the atlas and registered under that name.
		/// </summary>
		static void Atlas(string name) => Engine.RegisterResource(name, Make<UIAtlas>(name).gameObject);
	}
}
