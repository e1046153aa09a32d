/*
 * Reacts to user-data keys in four named parts of this object's sprite animation. Keys on effect1
 * and effect2 restart the hikari sprite, and effect3 plays the book button's get animation before
 * it settles into a looping wait animation. Keys on effect4 switch CameraResult between opening
 * and closing the enemy view. OnPartGet must run after the animation is set so the parts exist to
 * subscribe to.
 */
using UnityEngine;

public class UserdataCompBook : MonoBehaviour 
{

	SsPart effect1;
	SsPart effect2;
	SsPart effect3;
	SsPart effect4;

	public SsSprite hikari;
	public SsSprite compbook_button;

	bool ShowChara = false;
	bool effect4Delay = false;

	SsSprite sp;

	// Use this for initialization
	void Awake () 
	{
		sp = gameObject.GetComponent<SsSprite>();
	}

	public void OnPartGet()
	{
		effect1 = null;
		effect2 = null;
		effect3 = null;
		effect4 = null;
		effect1 = sp.GetPart("effect1");
		effect2 = sp.GetPart("effect2");
		effect3 = sp.GetPart("effect3");
		effect4 = sp.GetPart("effect4");

		// Parts missing from the current animation are skipped, so an animation may carry any
		// subset of the four.
		if(effect1 )
		{
			effect1.OnUserDataKey += OnEffect1Key;
		}
		if(effect2 )
		{
			effect2.OnUserDataKey += OnEffect2Key;
		}
		if(effect3 )
		{
			effect3.OnUserDataKey += OnEffect3Key;
		}
		if(effect4 )
		{
			effect4.OnUserDataKey += OnEffect4Key;
		}
	}
	public void OnEffect1Key( SsPart part, SsAttrValueInterface val )
	{
		hikari.AnimFrame = 0;
		hikari.Play();
	}	
	public void OnEffect2Key( SsPart part, SsAttrValueInterface val )
	{
		hikari.AnimFrame = 0;
		hikari.Play();
	}	
	public void OnEffect3Key( SsPart part, SsAttrValueInterface val )
	{
		compbook_button.Animation = SsAssetDatabase.C.GetAnime("compbook_button_get_anime_1_ssa");
		// The button's own UserdataSS rescans its parts because its animation has just changed.
		compbook_button.GetComponent<UserdataSS>().OnPartGet();
		compbook_button.AnimationFinished = delegate(SsSprite s) 
		{
			compbook_button.Animation = SsAssetDatabase.C.GetAnime("button_conpletebook_wait_anime_1_ssa");
			compbook_button.PlayCount = 0;
			compbook_button.Play();
		};
		compbook_button.AnimFrame = 0;
		compbook_button.PlayCount = 1;
		compbook_button.Play();
	}
	public void OnEffect4Key( SsPart part, SsAttrValueInterface val )
	{
		// Keys within 0.1 seconds of the last one handled are ignored until effect4On clears the
		// flag.
		if(effect4Delay)return;
		effect4Delay = true;
		Invoke("effect4On",0.1f);
		// Alternates: the first key opens the enemy view, the next closes it, and so on.
		if(ShowChara)
		{
			CameraResult.C.OnGetEnemyClose();
			ShowChara = false;
		}else{
			ShowChara = true;
			CameraResult.C.OnGetEnemyOpen();
		}

	}
	void effect4On()
	{
		effect4Delay = false;
	}

}
