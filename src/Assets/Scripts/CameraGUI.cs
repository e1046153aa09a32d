/*
 * Shows the slow-motion banner. ShowSlowMotion activates and plays the animation with the crazy
 * brake sound, calls Save.C.SetSlowmotion after 0.5 s and hides the banner after 1 s. Awake starts
 * the banner hidden and, when the area number is 0, parents the HeaderSurvival prefab here at
 * local x 480 with unit scale.
 */
using UnityEngine;

public class CameraGUI : MonoBehaviour
{
	public static CameraGUI C;
	
	public Animator bg;

	// Use this for initialization
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		
		hide();
		
		// サバイバルの時だけロゴを表示させる
		if (Save.C.GetAreaNo() == 0) {
			GameObject headerPrefab =	(GameObject)Resources.Load("HeaderSurvival");
			var header = Instantiate(headerPrefab) as GameObject;
			
			header.transform.parent = transform;
			// 座標修正
			header.transform.LocalPosition(480, 0, 0);
			// スケール修正
			header.transform.ScaleSet(1, 1, 1);
		}
	}
	
	public void ShowSlowMotion()
	{
		bg.gameObject.SetActive(true);
		bg.Play("slowmotion");
		
		SE.C.SEcrazybrake.Play();
		Invoke("slow",0.5f);
		Invoke("hide", 1);
	}
	
	void slow()
	{
		Save.C.SetSlowmotion();
	}
	
	void hide()
	{
		bg.gameObject.SetActive(false);
	}
}
