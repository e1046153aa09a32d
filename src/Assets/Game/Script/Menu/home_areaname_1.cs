/*
 * Shows the area-name sprite that matches the page centred in the scroll view, and replays its
 * tween each time the name changes.
 */
using UnityEngine;

public class home_areaname_1 : MonoBehaviour
{
	public static home_areaname_1 C;
	UISprite areaname;
	UITweener tween;
	public UICenterOnChild2 Center;
	int No = 0;

	void Awake ()
	{
		DebugCommon.Assert (C != null, "static設定2つめ" + gameObject.name);
		C = this;
		areaname = GetComponent<UISprite> ();
		tween = GetComponent<UITweener> ();
	}

	void Start ()
	{
		Center.Change += Onanime;
		Refresh (Save.C.GetAreaNo ());
	}

	void Onanime ()
	{
		// Page index plus one. Page 5 maps to 0 once enemy 32 has at least one star, and page 6
		// maps to 6.
		No = Center.No + 1;
		if (No == 6 && Save.C.GetEnemyStars (32) >= 1) {
			No = 0;
		}
		if(No==7){
			No=6;
		}

		Refresh (No);
	}

	void Refresh (int input)
	{
		// Skips the tween when the sprite already shows this name, so repeated Change events don't
		// restart it.
		if (areaname.spriteName == "home_areaname_" + input) {
			return;
		}
		areaname.spriteName = "home_areaname_" + input;

		tween.Reset ();
		tween.Play (true);
	}

}
