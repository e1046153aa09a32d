/*
 * Cycles this object's sprite through wait, run and win animations whose names get "_ssa"
 * appended. Wait plays 3 times and then hands over to Run if a run name was given, otherwise it
 * keeps looping. Run plays 6 times and then goes to Win, or back to Wait if the win name is empty.
 * Win plays 4 times, or only once when its "go to" part exists, whose key then jumps to another
 * animation before going back to Wait.
 */
using UnityEngine;

public class UserdataLeftPage : MonoBehaviour 
{

	SsSprite sp;
	SsPart gotopart;
	SsPart Looppart;

	string Ustring = string.Empty;
	string _wait = string.Empty;
	string _run = string.Empty;
	string _win = string.Empty;
	int _EndAnimeFrame = 0;

	// Use this for initialization
	void Awake () 
	{
		sp = gameObject.GetComponent<SsSprite>();
	}

	/// <summary>
	/// EndAnimeFrame of 0 leaves the end frame of the goto animation unchanged.
	/// </summary>
	public void OnAnimeChange ( string wait, string run, string win, int EndAnimeFrame = 0 )
	{	
		_wait = wait;
		_run = run;
		_win = win;
		_EndAnimeFrame = EndAnimeFrame;
		gotopart = null;


		Wait (sp); 
	}

	void Wait( SsSprite sss ) 
	{
		sp.PlayCount = 3;
		// For example, a wait name of "chara_wait" loads "chara_wait_ssa".
		sp.Animation = SsAssetDatabase.C.GetAnime(_wait + "_ssa");
		sp.AnimFrame = 0;
		sp.Play();
		if(_run != string.Empty)
		{
			sp.AnimationFinished = Run;
		}else{
			// With no run animation, count 0 keeps the wait animation on its own.
			sp.PlayCount = 0;
		}

	}

	void Run( SsSprite sss ) 
	{
		sp.PlayCount = 6;
		sp.Animation = SsAssetDatabase.C.GetAnime(_run + "_ssa");
		sp.AnimFrame = 0;
		sp.Play();
		if(_win != string.Empty)
		{
			sp.AnimationFinished = Win;
		}else{
			sp.AnimationFinished = Wait;
		}
	}

	void Win( SsSprite sss )
	{
		sp.Animation = SsAssetDatabase.C.GetAnime(_win+"_ssa");
		sp.AnimFrame = 0;
		sp.AnimationFinished = Wait;
		sp.PlayCount = 4;
		sp.Play();
		
		Ustring = string.Empty;
		gotopart = null;
		gotopart = sp.GetPart("go to");
		
		if(gotopart )
		{
			sp.PlayCount = 1;
			gotopart.OnUserDataKey += OnGotoKey;

		}
		
	}

	
	/// <summary>
	/// The key's string names the next animation; it plays once and then goes back to Wait.
	/// </summary>
	void OnGotoKey( SsPart part, SsAttrValueInterface val )
	{
		var v = val as SsUserDataKeyValue;
		Ustring = v.String;
		sp.Animation = SsAssetDatabase.C.GetAnime(Ustring + "_ssa");
		sp.AnimFrame = 0;
		sp.PlayCount = 1;
		if(_EndAnimeFrame != 0)
		{
			sp.EndFrame = _EndAnimeFrame;
		}
		sp.Play();
		sp.AnimationFinished = Wait;
		gotopart = null;

	}
}
