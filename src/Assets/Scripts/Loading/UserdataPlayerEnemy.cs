/*
 * Drives the player and enemy sprite from user-data keys in five named parts of its current
 * animation: sound, go to, loop, EntryEffect and SmokeIkipart. OnPartGet fetches those parts again
 * and subscribes to whichever exist, and Goto calls it after each animation switch, since the new
 * animation has its own parts. Effect sprites are activated for their animation and deactivated
 * with frame reset when it finishes.
 */
using UnityEngine;

public class UserdataPlayerEnemy : MonoBehaviour {

	SsSprite sp;

	public SsSprite efect3;

	public SsSprite SmokeIki;

	SsPart soundpart;
	SsPart gotopart;
	SsPart Looppart;
	SsPart EntryEffectpart;
	SsPart SmokeIkipart;

	public PlayerEnemy Player;

	string Ustring;
	int UNum;

	// Use this for initialization
	void Awake () 
	{
		sp = gameObject.GetComponent<SsSprite>();
	}

	public void OnPartGet()
	{
		// Fetches the sprite again so this works even if called before Awake.
		sp = gameObject.GetComponent<SsSprite>();

		soundpart = null;
		gotopart = null;
		Looppart = null;
		EntryEffectpart = null;
		SmokeIkipart = null;

		soundpart = sp.GetPart("sound");
		gotopart = sp.GetPart("go to");
		Looppart = sp.GetPart("loop");
		EntryEffectpart = sp.GetPart("EntryEffect");
		SmokeIkipart = sp.GetPart("SmokeIkipart");

		if(soundpart )
		{
			soundpart.OnUserDataKey += OnSoundKey;
		}

		if(gotopart )
		{
			gotopart.OnUserDataKey += OnGotoKey;

		}

		if(Looppart )
		{
			Looppart.OnUserDataKey += OnLoopKey;

		}
		if(EntryEffectpart )
		{
			EntryEffectpart.OnUserDataKey += OnEntryEffectKey;

		}
		if(SmokeIkipart )
		{
			SmokeIkipart.OnUserDataKey += OnSmokeIkiKey;

		}
	}
	public void OnGotoKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;
		Ustring = v.String;
		UNum = v.Num;
		// The switch is put off: the current animation finishes one more play, then Goto loads the
		// target.
		sp.PlayCount = 1;
		sp.AnimationFinished = Goto;

	}

	void Goto(SsSprite sss)
	{
		sp.Animation = SsAssetDatabase.C.GetAnime(Ustring + "_ssa");
		sp.AnimFrame = 0;
		// The key's number becomes the play count of the target animation.
		sp.PlayCount = UNum;
		OnPartGet();
	}

	public void OnLoopKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;
		// Returns early when already on the target frame, so a key read again does not set the
		// frame again.
		if((int)sp.AnimFrame == v.Num)
		{
			return;
		}
		// Jumps back to the frame in the key's number, making a loop inside the animation.
		sp.AnimFrame = v.Num;
	}

	public void OnEntryEffectKey( SsPart part, SsAttrValueInterface val )
	{
		entry_effect();
	}

	void entry_effect()
	{
		efect3.gameObject.SetActive(true);
		efect3.Animation = SsAssetDatabase.C.GetAnime("effect_entry_anime_1_ssa");
		efect3.AnimFrame = 0;
		efect3.Play();
		efect3.AnimationFinished = Efect3Off;

	}
	void Efect3Off(SsSprite sss)
	{
		efect3.AnimFrame = 0;
		efect3.gameObject.SetActive(false);
	}

	public void OnSmokeIkiKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;
		SmokeIki.gameObject.SetActive(true);
		// The key's string picks the smoke animation, with "_ssa" appended.
		SmokeIki.Animation = SsAssetDatabase.C.GetAnime(v.String + "_ssa");
		SmokeIki.AnimFrame = 0;
		SmokeIki.Play();
		SmokeIki.AnimationFinished = SmokeIkiOff;
	}
	void SmokeIkiOff(SsSprite sss)
	{
		SmokeIki.AnimFrame = 0;
		SmokeIki.gameObject.SetActive(false);
	}

	public void OnSoundKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;
		
		// The key's string selects the sound in SE's table, and a sound already playing is not
		// started again.
		if(SE.C.SEdic[v.String].isPlaying)
		{
			return;
		}
		SE.C.SEdic[v.String].Play();
	}
}
