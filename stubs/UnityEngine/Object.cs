// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour (engine not here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string _name;
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, null) || a.destroyed ? ReferenceEquals(b, null) || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().Name + ")";
		public static void Destroy(Object o, float t = 0f) => Engine.Destroy(o, t);
		public static void DontDestroyOnLoad(Object o) { if (o is Component c) o = c.gameObject; if (o is GameObject g) g.keep = true; }
		public static Object Instantiate(Object o) => Engine.Clone(o);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, pending, asset, auto, self = true;
		public GameObject(string name) { this.name = name; Engine.Created(this); AddComponent<Transform>(); }
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy; self = value;
			if (was != activeInHierarchy) Engine.RefreshTree(this);
		}
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public T GetComponent<T>() where T : class
		{
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}
		public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = Attach(t);
			Engine.Refresh(c);
			return c;
		}
		internal Component Attach(Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this; components.Add(c);
			return c;
		}
		public void SendMessage(string method, object arg = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
		{
			// The options argument is ignored: every live component is passed to Engine.Call
			// whether or not it has the method, while Unity with RequireReceiver logs an error
			// when no component has it.
			foreach (var c in components.ToArray()) if (!c.destroyed) Engine.Call(c, method, arg);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Renderer renderer => gameObject.renderer;
		public Camera camera => gameObject.camera;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type t) => gameObject.GetComponent(t);
		public T[] GetComponents<T>() where T : class => gameObject.components.Where(c => !c.destroyed).OfType<T>().ToArray();
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled { get => _enabled; set { if (_enabled == value) return; _enabled = value; Engine.Refresh(this); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, on;
		internal readonly List<Coroutine> routines = new List<Coroutine>();
		public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.Invocation { target = this, method = method, due = Time.time + time });
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.target == this);
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.target == this && i.method == method);
		public Coroutine StartCoroutine(IEnumerator e) => Engine.Start(this, e, null);
		public Coroutine StartCoroutine(string method, object arg = null) => Engine.Start(this, Engine.Call(this, method, arg) as IEnumerator, method);
		public void StopCoroutine(IEnumerator e) => routines.RemoveAll(r => r.stack[0] == e);
		public void StopCoroutine(string method) => routines.RemoveAll(r => r.method == method);
		public void StopAllCoroutines() => routines.Clear();
	}
}
