/*
 * Shows the life count in LifeLabel and animates changes. While enabled it listens to
 * LifeSave.C.OnRefresh and compares the stored life with the number in the label. A change plays
 * the win or lose animation, pulses the label and updates the text 0.1 s later. For a change of
 * ±2, diff keeps the label one step behind (5 to 7 shows 6), and OneMore replays the animation and
 * shows the real value 0.2 s after.
 */
using UnityEngine;

public class game_icon_life_recover : MonoBehaviour {
	public static game_icon_life_recover C; //singleton

	//アニメを指定できるようにしておく。
	public SsSprite life_win_anime;

	public UILabel LifeLabel;
	TweenScale LifeLabel_Ts;

	//複数点灯表示するための変数
	int diff = 0;

	#region "MonoBehaviour"

	void Awake() {
		DebugCommon.Assert(C != null, "static設定2つめ" + this.gameObject.name);
		C = this;
		LifeLabel_Ts = LifeLabel.GetComponent<TweenScale>();
	}

	void OnEnable() {
		LifeSave.C.OnRefresh += SetLifeDisp;
		LabelUpdate();
	}
	
	void OnDisable() {
		LifeSave.C.OnRefresh -= SetLifeDisp;
	}

	#endregion

	int LifeUpDown() {
		// The label text must parse as an integer, or int.Parse throws.
		return LifeSave.C.GetLife() - int.Parse(LifeLabel.text);
	}

	void SetLifeDisp() {
		int ud = LifeUpDown();
		if (ud == 0) { return; }
		UnkoAnime(ud);
		if (Mathf.Abs(ud) > 1) {
			life_win_anime.AnimationFinished = OneMore;
		} else {
			life_win_anime.AnimationFinished = AnimFrame0;
		}
		Invoke("LabelUpdate", 0.1f);
	}

	void UnkoAnime(int input) {
		string unko;
		switch(input) {
		case 0:
			return;
		case 1:
			diff = 0;
			unko = "win";
			break;
		case 2:
			diff = -1;
			unko = "win";
			break;
		case -1:
			diff = 0;
			unko = "lose";
			break;
		case -2:
			diff = 1;
			unko = "lose";
			break;
		// For changes of 3 or more, diff is 0, so the label jumps straight to the new value,
		// though SetLifeDisp still arms OneMore to replay the animation.
		default:
			diff = 0;
			unko = input > 0 ? "win" : "lose";
			break;
		}
		life_win_anime.Animation = SsAssetDatabase.C.GetAnime("life_"+unko+"_anime_1_ssa");
		life_win_anime.AnimFrame = 0;
		life_win_anime.Play();
		LifeLabel_Ts.Reset();
		LifeLabel_Ts.Play(true); //forward=true
	}

	void LabelUpdate() {
		LifeLabel.text = (LifeSave.C.GetLife() + diff).ToString();
	}

	void AnimFrame0(SsSprite sss) {
		life_win_anime.AnimFrame = 0;
	}

	void OneMore(SsSprite sss) {
		life_win_anime.AnimFrame = 0;
		life_win_anime.Play();
		life_win_anime.AnimationFinished = AnimFrame0;
		diff = 0;
		Invoke("LabelUpdate", 0.2f);
	}
}
