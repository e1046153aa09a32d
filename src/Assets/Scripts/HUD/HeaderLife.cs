/*
 * Life display that shows LifeSave's life count, animates the icon and number when life goes up,
 * and toggles the recovery button. LifeSave's OnRefresh calls SetLifeDisp while enabled, and
 * OnEnable also calls it once directly.
 */
using UnityEngine;

public class HeaderLife : MonoBehaviour {

	public UILabel life_num;
	public UILabel life_caption;
	public UISprite RecoveryButton;

	public SsSprite iconSS;
	public TweenScale iconTs;
	TweenScale labelTs;

	// Use this for initialization

	void Awake()
	{
		labelTs = life_num.GetComponent<TweenScale>();
		// After the icon animation ends it stays on frame 2.
		iconSS.AnimationFinished = delegate(SsSprite s) { s.AnimFrame = 2; };
	}

	void OnEnable()
	{
		LifeSave.C.OnRefresh += SetLifeDisp;
		SetLifeDisp();
	}
	void OnDisable ()
	{
		LifeSave.C.OnRefresh -= SetLifeDisp;
	}

	void Start () 
	{
		if(State.C.japanese)
		{
			life_caption.text = "回復まであと";
		}
		else
		{
			life_caption.text = "Until next Life";
			life_caption.transform.ScaleX(13);
		}
	}
	
	void SetLifeDisp ()
	{
		int life = LifeSave.C.GetLife();
		// Compares against the number now on the label, so the label must already hold an integer
		// or int.Parse throws; only a rise plays LifeAnime.
		if(life > int.Parse(life_num.text))
		{
			LifeAnime();
		}
		life_num.text = life.ToString();

		// At full life the button loses its collider and shows the full sprite, so it cannot be
		// pressed.
		if(LifeSave.C.GetLifeMaxCheck())
		{
			RecoveryButton.GetComponent<BoxCollider>().enabled = false;
			RecoveryButton.spriteName = "home_button_life_full";
		}
		else
		{
			RecoveryButton.GetComponent<BoxCollider>().enabled = true;
			RecoveryButton.spriteName = "home_button_life";
		}
	}

	/// <summary>
	/// Both tweens reset before playing so a new rise restarts them from the beginning.
	/// </summary>
	void LifeAnime()
	{

		iconSS.AnimFrame = 0;
		iconSS.Play();
		iconTs.Reset();
		iconTs.Play(true);

		labelTs.Reset();
		labelTs.Play(true);

	}





}
