/*
 * Survival-clear screen: Start opens the camera wipe and fills in the label, in Japanese or
 * English by State.C.japanese, with the opponents beaten (LeftSurvivalEnemy + 1) and the win
 * streak; a click loads the ending.
 */
using UnityEngine;

// サバイバルクリア結果(OKでエンディングへ)
public class SurvivalResult : MonoBehaviour 
{
	public static SurvivalResult C;
	public UILabel ResultLabel;

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
	}

	void Start()
	{
		CameraWipeout.C.OnOpen();
		int beat = State.C.LeftSurvivalEnemy + 1;
		ResultLabel.text = State.C.japanese ?
			"サバイバルクリア!\n" + beat + "匹抜き達成!\n" + Save.C.GetCombo() + "連勝中" :
			"Survival cleared!\n" + beat + " opponents beaten!\n" + Save.C.GetCombo() + " wins in a row";
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void OnClick()
	{
		Loading.C.OnEnding();
	}
}
