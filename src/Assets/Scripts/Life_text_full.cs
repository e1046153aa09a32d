/*
 * Pops up the life and time-recovered balloon. Each of the three On entry points activates the
 * object and its camera and replays the TweenScale. When the tween finishes, or the object is
 * disabled, False shrinks it to zero scale and deactivates both. Awake starts everything hidden,
 * so nothing shows until a caller uses one of the On methods.
 */
using UnityEngine;

public class Life_text_full : MonoBehaviour
{
	public static Life_text_full C;
	public UILabel Label;
	public GameObject cam;
	
	TweenScale Balloon;
	
	private void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		
		Balloon = GetComponent<TweenScale>();

		cam.SetActive(false);
		gameObject.SetActive(false);
	}
	
	private void Start ()
	{
		if (State.C.japanese) {
			Label.text = "ライフ\n" + "時間回復";
		} else {
			Label.text = "Time\n" + "replenished!";
			Label.transform.ScaleX(0.075f);
		}
	}
	
	void OnDisable()
	{
		False();
	}
	
	// MagicLettersから呼び出し　最大値だった時
	public void OnFull()
	{
		gameObject.SetActive(true);
		cam.SetActive(true);
		TipsBaloon();
	}
	
	// MagicLettersから呼び出し　最後の1つで最大値だった時
	public void OnLastOne()
	{
		gameObject.SetActive(true);
		cam.SetActive(true);
		TipsBaloon();
	}

	// MStageから呼び出し　最後の1つで最大値じゃなかった時
	public void OnTimeRecover()
	{
		gameObject.SetActive(true);
		cam.SetActive(true);
		TipsBaloon();
	}
	
	void TipsBaloon()
	{
		Balloon.Reset();
		Balloon.Play(true);
		Balloon.onFinished = TipsFalse;
	}

	// TweenがFinishしたら消している
	void TipsFalse(UITweener tw)
	{
		False();
	}
	
	void False()
	{
		transform.ScaleSet(0, 0);
		gameObject.SetActive(false);
		cam.SetActive(false);
	}
}
