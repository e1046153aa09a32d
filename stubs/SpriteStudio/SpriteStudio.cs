// Stand-in for the SpriteStudio player plug-in (SsSprite, SsAnimation, SsPart, SsAssetDatabase…): the art is missing,
// so every animation is a blank placeholder with frames and no parts.
using System.Collections.Generic;
using UnityEngine;

public enum SsAnimePlayDirection { Forward, Reverse }

public interface SsAttrValueInterface { }

public class SsUserDataKeyValue : SsAttrValueInterface
{
	public string String;
	public int Num;
}

public class SsPart
{
	public delegate void KeyCallback(SsPart part, SsAttrValueInterface value);
	public string Name;
	public KeyCallback OnUserDataKey; // keys come from the art, which is missing
	public static implicit operator bool(SsPart p) => !ReferenceEquals(p, null);
}

public class SsAnimation : Object
{
	public int FrameCount = 60, FPS = 30;
	public readonly List<SsPart> Parts = new List<SsPart>();
	public SsAnimation(string name) { this.name = name; }
}

// the animations a scene brings; GetAnime of an unknown name gives a new blank one of that name
public class SsAssetDatabase : MonoBehaviour
{
	public static SsAssetDatabase C;
	public List<SsAnimation> animeList = new List<SsAnimation>();

	void Awake() => C = this;
	public void AddAnime(SsAnimation anime) { if (!animeList.Contains(anime)) animeList.Add(anime); }
	public void AddAnimeList(List<SsAnimation> list) => list.ForEach(AddAnime);
	public SsAnimation GetAnime(string name) => animeList.Find(a => a.name == name) ?? new SsAnimation(name);
}

// plays its animation between _startAnimeFrame and _endAnimeFrame; still until Play() or a new Animation
[RequireComponent(typeof(Renderer))]
public class SsSprite : MonoBehaviour
{
	public delegate void AnimationCallback(SsSprite sprite);
	public AnimationCallback AnimationFinished;
	public float _animeFrame, _startAnimeFrame, _endAnimeFrame = 59f;
	public SsAnimePlayDirection PlayDirection;
	public bool fixedPlay, hFlip;
	SsAnimation anime;
	int playCount = 1, plays;
	bool playing, done;

	public SsAnimation Animation
	{
		get => anime ??= new SsAnimation(name);
		set
		{
			anime = value;
			_startAnimeFrame = 0f;
			_endAnimeFrame = value.FrameCount - 1;
			done = true;
			Play();
		}
	}
	// 0 loops; n plays n times, then AnimationFinished
	public int PlayCount { get => playCount; set { playCount = value; plays = 0; } }
	public float AnimFrame { get => _animeFrame; set { _animeFrame = value; done = false; } }
	public float StartFrame { get => _startAnimeFrame; set => _startAnimeFrame = value; }
	public float EndFrame { get => _endAnimeFrame; set => _endAnimeFrame = value; }
	bool reverse => PlayDirection == SsAnimePlayDirection.Reverse;

	// resumes; after the end it starts again from the first frame of its direction
	public void Play()
	{
		if (done) _animeFrame = reverse ? _endAnimeFrame : _startAnimeFrame;
		done = false;
		plays = 0;
		playing = true;
	}
	public void Pause() => playing = false;
	public bool IsPlaying() => playing;
	public SsPart GetPart(string name) => Animation.Parts.Find(p => p.Name == name);

	void Update()
	{
		if (!playing) return;
		float len = System.Math.Max(1f, _endAnimeFrame - _startAnimeFrame + 1f);
		float pos = (reverse ? _endAnimeFrame - _animeFrame : _animeFrame - _startAnimeFrame)
			+ (fixedPlay ? Time.unscaledDeltaTime : Time.deltaTime) * Animation.FPS;
		if (pos >= len)
		{
			plays += (int)(pos / len);
			pos %= len;
			if (playCount > 0 && plays >= playCount)
			{
				_animeFrame = reverse ? _startAnimeFrame : _endAnimeFrame;
				playing = false;
				done = true;
				AnimationFinished?.Invoke(this);
				return;
			}
		}
		_animeFrame = reverse ? _endAnimeFrame - pos : _startAnimeFrame + pos;
	}
}
