/*
 * Provides two tab buttons for the compendium screen. On enable each shows its NEW badge from a
 * stored flag, kept in Save for characters and in Prize for prizes. HideNew clears the flag and
 * the badge only while the badge is visible, and a click opens the character or prize page.
 */
using UnityEngine;

public class ButtonChara : MonoBehaviour
{
	public static ButtonChara C; 
	public GameObject NEW;

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}
	
	void OnEnable()
	{
		NEW.gameObject.SetActive(Save.C.GetCharaTabNew());
	}
	
	public void HideNew()
	{
		if(NEW.activeSelf)
		{
			Save.C.SetCharaTabNew(false);
			NEW.gameObject.SetActive(false);
		}
	}

	void OnClick()
	{
		CompBookScreen.C.OnCompPage();
	}
}

public class ButtonPrize : MonoBehaviour
{
	public static ButtonPrize C; 
	public GameObject NEW;

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}
	
	void OnEnable()
	{
		NEW.gameObject.SetActive(Prize.C.GetPrizeTabNew());
	}
	
	
	public void HideNew()
	{
		if(NEW.activeSelf)
		{
			Prize.C.SetPrizeTabNew(false);
			NEW.gameObject.SetActive(false);
		}
	}
	
	void OnClick()
	{
		CompBookScreen.C.OnPrizePage();
	}
}
