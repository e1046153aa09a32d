/*
 * Drives one entry of the compendium grid. On enable it reads the enemy's star count from Save,
 * lights that many small stars, and builds the animation names unlocked so far: wait at 1 star,
 * run at 2 and win at 3. It tints the sprite white for met enemies or black otherwise, and adds
 * met enemies to the screen's MetCount. On click it clears the NEW mark and fills CompBookScreen's
 * detail panel, and for met enemies it loads the enemy's scene and hands the animation names to
 * the left page.
 */
using UnityEngine;
using System.Collections;

public class CompBookChara : MonoBehaviour 
{
	private string Wait = "";
	private string Run = "";
	private string Win = "";
	
	public int SpriteNo = 1;
	public int EnemyNo;
	public int GetPC = 100;
	public int EndAnimeFrame;
  public bool Boss;
	
	private UISprite sp;
	public UISprite[] Stars;
	private int StarCount;
  public CompBookType type;
	public GameObject New;
	
	void Awake()
	{
		sp = GetComponent<UISprite>();
	}
	
	void OnEnable()
	{
		New.SetActive(Save.C.GetNewEnemy(EnemyNo));
		
		StarCount = Save.C.GetEnemyStars(EnemyNo);
		switch(StarCount)
		{
		case 3:
			Stars[2].spriteName = "compbook_rank_on_small";
			Stars[1].spriteName = "compbook_rank_on_small";
			Stars[0].spriteName = "compbook_rank_on_small";
			// Names come from SpriteNo, so SpriteNo 4 gives e4_wait_anime_1 here and later loads
			// scene ee4.
			Wait = "e"+SpriteNo+"_wait_anime_1";
			Run = "e"+SpriteNo+"_run_anime_1";
			Win = "e"+SpriteNo+"_win_anime_1";
			sp.color = new Color(1,1,1);
			CompBookScreen.C.MetCount += 1;
			break;
			
		case 2:
			Stars[1].spriteName = "compbook_rank_on_small";
			Stars[0].spriteName = "compbook_rank_on_small";
			Wait = "e"+SpriteNo+"_wait_anime_1";
			Run = "e"+SpriteNo+"_run_anime_1";
			Win = "";
			sp.color = new Color(1,1,1);
			CompBookScreen.C.MetCount += 1;
			break;
			
		case 1:
			Stars[0].spriteName = "compbook_rank_on_small";
			Wait = "e"+SpriteNo+"_wait_anime_1";
			Run = "";
			Win = "";
			sp.color = new Color(1,1,1);
			CompBookScreen.C.MetCount += 1;
			break;
			
		// A count of 0, or any value outside 1 to 3, gives a black silhouette and is not counted
		// in MetCount.
		default:
			sp.color = new Color(0,0,0);
			break;
		}
	}

	void OnDisable()
	{
		New.SetActive(false);
	}

	public void OnClick()
	{
		New.SetActive(false);
		Save.C.SetNewEnemyFalse(EnemyNo);
		// The number shown is one-based, so EnemyNo 0 displays as 1.
		CompBookScreen.C.EnemyNo.text = "" + (EnemyNo+1);
    CompBookScreen.C.Boss.SetActive(Boss);
		// The large stars are all set on each click, because the panel is shared by every entry.
		if(StarCount == 3)
		{
			CompBookScreen.C.Stars[2].spriteName = "compbook_rank_on";
			CompBookScreen.C.Stars[1].spriteName = "compbook_rank_on";
			CompBookScreen.C.Stars[0].spriteName = "compbook_rank_on";
			SSSet();
		}
		else if(StarCount == 2)
		{
			CompBookScreen.C.Stars[2].spriteName = "compbook_rank_off";
			CompBookScreen.C.Stars[1].spriteName = "compbook_rank_on";
			CompBookScreen.C.Stars[0].spriteName = "compbook_rank_on";
			SSSet();
		}
		else if(StarCount == 1)
		{
			CompBookScreen.C.Stars[2].spriteName = "compbook_rank_off";
			CompBookScreen.C.Stars[1].spriteName = "compbook_rank_off";
			CompBookScreen.C.Stars[0].spriteName = "compbook_rank_on";
			SSSet();
		}
		else
		{
			CompBookScreen.C.Stars[2].spriteName = "compbook_rank_off";
			CompBookScreen.C.Stars[1].spriteName = "compbook_rank_off";
			CompBookScreen.C.Stars[0].spriteName = "compbook_rank_off";
		}
	}
	
	private void SSSet()
	{
		CompBookScreen.C.SetDialog(EnemyNo,StarCount);
		CompBookScreen.C.Name.spriteName = "compbook_name_e"+SpriteNo;
		CompBookScreen.C.Name.MakePixelPerfect();
    CompBookScreen.C.type.spriteName = "compbook_type_"+type;
    CompBookScreen.C.type.MakePixelPerfect();
		StartCoroutine("ssset");
	}
	
	/// <summary>
	/// LoadLevelAdditive completes at the end of the frame, so the second yield lets the loaded
	/// objects exist before SetDialogEnemy and the animation change use them.
	/// </summary>
	IEnumerator ssset()
	{
		yield return null;
		Application.LoadLevelAdditive("ee"+SpriteNo);
		yield return null;
		CompBookScreen.C.SetDialogEnemy();
		CompBookScreen.C.ssp.GetComponent<UserdataLeftPage>().OnAnimeChange(Wait,Run,Win,EndAnimeFrame);
	}
}
