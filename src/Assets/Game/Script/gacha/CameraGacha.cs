/*
 * Keeps the scene's instance in the static C for other scripts.
 */
using UnityEngine;

public class CameraGacha : MonoBehaviour
{
	public static CameraGacha C;
	void Awake ()
	{
		DebugCommon.Assert (C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}
}
