/*
 * Drives the picture book scene: Start opens the enemy or prize page per State.C.CompBookOpen,
 * Page keeps them exclusive, SetDialog shows an enemy's page over them, and OnBack leaves for the
 * scene named in State.C.CompBookBackButton.
 */
using UnityEngine;

public class CompBookScreen : MonoBehaviour 
{
	public static CompBookScreen C;
	public int MetCount;	// 出会った敵の数(CompBookCharaが数える)

	public GameObject CompPage;
	public GameObject PrizePage;
	public GameObject EnemyPage;
	public UILabel CharaCount;
	public UILabel PrizeList;

	// 敵ページ
	public UILabel EnemyNo;
	public GameObject Boss;
	public UISprite[] Stars;
	public UISprite Name;
	public UISprite type;
	public UILabel Coment;
	public GameObject ssp;

	string[] coment = {"★2つで勝つと\n走る姿が見られるぞい", "★3つで勝つと\n勝利のポーズが見られるぞい", "コンプリートじゃ!"};
	string[] comentEn = {"Win with 2 stars\nto see it run!", "Win with 3 stars\nto see its victory pose!", "Complete!"};

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		CompPage.SetActive(false);
		PrizePage.SetActive(false);
		EnemyPage.SetActive(false);
	}

	void Start()
	{
		CameraWipeout.C.OnOpen();
		if(State.C.CompBookOpen) OnCompPage();
		else OnPrizePage();
	}

	void Page(bool comp)
	{
		CompPage.SetActive(false);
		EnemyPage.SetActive(false);
		PrizePage.SetActive(!comp);
		// Resetting MetCount between deactivating and reactivating CompPage means the count
		// OnCompPage prints holds only what is added while the page turns on.
		MetCount = 0;
		CompPage.SetActive(comp);
	}

	public void OnCompPage()
	{
		ButtonChara.C.HideNew();
		Page(true);
		CharaCount.text = MetCount + "/34";
	}

	public void OnPrizePage()
	{
		ButtonPrize.C.HideNew();
		Page(false);
		string text = string.Empty;
		foreach(PrizeFlg flg in System.Enum.GetValues(typeof(PrizeFlg)))
		{
			text += (Prize.C.GetPrize(flg) ? "★ " : "☆ ") + PrizeGet.GetName(flg) + (Prize.C.GetPrizeNew(flg) ? " NEW!" : string.Empty) + "\n";
			// Each prize's NEW flag is cleared as it is listed, so NEW! shows on the first visit
			// only.
			Prize.C.SetPrizeNew(flg, false);
		}
		PrizeList.text = text;
	}

	//敵ページを開く
	public void SetDialog(int enemy, int stars)
	{
		EnemyPage.SetActive(true);
		ssp.SetActive(false);
		// stars must be 1 to 3 for the index stars - 1: 2 gives the three-star hint, and 3 gives
		// Complete.
		Coment.text = State.C.japanese ? coment[stars - 1] : comentEn[stars - 1];
	}

	public void SetDialogEnemy()
	{
		ssp.SetActive(true);
	}

	public void OnDialogClose()
	{
		EnemyPage.SetActive(false);
	}

	public void OnBack()
	{
		CameraWipeout.C.OnClose((SceneSelection)System.Enum.Parse(typeof(SceneSelection), State.C.CompBookBackButton));
	}
}
