/*
 * Resets the race and handles stage buttons. Start and OnReset reset CameraView and then race
 * state through PanelSpriteStudio, and area 0 also runs SurvivalRestartCheck. A DebugEnemySelect
 * pick applies only in areas 1–4; EnemyNo is 1-based, so EnemyNo 3 sets CharNo 2. OnNextStage
 * advances the enemy unless such a pick exists. OnDrawReset restarts any Everyplay recording and
 * resets only the race.
 */
using UnityEngine;

public class GameMaster : MonoBehaviour {
	public static GameMaster C; //singleton

	public PlayerEnemy Player;
	public PlayerEnemy Enemy;

	public UILabel KamiComent;

	//仕掛け用（作成時アタッチしてない）
	//このItemObjectがあるとEnemyの下表示にずっとなっちゃうのでアタッチしておく。
	public UILabel game_icon_life_recover2;

	#region "MonoBehaviour"
	void Awake() {
		DebugCommon.Assert(C != null, "static設定2つめ" + this.gameObject.name);
		C = this;
	}


	/// <summary>
	/// In area 0 the enemy number is taken from State.C.LeftSurvivalEnemy on every enable.
	/// </summary>
	void OnEnable() {
		CameraView.C.OnLineRandom();
		//素ライフはエネミーの直道を出す
		if(Save.C.GetAreaNo() == 0) {
			Enemy.CharNo = State.C.LeftSurvivalEnemy;
		}
	}


	void Start () {
		OnReset();

		// Japanese keeps the label from the scene; other languages get English text at scale 24.
		if (State.C.japanese) { return; }

		game_icon_life_recover2.text = "Until next Life";
		game_icon_life_recover2.transform.ScaleSet(24,24);
	}


	public void OnReset() {
		CameraView.C.OnReset();
		Reset();
	}

	public void OnDrawReset() {
		if (Everyplay.IsRecording()) {
			Everyplay.StopRecording();
			Everyplay.StartRecording();
		}
		CameraView.C.OnDrawReset();
		ResetRace();
	}

	void Reset() {
		//Check Debug Enemy
		int areaNo = Save.C.GetAreaNo();
		if (DebugEnemySelect.C && DebugEnemySelect.C.EnemyNo > 0 && areaNo < 5 && areaNo != 0) {
			Enemy.CharNo = DebugEnemySelect.C.EnemyNo - 1;
			Enemy.CharSet();
		}
		ResetRace();
	}

	void ResetRace() {
		PanelSpriteStudio.C.SetSpeed();
		PanelSpriteStudio.C.OnReset();
		if(Save.C.GetAreaNo() == 0) {
			SurvivalRestartCheck.C.OnCheck();
		}
	}
	#endregion

	#region "Button onPress"

	public void OnGoHome() {
		CameraWipeout.C.OnClose(SceneSelection.StageSelect);
	}
	public void OnNextStage() {
		//Check Debug Enemy
		int areaNo = Save.C.GetAreaNo();
		if (DebugEnemySelect.C && DebugEnemySelect.C.EnemyNo > 0 && areaNo < 5 && areaNo != 0) {
			OnReset();
			return;
		}
		CameraView.C.OnLineRandom();
		Enemy.OnNextStage();
	}
	public void SetTutorialNext() {  //チュートリアル用
		if (PlayTutorial.C) { PlayTutorial.C.SetNext(); }
	}
	#endregion
}
