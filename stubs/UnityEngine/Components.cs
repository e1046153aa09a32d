// Stand-in for Unity's built-in components Camera, Renderer, colliders, Animator, Animation and AudioSource, and the assets Material, Texture and Shader (engine not here).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;
		public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset; // the scroll kept; nothing draws here
	}

	public enum TextureWrapMode { Repeat, Clamp }
	public class Texture : Object { public TextureWrapMode wrapMode; }
	public class Texture2D : Texture { }
	public class Shader : Object { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal bool Overlaps(BoxCollider o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			Vector3 ha = Vector3.Scale(transform.lossyScale, size) / 2, hb = Vector3.Scale(o.transform.lossyScale, o.size) / 2;
			return System.Math.Abs(a.x - b.x) <= System.Math.Abs(ha.x) + System.Math.Abs(hb.x) && System.Math.Abs(a.y - b.y) <= System.Math.Abs(ha.y) + System.Math.Abs(hb.y);
		}
	}

	public class Rigidbody : Component { }

	public class Animator : Behaviour
	{
		public readonly List<string> triggers = new List<string>();
		public string state;
		public void Play(string name) => state = name;
		public void SetTrigger(string name) => triggers.Add(name);
	}

	public class Animation : Behaviour
	{
		public string playing;
		public bool Play(string name) { playing = name; return true; }
	}

	// no sound data: a looping source plays until stopped, any other for a nominal second
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool loop;
		System.DateTime end;
		bool playing;
		public bool isPlaying => playing && (loop || Engine.Now < end);
		public void Play() { playing = true; end = Engine.Now.AddSeconds(1); }
		public void Stop() => playing = false;
	}
}
