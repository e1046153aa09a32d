/*
 * Header showing Save's consecutive-win combo, which slides in and plays an "awesome" sprite
 * animation once the combo passes one. Save's AcComboRefresh event drives ComboRefresh while the
 * object is enabled, and Start fills in the stored combo and sets the localized caption. The
 * awesome sprite plays forward, waits two seconds, then plays in reverse and deactivates itself.
 */
using UnityEngine;

public class HeaderCombo : MonoBehaviour {
	public static HeaderCombo C;

	public UILabel Combo;
	public SsSprite value_1;

	TweenPosition Awesome;

	public UILabel rensho;

	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		Awesome = gameObject.GetComponent<TweenPosition>();
	}
	void OnEnable()
	{
		Save.C.AcComboRefresh += ComboRefresh;
	}
	void Start()
	{
		var combo = Save.C.GetCombo();
		Combo.text = combo.ToString();
		ComboRefresh( combo );
		if(State.C.japanese)
		{
			rensho.text = "連勝";
		}
		else
		{
			rensho.text = "consecutive wins";
		}
	}
	void OnDisable()
	{
		Save.C.AcComboRefresh -= ComboRefresh;
	}


	/// <summary>
	/// Show and Hide fetch the tween if it is not cached yet; Show plays it backward and Hide plays
	/// it forward.
	/// </summary>
	void Show()
	{
		if(!Awesome) Awesome = gameObject.GetComponent<TweenPosition>();
		Awesome.Play(false);
	}
	void Hide()
	{
		if(!Awesome) Awesome = GetComponent<TweenPosition>();
		Awesome.Play(true);
		value_1.gameObject.SetActive(false);
	}
	void ComboRefresh(int combo)
	{
		Combo.text = combo.ToString();
		// A combo of 0 or 1 hides the header, so it only appears from 2 wins upward.
		if(combo <= 1)
		{
			Hide();
			return;
		}
		Show();
		ShowAwesome(combo);
	}

	void ShowAwesome( int combo )
	{
		value_1.gameObject.SetActive(true);
		// The animation name comes from Save.GetAwesomeNum for this combo, so different combo
		// levels can pick different clips.
		value_1.Animation = SsAssetDatabase.C.GetAnime("value_value_"+Save.C.GetAwesomeNum(combo)+"_ssa");
		value_1.PlayDirection = SsAnimePlayDirection.Forward;
		value_1.AnimationFinished = delegate(SsSprite s) 
		{
			// Invoke finds HideAwesom by name, so renaming that method would stop the reverse
			// play.
			Invoke("HideAwesom", 2.0f);
		};
		value_1.AnimFrame = 0;
		value_1.Play();
	}
	void HideAwesom()
	{
		value_1.PlayDirection = SsAnimePlayDirection.Reverse;
		// Swapping the handler means the reverse play deactivates the sprite instead of queuing
		// another hide.
		value_1.AnimationFinished = delegate(SsSprite s) 
		{
			s.gameObject.SetActive(false);
		};
		value_1.Play();
	}
}
