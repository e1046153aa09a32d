/*
 * Shows a flash sprite when the animation's "flash" part reaches a user-data key, and plays sounds
 * named by "sound" keys, logging both. OnPartGet subscribes to those parts, either from Start when
 * StartPartGet is set or when called from outside. Sound false skips the sound part.
 */
using UnityEngine;
using System;

public class Userdataflash : MonoBehaviour {

	
	SsSprite sp;
	
	SsPart soundpart;
	SsPart flashpart;
	
	public bool StartPartGet = false;
	public bool Sound = true;
	
	public SsSprite flash;

	bool flashflg;

	// Use this for initialization
	void Awake () 
	{
		sp = gameObject.GetComponent<SsSprite>();
		// When the flash finishes it resets, hides itself and clears flashflg so the next flash
		// key can fire.
		flash.AnimationFinished = delegate(SsSprite ss) 
		{
			flash.AnimFrame = 0;
			flash.gameObject.SetActive(false);
			flashflg = false;
		};
	}
	void Start () 
	{
		if(StartPartGet)
		{
			OnPartGet();
		}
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
			}
		}

		flashpart = null;
		
		flashpart = sp.GetPart("flash");
		if(flashpart )
		{
			flashpart.OnUserDataKey += OnFlashKey;
		}

	}
	void OnFlashKey( SsPart part, SsAttrValueInterface val )
	{
		// While one flash is playing, further flash keys are ignored.
		if(flashflg){ return; }
		flashflg = true;
		var v = val as SsUserDataKeyValue;
		UnityEngine.Debug.Log("flash::" + v.String + "::" + v.Num, this);

		flash.gameObject.SetActive(true);
		flash.Play();
		
	}
	public void OnSoundKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;
		if(SE.C.SEdic[v.String].isPlaying)
		{
			return;
		}
		SE.C.SEdic[v.String].Play();
		UnityEngine.Debug.Log("Sound::" + v.String + "::" + v.Num, this);
		
	}

}
