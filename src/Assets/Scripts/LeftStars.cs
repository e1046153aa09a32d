/*
 * Shows the collected stars against the stage's norma and the boss-unlock state. Awake reads norma
 * for the current area from Save.C.stagenorma. Start lays out the caption by language. Refresh
 * recolours both labels and, once norma is met, enables the boss label's alpha tween and plays the
 * win animation after 0.8 s.
 */
using UnityEngine;

public class LeftStars : MonoBehaviour
{
	public static LeftStars C;
	public UILabel caption;
	public UILabel Stars;
	public GameObject LeftBoss;
	public UILabel Boss;
	public SsSprite life_win_anime_2;
	public Transform collect_star_s;
	public Transform collect_bar;
	
	TweenAlpha BossLabelAlpha;
	
	int norma = 10;
	public bool normaClear;

	// Use this for initialization
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		// ボス出現前なら左下のステージ数のアイコンを隠す
		if (State.C.LeftSurvivalEnemy > 0) {
			BossLeftActive(false);
		}
		BossLabelAlpha = Boss.GetComponent<TweenAlpha> ();
		norma = Save.C.stagenorma[Save.C.GetAreaNo()];
	}
	
	// Use this for initialization
	void Start()
	{
		BossLabelAlpha.enabled = false;
		if (State.C.japanese) {
			caption.text = "" + norma + "個でボス出現!";
			collect_star_s.transform.LocalPositionX(-214);
			collect_bar.ScaleX(223);
		} else {
			caption.text = "Earn    " + norma + "s" + " to race the boss!";
			collect_star_s.transform.LocalPositionX(-293);
			collect_bar.ScaleX(354);
		}
		Refresh();
	}
	
	public void Refresh()
	{
		int stars = Save.C.GetStageStar(999);
		normaClear = stars == norma;
		// Green and blue drop to 0 once norma is met, so the text turns red at 10/10 and stays
		// white at 9/10.
		int red = normaClear ? 0 : 1;
		Color col = new Color(1f, red, red);
		string txt = "" + stars + "/" + norma;
		Stars.color = col;
		Boss.color = col;
		Stars.text = txt;
		Boss.text = txt;
		BossLabelAlpha.enabled = normaClear;
		
		if (normaClear) {
			life_win_anime_2.enabled = true;
			life_win_anime_2._animeFrame = 0;
			Invoke("life_win_Delay", 0.8f);
		}
	}
	
	void life_win_Delay()
	{
		life_win_anime_2.Play();
	}

	// リセットした時に呼び出し
	public void Reset()
	{
		Save.C.ResetStageStar();
		Refresh();
	}
	
	// true = ボス登場前なら左下を隠す
	public void BossLeftActive(bool input) {
		// Area 0 hides the panel whatever input is passed.
		if (Save.C.GetAreaNo() == 0) { // サバイバルでは左下にアイコンを出さない
			input = false;
		}
		gameObject.SetActive(input);
		LeftBoss.SetActive(input);
	}
}
