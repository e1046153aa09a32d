/*
 * Generic user-data handler for a sprite animation: plays sounds named by "sound" keys, jumps
 * frames on "loop" keys and switches animation on "go to" keys. OnPartGet subscribes to the parts
 * of the current animation, and both OnAnimeChange and Goto call it after changing the animation.
 * StartPartGet makes Start run it once, and Sound false skips the sound part entirely.
 */
using UnityEngine;

public class UserdataSS : MonoBehaviour 
{

	SsSprite sp;

	SsPart soundpart;
	SsPart gotopart;
	SsPart Looppart;

	public bool StartPartGet = false;
	public bool Sound = true;
	bool soundget = false;

	string Ustring;
	int UNum;
	// Use this for initialization

	void Awake()
	{
		sp = gameObject.GetComponent<SsSprite>();
	}
	void Start () 
	{
		if(StartPartGet)
		{
			OnPartGet();
		}
	}

	/// <summary>
	/// The name is used as given, without "_ssa"; count defaults to 0.
	/// </summary>
	public void OnAnimeChange( string AnimeName, int count=0 )
	{
		sp.Animation = SsAssetDatabase.C.GetAnime(AnimeName);
		OnPartGet();
		sp.PlayCount = count;
		sp.Play();
	}

	public void OnPartGet()
	{
		if(Sound)
		{
			soundpart = null;
			soundpart = sp.GetPart("sound");
			if(soundpart)
			{
				soundpart.OnUserDataKey += OnSoundKey;
				// soundget records a live sound subscription so OnLoopKey can drop it once.
				soundget = true;
			}

		}

		gotopart = null;
		Looppart = null;


		gotopart = sp.GetPart("go to");
		Looppart = sp.GetPart("loop");

		if(gotopart )
		{
			gotopart.OnUserDataKey += OnGotoKey;

		}
		if(Looppart )
		{
			Looppart.OnUserDataKey += OnLoopKey;

		}
	}
	void OnGotoKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;

		Ustring = v.String;
		UNum = v.Num;
		// Goto runs 0.1 seconds later through Invoke, loading the key's string plus "_ssa" with
		// the key's number as play count.
		Invoke("Goto",0.1f);

	}

	void Goto()
	{
		sp.Animation = SsAssetDatabase.C.GetAnime(Ustring + "_ssa");
		sp.AnimFrame = 0;
		sp.PlayCount = UNum;
		OnPartGet();
		sp.Play();
	}

	public void OnLoopKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;
		if((int)sp.AnimFrame == v.Num)
		{
			return;
		}
		sp.AnimFrame = v.Num;
		// After the first loop jump the sound handler is dropped, so sound keys in the looped
		// frames play only on the first pass until OnPartGet runs again.
		if(soundget)
		{

			soundpart.OnUserDataKey -= OnSoundKey;
			soundget = false;
		}
	}


	public void OnSoundKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;
		
		if(SE.C.SEdic[v.String].isPlaying)
		{
			return;
		}
		SE.C.SEdic[v.String].Play();
	}

}
