/*
 * Runs the normal brake button. A press advances the tutorial, calls
 * PanelSpriteStudio.C.OnNormalBrake, zooms the camera in, plays the sound and starts MaterUp
 * filling the meter. A release, or the player-stop event subscribed in Start, stops the fill,
 * starts MaterDown, zooms out, disables the collider and swaps in the used sprite.
 */
using UnityEngine;
using System.Collections;

public class BrakeNormal : MonoBehaviour
{
	public static BrakeNormal C;
	public UISprite game_brake_mater;
	public UISprite Background;
	
	BoxCollider box;
	
	private void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		box = GetComponent<BoxCollider>();
	}
	
	private void Start()
	{
		PanelSpriteStudio.C.AcPlayerSpeedZERO += SpeedZERO;
	}
	
	// Announce画面でボタン押下
	public void OnPress(bool input)
	{
		if (input) {
			GameMaster.C.SetTutorialNext();
			PanelSpriteStudio.C.OnNormalBrake();
			CameraView.C.OnCameraZoomUp();
			SE.C.SEbrake.Play();
			StartCoroutine("MaterUp"); 
		} else if (box.enabled) {
			OnNormalBrakeRelease();
		}
	}
	
	// プレイヤー停止イベントが呼ばれた時
	void SpeedZERO()
	{
		OnNormalBrakeRelease();
	}
	
	void ButtonWhite()
	{
		Background.color = new Color(1, 1, 1);
	}
	
	public void OnNormalBrakeRelease()
	{
		StopCoroutine("MaterUp"); 
		StartCoroutine("MaterDown");
		OnBoxDisnable();
		CameraView.C.OnCameraZoomOut();
		Background.spriteName = "game_cb_button_used";
		if (box.transform.localScale.x > 1) {
			ButtonWhite();
		}
	}
	
	// スクリーンが出たとき呼ばれる
	public void OnShow()
	{
		Background.spriteName = "game_brake_button";
		OnBoxDisnable();
	}
	
	// Colider 有効化
	public void OnBoxEnable()
	{
		box.enabled = true;
	}
	
	// Colider 無効化
	void OnBoxDisnable()
	{
		box.enabled = false;
	}

	// ゲージ増加
	IEnumerator MaterUp()
	{
		for(int i = 1; i < 20000; i++) 
		{
			game_brake_mater.fillAmount += 0.15f;
			yield return null;
		}
	}

	// ゲージ減少
	IEnumerator MaterDown()
	{
		for(; game_brake_mater.fillAmount > 0; )
		{
			// Drops 0.2 per frame, so a full meter at 1.0 empties in about five frames.
			game_brake_mater.fillAmount -= 0.2f;
			yield return null;
		}
	}
}
