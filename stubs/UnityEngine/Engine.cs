// Stand-in for Unity's player loop, scene loader and message dispatch (engine not here); the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due; }
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<GameObject> pending = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<(Object o, float due)> doomed = new List<(Object, float)>();
		static readonly List<(string name, bool additive, AsyncOperation op)> loads = new List<(string, bool, AsyncOperation)>();
		static readonly Dictionary<Type, Dictionary<string, (MethodInfo mi, Action<object> fast)>> methods = new Dictionary<Type, Dictionary<string, (MethodInfo, Action<object>)>>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		internal static readonly List<string> clicks = new List<string>();
		static int building;
		static bool busy;
		static System.DateTime start = System.DateTime.Now;
		static double clock;

		public static Action<string> Output = Console.WriteLine;
		public static event Action Tweens;
		public static string Language = Environment.GetEnvironmentVariable("LANG") ?? "";
		public static System.TimeSpan ClockOffset; // the phone's clock set on by the host or a test (time while the game was closed); Reset keeps it
		public static System.DateTime Now => start.AddSeconds(clock) + ClockOffset;
		public static IEnumerable<GameObject> Objects => all.Where(g => !g.asset).ToList();
		public static bool Kept(GameObject g) => g.transform.parent != null ? Kept(g.transform.parent.gameObject) : g.keep; // kept across scenes, as its root is

		public static void RegisterScene(string name, Action build) => scenes[name] = build;
		public static void RegisterResource(string path, Object asset)
		{
			resources[path] = asset;
			if (asset is GameObject g) MarkAsset(g);
		}
		static void MarkAsset(GameObject g) { g.asset = true; foreach (Transform t in g.transform) MarkAsset(t.gameObject); }
		public static void Compose(Action build) { bool was = busy; busy = true; Build(build, true); if (!was) Flush(); }
		public static void ClickGui(string text) => clicks.Add(text);
		public static void Quit() => Broadcast("OnApplicationQuit", null);
		public static void Focus(bool focus) => Broadcast("OnApplicationFocus", focus);
		public static void Wait(float seconds) { for (int i = (int)System.Math.Ceiling(seconds * 30 - 1e-3); i > 0; i--) Step(); }

		public static void Reset()
		{
			foreach (var m in Behaviours()) if (m.awoken && !m.destroyed) Call(m, "OnDestroy"); // the old game's objects let go of statics
			foreach (var g in all) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			all.Clear(); pending.Clear(); invokes.Clear(); scenes.Clear(); resources.Clear(); doomed.Clear(); loads.Clear(); queued.Clear(); touching.Clear(); clicks.Clear();
			building = 0; busy = false; Tweens = null; start = System.DateTime.Now; clock = 0;
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f; Time.frameCount = 0;
			Application.loadedLevelName = ""; Screen.width = 1136; Screen.height = 640; Input.mousePosition = Vector3.zero;
		}

		public static void Step(float seconds = 1f / 30f)
		{
			busy = true;
			Time.unscaledDeltaTime = seconds; Time.deltaTime = seconds * Time.timeScale; Time.time += Time.deltaTime; Time.frameCount++; clock += seconds;
			var mbs = Behaviours();
			// A Start declared as IEnumerator is only invoked here, which makes its iterator
			// without running its body; Unity runs such a Start as a coroutine.
			foreach (var m in mbs) if (m.on && !m.started && !m.destroyed) { m.started = true; Call(m, "Start"); }
			foreach (var m in mbs) if (m.on && m.started && !m.destroyed) Call(m, "Update");
			foreach (var i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
				if (invokes.Remove(i) && !i.target.destroyed) Call(i.target, i.method);
			foreach (var m in mbs) if (m.routines.Count > 0) foreach (var r in m.routines.ToList()) if (m.routines.Contains(r) && r.frame != Time.frameCount) Resume(r);
			Tweens?.Invoke();
			// Trigger messages come after Update, invokes, coroutines and tweens in each Step;
			// Unity sends them in its physics step, before Update.
			Triggers();
			foreach (var m in mbs) if (m.on && !m.destroyed) Call(m, "OnGUI");
			clicks.Clear();
			foreach (var d in doomed.Where(d => d.due <= Time.time).ToList()) { doomed.Remove(d); Kill(d.o); }
			foreach (var l in loads.ToList())
				if (++l.op.frames >= 2) { loads.Remove(l); Load(l.name, l.additive); l.op.progress = 1; l.op.isDone = true; }
				else l.op.progress = 0.9f;
			Flush();
		}
		static readonly List<(string name, bool additive)> queued = new List<(string, bool)>();
		static void Flush()
		{
			busy = true;
			while (queued.Count > 0) { var q = queued[0]; queued.RemoveAt(0); Load(q.name, q.additive); }
			busy = false;
		}

		static List<T> Live<T>() where T : Component
		{
			var list = new List<T>();
			foreach (var g in all) if (!g.pending && !g.asset) foreach (var c in g.components) if (c is T t) list.Add(t);
			return list;
		}
		static List<MonoBehaviour> Behaviours() => Live<MonoBehaviour>();
		static void Broadcast(string method, object arg) { foreach (var m in Behaviours()) if (!m.destroyed) Call(m, method, arg); }

		// scenes
		internal static AsyncOperation LoadLevel(string name, bool additive, bool async)
		{
			if (async) { var op = new AsyncOperation(); loads.Add((name, additive, op)); return op; }
			queued.Add((name, additive));
			if (!busy) Flush();
			return null;
		}
		static void Load(string name, bool additive)
		{
			Output("load scene " + name + (additive ? " (additive)" : ""));
			if (!additive)
			{
				Application.loadedLevelName = name;
				foreach (var g in all.Where(g => g.transform.parent == null && !g.keep && !g.asset && !g.destroyed).ToList()) Kill(g);
			}
			scenes.TryGetValue(name, out var build);
			Build(build, true);
		}
		static void Build(Action build, bool fill)
		{
			int from = pending.Count;
			building++;
			try { build?.Invoke(); if (fill) Fill(from); }
			finally { building--; }
			if (building > 0) return;
			var made = pending.ToList(); pending.Clear();
			made.ForEach(g => g.pending = false);
			foreach (var g in made) foreach (var c in g.components.ToList()) Refresh(c);
		}
		internal static void Created(GameObject g) { all.Add(g); if (building > 0) { g.pending = true; pending.Add(g); } }

		// scene references: fields the builder left null are found by name or made as child objects
		static readonly Dictionary<GameObject, int> depth = new Dictionary<GameObject, int>();
		/// <summary>
		/// Unity leaves an unassigned serialized reference null. Here each public or
		/// [SerializeField] reference field left null gets a live object that has the field's name,
		/// or else a new child object of that name. An empty reference array gets three such
		/// children. Made children are filled in turn, down to three levels.
		/// </summary>
		static void Fill(int from)
		{
			depth.Clear();
			for (int i = from; i < pending.Count; i++)
			{
				var g = pending[i];
				int d = depth.TryGetValue(g, out var x) ? x : 0;
				if (d >= 3 || g.asset) continue;
				foreach (var c in g.components.ToList().Where(c => c is MonoBehaviour && c.GetType().Assembly != typeof(Engine).Assembly))
					for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))) FillField(c, f, from, d);
			}
		}
		static bool Referable(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
		static void FillField(Component c, FieldInfo f, int from, int d)
		{
			var t = f.FieldType;
			if (t.IsArray && Referable(t.GetElementType()))
			{
				if (f.GetValue(c) is Array a && a.Length > 0) return;
				var arr = Array.CreateInstance(t.GetElementType(), 3);
				for (int i = 0; i < 3; i++) arr.SetValue(Child(c, f.Name + i, t.GetElementType(), d), i);
				f.SetValue(c, arr);
			}
			else if (Referable(t) && f.GetValue(c) as Object == null)
				f.SetValue(c, Named(c.transform, f.Name, t, from) ?? Child(c, f.Name, t, d));
		}
		static object Part(GameObject g, Type t) => t == typeof(GameObject) ? g : g.GetComponent(t);
		static IEnumerable<GameObject> Tree(Transform t) => new[] { t.gameObject }.Concat(t.children.SelectMany(Tree));
		static object Named(Transform owner, string name, Type t, int from)
		{
			var live = Tree(owner).Concat(pending.Skip(from).Where(g => !g.auto)).Concat(all.Where(g => !g.auto)).Where(g => !g.destroyed && !g.asset).ToList();
			return live.Where(g => g.name == name).Select(g => Part(g, t)).FirstOrDefault(p => p != null);
		}
		static object Child(Component owner, string name, Type t, int d)
		{
			if (t.IsAbstract) return null;
			var g = new GameObject(name) { auto = true };
			depth[g] = d + 1;
			g.transform.SetParent(owner.transform, false);
			return t == typeof(GameObject) ? g : t == typeof(Transform) ? g.transform : g.GetComponent(t) ?? g.AddComponent(t);
		}

		// lifecycle
		internal static void Refresh(Component c)
		{
			if (!(c is MonoBehaviour m) || m.destroyed) return;
			var g = m.gameObject;
			if (g.pending || g.asset) return;
			if (g.activeInHierarchy && !m.awoken) { m.awoken = true; Call(m, "Awake"); }
			bool want = g.activeInHierarchy && m.enabled && !m.destroyed;
			if (!g.activeInHierarchy) m.routines.Clear();
			if (want == m.on) return;
			m.on = want;
			Call(m, want ? "OnEnable" : "OnDisable");
		}
		internal static void RefreshTree(GameObject g)
		{
			foreach (var c in g.components.ToList()) Refresh(c);
			foreach (var t in g.transform.children.ToList()) RefreshTree(t.gameObject);
		}
		internal static void Destroy(Object o, float t)
		{
			if (o is GameObject g && g.asset) return;
			doomed.Add((o, Time.time + t));
		}
		static void Kill(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (var b in Tree(g.transform).SelectMany(x => x.components.OfType<MonoBehaviour>()).ToList()) Off(b);
				foreach (var c in g.components.Skip(1).ToList()) Kill(c);
				foreach (var t in g.transform.children.ToList()) Kill(t.gameObject);
				g.transform.SetParent(null, false);
				g.destroyed = g.transform.destroyed = true; all.Remove(g);
				return;
			}
			if (o is MonoBehaviour m)
			{
				m.routines.Clear(); invokes.RemoveAll(i => i.target == m);
				Off(m);
				if (m.awoken) Call(m, "OnDestroy");
			}
			o.destroyed = true;
		}
		static void Off(MonoBehaviour m) { if (m.on) { m.on = false; Call(m, "OnDisable"); } }

		// copies
		internal static Object Clone(Object o)
		{
			var src = o as GameObject ?? ((Component)o).gameObject;
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject copy;
			try
			{
				copy = Copy(src, null, map);
				copy.name = src.name + "(Clone)";
				foreach (var kv in map.Where(kv => kv.Key is Component && !(kv.Key is Transform)).ToList())
					for (var t = kv.Key.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (t != typeof(MonoBehaviour)) f.SetValue(kv.Value, Remap(f.GetValue(kv.Key), map));
			}
			finally { building--; }
			Build(null, false);
			return o is GameObject ? copy : map[o];
		}
		static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(s.name) { self = s.self };
			map[s] = g; map[s.transform] = g.transform;
			g.transform.localPosition = s.transform.localPosition; g.transform.localScale = s.transform.localScale; g.transform.localRotation = s.transform.localRotation;
			g.transform.SetParent(parent, false);
			foreach (var c in s.components.Skip(1).Where(c => !c.destroyed)) map[c] = g.Attach(c.GetType());
			foreach (Transform t in s.transform) Copy(t.gameObject, g.transform, map);
			return g;
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object u && map.TryGetValue(u, out var n)) return n;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			return v;
		}

		// messages by reflection
		internal static object Call(object target, string method, object arg = null)
		{
			var type = target.GetType();
			if (!methods.TryGetValue(type, out var known)) methods[type] = known = new Dictionary<string, (MethodInfo, Action<object>)>();
			if (!known.TryGetValue(method, out var h))
			{
				MethodInfo mi = null;
				for (var t = type; t != null && mi == null; t = t.BaseType)
					mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				var o = Expression.Parameter(typeof(object));
				var plain = mi != null && mi.GetParameters().Length == 0 && mi.ReturnType == typeof(void);
				known[method] = h = (mi, plain ? Expression.Lambda<Action<object>>(Expression.Call(Expression.Convert(o, type), mi), o).Compile() : null);
			}
			if (h.fast != null) { h.fast(target); return null; }
			if (h.mi == null) return null;
			var ps = h.mi.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return h.mi.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		// coroutines
		internal static Coroutine Start(MonoBehaviour m, IEnumerator e, string method)
		{
			var r = new Coroutine { owner = m, method = method, frame = Time.frameCount };
			if (e == null || !m.gameObject.activeInHierarchy) { Output("Coroutine " + method + " couldn't be started on " + m.name); r.done = true; return r; }
			r.stack.Add(e); m.routines.Add(r);
			Resume(r);
			return r;
		}
		static void Resume(Coroutine r)
		{
			if (r.until > Time.time || r.op != null && !r.op.isDone || r.inner != null && !r.inner.done && r.inner.owner.routines.Contains(r.inner)) return;
			r.until = 0; r.op = null; r.inner = null;
			while (true)
			{
				var e = r.stack[r.stack.Count - 1];
				bool more = e.MoveNext();
				if (!r.owner.routines.Contains(r)) return;
				if (!more)
				{
					r.stack.RemoveAt(r.stack.Count - 1);
					if (r.stack.Count > 0) continue;
					r.done = true; r.owner.routines.Remove(r); return;
				}
				switch (e.Current)
				{
					case WaitForSeconds w: r.until = Time.time + w.seconds; return;
					case AsyncOperation op: r.op = op; return;
					case Coroutine c: r.inner = c; return;
					case IEnumerator n: r.stack.Add(n); continue;
					// Any other yielded value, null included, resumes on the next Step, so a wait
					// that Unity ties to the end of the frame or to the physics step lasts one
					// whole frame here.
					default: return;
				}
			}
		}

		// triggers between overlapping enabled box colliders, one of them on an object with a Rigidbody
		static void Triggers()
		{
			var boxes = Live<BoxCollider>().Where(b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy).ToList();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			// No isTrigger flag is checked here: any overlap with a box on an object that has a
			// Rigidbody sends trigger messages, whereas Unity needs one of the pair to be a
			// trigger.
			foreach (var a in boxes.Where(b => b.GetComponent<Rigidbody>() != null).ToList())
				foreach (var b in boxes)
					if (a != b && !now.Contains((b, a)) && a.Overlaps(b)) now.Add((a, b));
			foreach (var p in now) Touch(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2))) Touch(p, "OnTriggerExit");
			touching = now;
		}
		static void Touch((BoxCollider a, BoxCollider b) p, string message)
		{
			if (!p.a.destroyed && !p.b.destroyed) p.a.gameObject.SendMessage(message, p.b);
			if (!p.a.destroyed && !p.b.destroyed) p.b.gameObject.SendMessage(message, p.a);
		}
	}
}
