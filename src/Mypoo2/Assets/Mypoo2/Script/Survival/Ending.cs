/*
 * Plays the survival-clear staff roll. OnEndingStart activates the object, adds to the prize
 * counter and fades in the background, then after 4 seconds EndingSet hides the result screen,
 * starts the EndingStart coroutine and switches the music. The coroutine steps through nine pages,
 * placing a sprite and credit text taken from parallel arrays. After the last page it shows the
 * prize and arms gohome, so a click wipes to the title and OnEndingEnd hides everything one second
 * later.
 */
using UnityEngine;

public class Ending : MonoBehaviour 
{
	public static Ending C;
	
	public Camera cam;
	public UISprite pic;
	public GameObject text;
	public GameObject TheEnd;
	TweenAlpha pic_alpha;
	TweenAlpha text_alpha;
	TweenAlpha TheEnd_alpha;
	public UILabel yaku;
	public UILabel member;
	public TweenAlpha ending_bg;
	private System.Action gohome;
	
	/// <summary>
	/// Sprite position for each page is indexed by page minus one, and picts, texts, yakus and
	/// members each need at least page entries.
	/// </summary>
	Vector3[] picts = new Vector3[]
	{
	new Vector3(-250,247),
	new Vector3(-455,250),
	new Vector3(-238,259),
	new Vector3(-452,285),
	new Vector3(-247,223),
	new Vector3(-458,238),
	new Vector3(-253,276),
	new Vector3(-455,247),
	new Vector3(-339,294)
	};
	
	Vector3[] texts = new Vector3[]
	{
	new Vector3(-449,101),
	new Vector3(136,92),
	new Vector3(-437,74),
	new Vector3(148,-113),
	new Vector3(-450,243),
	new Vector3(145,157),
	new Vector3(-405,182),
	new Vector3(134,198),
	new Vector3(-131,-188)
	};
	
	readonly int page = 9;
	
	string[] yakus = new string[]
	{
	"Producers",
	"Director",
	"Game Designers",
	"Art Director",
	"Programmers\n\n\n\n\n\n\n\n\nAudio & Sound Designers",
	"Testers",
	"Kickstarter Backers\nSpecial Thanks",
	"KickStarter Backers\nSpecial Thanks",
	""
	};
	
	string[] members = new string[]
	{
	"Kenta Aoyama\n\nShun Morimoto",
	"Kenta Aoyama",
	"Daisuke Ueno\n\nRyo Kanda",
	"Daisuke Ueno",
	"Makoto Sato\n\nHiroshi Endo\n\nKazuki Mori\n\n\n\n\nEmi Tanabe\n\nSota Kudo",
	"Yuta Nakano\n\nAya Fujita\n\nMika Hayashi\n\nJun Ogawa",
	"\nPeter 'Sample' Brown\nLucy\nPixel9\nBOWBOW-X\nMark Olsen\nsakuramochi\nTetsuya Imai\nKobayashi shin\nmiyata goro\nNoboru Kimura",
	"\nVega Moon\nNaomi Ishida\nKOJI TAMURA\nMOKOMOKO\nDr.XyZ\nShinji Okada\nLi Wen\nJan Visser\nLouis Moretti",
	""
	};


	void Awake()
  {
    DebugCommon.Assert(C!=null,"static設定2つめ"+gameObject.name);
    C = this;
  }

	
	// Use this for initialization
	void Start () 
	{
		pic_alpha = pic.GetComponent<TweenAlpha>();
		text_alpha = text.GetComponent<TweenAlpha>();
		TheEnd_alpha = TheEnd.GetComponent<TweenAlpha>();
		transform.LocalPosition(0,0,40);
		text.gameObject.SetActive(false);
		pic.gameObject.SetActive(false);
		cam.enabled = false;
		// Start leaves the object inactive, so it stays hidden until OnEndingStart enables it
		// again.
		gameObject.SetActive(false);
	}
	
	void OnDisable()
	{
		// Undoes any fast-forward from OnPress once the ending is hidden.
		Time.timeScale = 1;
	}

	public void OnEndingStart()
	{
		gameObject.SetActive(true);
		Prize.C.SetPrizeCounter(PrizeFlg.SURVIVAL_CLEAR,1);

		// Clicks do nothing until the last page assigns this.
		gohome = null;
		
		cam.enabled = true;
		TheEnd.gameObject.SetActive(false);
		ending_bg.Reset();
		ending_bg.Play(true);
		Invoke("EndingSet",4);
	}
	
	void EndingSet()
	{
		SurvivalResult.C.Hide();
		StartCoroutine("EndingStart");
		BGM.C.OnBgmEnding();
	}

	public void OnEndingEnd()
	{
		text.gameObject.SetActive(false);
		pic.gameObject.SetActive(false);
		cam.enabled = false;
		gameObject.SetActive(false);
	}
	
	System.Collections.IEnumerator EndingStart()
	{
		text.gameObject.SetActive(true);
		pic.gameObject.SetActive(true);
		// At normal speed each page before the last takes 5+1 seconds and the last takes 5+6, so
		// the roll lasts 8*6+11, which is 59 seconds.
		for(int i =1;i<=page;i++)
		{
			pic.spriteName = "ending"+i;
			yaku.text = yakus[i-1];
			member.text = members[i-1];
			pic.transform.localPosition = picts[i-1];
			text.transform.localPosition = texts[i-1];
			// The text fades in one second behind the picture.
			text_alpha.delay = 1;

			text_alpha.Play(true);
			pic_alpha.Play(true);
			if(i==page)
			{
				TheEnd.gameObject.SetActive(true);
				TheEnd_alpha.Reset();
				TheEnd_alpha.Play( true );
			}
			yield return new WaitForSeconds(5);
			// Zeroed delays let the fade-outs below start at once, and the picture keeps no delay
			// on later pages.
			text_alpha.delay = 0;
			pic_alpha.delay = 0;
			if(i==page)
			{
				yield return new WaitForSeconds(6);
				Prize.C.Show(PrizeFlg.SURVIVAL_CLEAR);
				gohome = delegate() {
					CameraWipeout.C.OnClose(SceneSelection.Title);
					// OnEndingEnd runs one second after the wipe to the title begins.
					Invoke("OnEndingEnd",1);
				};
				break;
			}
			else
			{
				text_alpha.Play(false);
				pic_alpha.Play(false);
				
				yield return new WaitForSeconds(1);
			}
		}
	}

	void OnPress(bool input)
	{
		if(input)
		{
			// WaitForSeconds follows scaled time, so holding a press shortens each page's waits
			// fivefold.
			Time.timeScale = 5;
		}
		else
		{
			Time.timeScale = 1;
		}
	}

	void OnClick()
	{
		if(gohome!=null) gohome();
	}
}
