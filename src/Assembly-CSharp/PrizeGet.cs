/*
 * Shows won prizes one at a time in a popup. Show queues the prize and opens the popup only while
 * it is hidden, and each tap shows the next queued prize or hides the popup once the queue is
 * empty. The name comes from the Japanese or the English table by the prize's number, chosen by
 * State.C.japanese.
 */
using UnityEngine;
using System.Collections.Generic;

// 称号獲得ポップアップ(タップで閉じる)
public class PrizeGet : MonoBehaviour
{
	public static PrizeGet C;
	public UILabel PrizeName;
	public UISprite PrizeIcon;
	private Queue<PrizeFlg> queue = new Queue<PrizeFlg>();

	static readonly string[] names = {
		"はじめてのお買い物", "エリア1クリア", "はじめての勝利", "優秀の証コンプリート", "はじめての改造", "はじめての連勝",
		"サバイバルクリア", "はじめてのギリギリ", "デッドヒート50回", "友達に報告", "CrazyBrake25回", "5連勝",
		"10連勝", "ギリギリ10回", "50敗", "進化マスター", "引き分け10回", "Sランク"
	};
	static readonly string[] namesEn = {
		"First Purchase", "Area 1 Cleared", "First Win", "All Pride Stars", "First Custom", "First Streak",
		"Survival Cleared", "First GiriGiri", "50 Dead Heats", "Told a Friend", "25 Crazy Brakes", "5 Wins in a Row",
		"10 Wins in a Row", "10 GiriGiris", "50 Losses", "Evolution Master", "10 Draws", "S Rank"
	};

	//初期化
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		// The popup starts hidden, so the first Show finds it inactive and opens it at once.
		gameObject.SetActive(false);
	}

	//称号名
	public static string GetName(PrizeFlg name)
	{
		return State.C.japanese ? names[(int)name] : namesEn[(int)name];
	}

	public void Show(PrizeFlg name)
	{
		queue.Enqueue(name);
		if(!gameObject.activeSelf) Next();
	}

	void Next()
	{
		if(queue.Count == 0)
		{
			gameObject.SetActive(false);
			return;
		}
		PrizeFlg name = queue.Dequeue();
		gameObject.SetActive(true);
		PrizeName.text = GetName(name);
		// The icon is the flag's name in lower case, so FIRST_CUSTOM gives
		// prize_icon_first_custom.
		PrizeIcon.spriteName = "prize_icon_" + name.ToString().ToLower();
		PrizeIcon.MakePixelPerfect();
		SE.C.SEitem_get.Play();
	}

	void OnClick()
	{
		Next();
	}
}
