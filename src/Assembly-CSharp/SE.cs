/*
 * Holds the sound effects through the static C and, at Awake, maps each child's name to its
 * AudioSource in SEdic. Through BGM.C it lowers every music track to 0.3 during results and
 * restores them to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class SE : MonoBehaviour
{
	public static SE C;
	public AudioSource SEP_Poo_SE_Chakuchi_Light, SEbrake, SEcrazybrake, SEtap_alert2, SErun1, SEgaya, SEgaya2,
		SEwin, SEkamisama4, SEgake, SEtin, SEareaclear, SEjump1, SEitem_get;
	// アニメのサウンドキー → 子のAudioSource(オブジェクト名)
	public Dictionary<string, AudioSource> SEdic = new Dictionary<string, AudioSource>();

	//初期化
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		foreach(Transform child in transform)
		{
			// When children share a name, only the last one stays in SEdic.
			SEdic[child.name] = child.GetComponent<AudioSource>();
		}
	}

	//リザルト中はBGMを下げる
	public void OnResultVolume()
	{
		BGM.C.SetVolume(0.3f);
	}

	public void OnResetVolume()
	{
		BGM.C.SetVolume(1f);
	}
}
