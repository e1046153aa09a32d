/*
 * Registers a single static instance and opens Dialog's colon-use offering when clicked.
 */
using UnityEngine;




public class LifeButton : MonoBehaviour 
{
	public static LifeButton C;

	// Use this for initialization

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}

	void OnClick () 
	{
		Dialog.C.SetColonUseOffering();
	}

}
