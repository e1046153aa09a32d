/*
 * Builds the stage scenery for the current area and switches the audience and goal objects by race
 * result. Awake stores the area number, using 5 for area 0. Start calls ChangeBG to load atlases
 * and textures from Resources by names built from the area and a nightmare suffix, then starts the
 * area BGM. It shows the backer banner only in area 1 at backer level above 1. The audience
 * methods are called from PanelSpriteStudio's result and reset code.
 */
using UnityEngine;

public class PanelStage : MonoBehaviour
{
	public static PanelStage C;
	public Renderer BG_Sky;
	public UISprite[] BG_ground;
	public UISprite BG_gake;
	public UISprite kusa;
	public UISprite kusaEnd;
	public PlayerEnemy Enemy;

	/// <summary>
	/// Indexed by AreaNo, so seven entries cover areas 0–6.
	/// </summary>
	int[] BG3hight		= new int[]{108,108,137,104,167,81,81};
	int[] BG4hight		= new int[]{98,98,137,101,167,76,76};
	int AreaNo = 1;
	
	
	public GameObject[] Goal_win;
	public audience audience_1;
	public audience[] audiences;
	public UISprite[] audience_kages;
	public SsSprite mizusibukiPlayer;
	public SsSprite mizusibukiEnemy;
	public GameObject BackerBanner;
	public UISprite ks_odan;
	public UILabel BackerName;
	public UISprite SlowmotionBG;
	
	public Transform LayerJimen;
	
	void Awake()
	{
		DebugCommon.Assert(C!=null,"static設定2つめ"+this.gameObject.name);

		C = this;
		AreaNo = Save.C.GetAreaNo();
		if(AreaNo==0)AreaNo=5;
	}

	void Start()
	{
		ChangeBG();
		// Area 6 shares BGM track 5.
		BGM.C.OnBgmPlay((AreaNo==6)?5:AreaNo);
		if(AreaNo!=1)
		{
			BackerBanner.SetActive(false);
			return;
		}
		if(Save.C.GetBackerLevel()<=1)
		{
			BackerBanner.SetActive(false);
			return;
		}
		BackerName.text = "Thanks "+Save.C.GetBackerName()+"!!";
		// The banner width follows the name's relative width: 32 units per unit plus 230.
		float scale = BackerName.relativeSize.x*32f+(250-20);
		ks_odan.transform.ScaleSet(scale,204);
	}
	
	private void ChangeBG()
	{
		int bgno = AreaNo;
		// The water-splash animation exists for fewer stages: areas 0 and 5 use set 1, and area 6
		// uses set 3.
		if(bgno==5)bgno=1;
		if(bgno==0)bgno=1;
		if(bgno==6)bgno=3;
		mizusibukiPlayer.Animation = SsAssetDatabase.C.GetAnime("mizusibuki_0"+bgno+"_anime_1_ssa");
		mizusibukiEnemy.Animation = SsAssetDatabase.C.GetAnime("mizusibuki_0"+bgno+"_anime_1_ssa");
		
		string nm = (Save.C.GetNightmare()?"_nm":string.Empty);
		
		GameObject BG3_prefab = (GameObject)Resources.Load("10_Stage" + AreaNo+nm);
		UIAtlas BGAtlas = BG3_prefab.GetComponent<UIAtlas>();
		// Setting sharedMaterial changes the material asset used by every renderer that shares it.
		BG_Sky.sharedMaterial.mainTexture = Resources.Load ("bg"+AreaNo+nm) as Texture2D;
		BG_Sky.sharedMaterial.mainTexture.wrapMode = TextureWrapMode.Repeat;
		// 640 is the default ground height; area 1 uses a different height, depending on nightmare
		// mode.
		int Scaley = 640;
		if(AreaNo==1)
		{
			Scaley = (Save.C.GetNightmare()?574:566);
			SlowmotionBG.transform.ScaleY(Scaley);
		}
		foreach(UISprite temp in BG_ground)
		{
			temp.atlas = BGAtlas;
			temp.transform.ScaleY(Scaley);
		}
		
		SlowmotionBG.atlas = BGAtlas;

		GameObject tmpBGKusa = (GameObject)Resources.Load("10_Stage" + AreaNo+"_kusa");
		UIAtlas tmpAtlasKusa = tmpBGKusa.GetComponent<UIAtlas>();
		kusa.atlas = tmpAtlasKusa;
		kusa.spriteName = kusa.spriteName + nm;
		kusa.transform.localScale = new Vector3(kusa.transform.localScale.x,BG3hight[AreaNo]);
		kusaEnd.atlas = tmpAtlasKusa;
		kusaEnd.transform.localScale = new Vector3(kusaEnd.transform.localScale.x,BG4hight[AreaNo]);
		kusaEnd.spriteName = kusaEnd.spriteName+nm;

		GameObject BG2_prefab = (GameObject)Resources.Load("10_Stage" + AreaNo+"_gake"+nm);
		BG_gake.atlas = BG2_prefab.GetComponent<UIAtlas>();
		// Uses the raw area number, so area 0 (loaded as area 5) gets its own cliff sprite.
		if(Save.C.GetAreaNo()==0)BG_gake.spriteName = "gake_survive";
		BG_gake.MakePixelPerfect();
		
		gakehosei(Save.C.GetAreaNo());
	}
	
	private void gakehosei(int input)
	{
		// Per-area offset for LayerJimen, indexed by the raw area 0–6.
		int[] gakehosei = new int[]{0,-300,100,0,-54,-94,0};
		LayerJimen.LocalPosition(gakehosei[input]);
	}

	public void OnAudienceWin()
	{
		// Hides each audience member's parent object while the goal objects are shown.
		foreach(GameObject temp in Goal_win)temp.SetActive(true);
		foreach(audience temp in audiences)temp.transform.parent.gameObject.SetActive(false);
	}

	public void OnAudienceLoose()
	{
		foreach(audience temp in audiences)temp.OnChangeSadness();
		audience_1.OnChangeSadness();
	}
	public void OnAudienceRest()
	{
		// Undoes OnAudienceWin and sets the audience back to its starting animations.
		foreach(GameObject temp in Goal_win)temp.SetActive(false);
		foreach(audience temp in audiences)temp.transform.parent.gameObject.SetActive(true);
		foreach(audience temp in audiences)temp.OnChangeLeft();
		audience_1.OnChangeLeft();
		chara_goal_wait.C.OnWaitAnime();
	}
}
