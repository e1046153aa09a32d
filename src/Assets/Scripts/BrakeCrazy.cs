/*
 * Handles the crazy brake button. A press with a nonzero Save.C.GetCrazy() calls SetCrazy(-1),
 * refreshes the gauge, plays the sound and light tween, and calls
 * PanelSpriteStudio.C.OnCrazyBrake. A release, or the player-stop event subscribed in Start, greys
 * the button and disables its collider. ButtonOn makes the greying run once until the next press.
 * OnShow restores the button art but leaves the collider off until OnBoxEnable is called.
 */
using UnityEngine;

public class BrakeCrazy : MonoBehaviour
{
	public static BrakeCrazy C;
    public GameObject brake_cb_button_anime;
    public UISprite game_zanki;
    public GameObject game_cb_light2;
    public UISprite Background;
    
	TweenAlpha game_cb_light2_Ta;
	BoxCollider box;
	bool ButtonOn;
	
	private void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		box = GetComponent<BoxCollider>();
		game_cb_light2_Ta = game_cb_light2.GetComponent<TweenAlpha>();
	}
	
	private void Start()
	{
		PanelSpriteStudio.C.AcPlayerSpeedZERO += SpeedZERO;
		game_cb_light2.SetActive(false);
		ButtonOn = true;
		if (Save.C.GetCrazy() == 0) {
			Background.spriteName = "game_cb_button_used";
			brake_cb_button_anime.SetActive(false);
		}
		OnCrazyDisp();
	}

	// Announce画面でボタン押下
	public void OnPress(bool input)
	{
		// ボタン押下
		if (input) {
			GameMaster.C.SetTutorialNext();
			ButtonOn = true;
			// When GetCrazy() is 0, the press only advances the tutorial and sets ButtonOn, so a
			// later release still runs SpeedZERO.
			if (Save.C.GetCrazy() == 0) {
				return;
			}
			Save.C.SetCrazy(-1);
			OnCrazyDisp();
			SE.C.SEcrazybrake.Play();
			game_cb_light2.SetActive(true);
			game_cb_light2_Ta.Reset();
			game_cb_light2_Ta.Play(true);
			PanelSpriteStudio.C.OnCrazyBrake();
		// ボタン解除
		} else if (ButtonOn) {
			SpeedZERO();
		}
	}

	// プレイヤー停止イベントが呼ばれた時
	void SpeedZERO()
	{
		if (ButtonOn) {
			ButtonOn = false;
			Background.color = new Color(1, 1, 1);
			Background.spriteName = "game_cb_button_used";
			brake_cb_button_anime.SetActive(false);
		}
		game_cb_light2.gameObject.SetActive(false);
		OnBoxDisnable();
	}
	
	public void OnShow()
	{
		brake_cb_button_anime.SetActive(true);
		Background.spriteName = "game_cb_button";
		OnBoxDisnable();
	}
	
	// Colider 有効化
	public void OnBoxEnable()
	{
		box.enabled = true;
	}
	
	// Colider 無効化
	public void OnBoxDisnable()
	{
		box.enabled = false;
	}

	// 残量ゲージの表示と更新
	public void OnCrazyDisp()
	{
		// Each unit fills 0.2 of the gauge: a GetCrazy() of 5 gives 5 × 0.2 = 1.0 (full) and 3
		// gives 0.6.
		game_zanki.fillAmount = Save.C.GetCrazy() * 0.2f;
	}
}
