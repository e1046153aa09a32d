/*
 * Runs a scripted tutorial as a chain of steps held in the single delegate field `next`. Each call
 * to SetNext runs the current step and plays a sound, and each step rearranges sprites, labels and
 * buttons before storing the step that follows. Most steps hide the tap blocker and cursor, then
 * bring them back after about a second through ButtonDelay. next6 and next15 park the chain on
 * NotNext, so taps only play the sound until the public next7 or next16 is called. next7 and next9
 * freeze Time.timeScale and the following step restores it, and the chain ends in TutorialEnd,
 * which writes save state and wipes to stage select.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayTutorial : MonoBehaviour
{
	/// <summary>
	/// Single instance, set in Awake, through which the public steps and SetNext are reached; a
	/// later Awake overwrites it, so the last instance awakened wins.
	/// </summary>
	public static PlayTutorial C;
	public	UILabel	label;
	public GameObject Labeltap;

	public GameObject BlockButton;
	public GameObject BackAlpha;
	public GameObject fukidasi;
	public GameObject BrakeDummy;
	public GameObject CrazyDummy;
	public GameObject CrazyBlock;
	public GameObject CompBook;
	public GameObject HomeButton;
	public GameObject ContinueButton;
	
	public GameObject stars;
	public GameObject mstar1;
	public GameObject mstar2;

	public SsSprite fukidasi_ssa;
	public SsSprite kami;
	public SsSprite startgide;
	public SsSprite maru;
	public SsSprite maru_compbook;
	public SsSprite maru_brake;
	public SsSprite maru_crazy;
	public SsSprite cursol;
	public SsSprite cursol2;
	public SsSprite tap;
	public SsSprite yajirusi;
	public SsSprite bonus;
	public SsSprite life0;
	
	/// <summary>
	/// The step the next SetNext call will run. Each step reassigns it, so the order of the
	/// tutorial comes from these assignments, not from the numbers in the method names.
	/// </summary>
	System.Action next;

	public Transform _touch;
	public Transform _next9;
	public Transform _next_21_2;

	/// <summary>
	/// Time scale used while the tutorial plays unpaused; next0 sets it and next8 and next10
	/// restore it after the freezes in next7 and next9.
	/// </summary>
	float	TutolialSpeed = 1.3f;

	void Awake()
	{
		DebugCommon.Assert (PlayTutorial.C != null, "static設定2つめ" + gameObject.name);
		PlayTutorial.C = this;

		// next0 is stored here so the SetNext call in Start runs it as the first step.
		next = next0;
	}

	void Start()
	{
		// The prompt text, like every label below, is chosen by State.C.japanese, with English as
		// the fallback.
		Labeltap.GetComponent<UILabel>().text = State.C.japanese ? "画面タッチで次へ" : "Screen touch to proceed";

		SetNext();
		
	}
	/// <summary>
	/// Because the running step replaces `next` before returning, one call advances exactly one
	/// step. When `next` is NotNext, only the sound plays.
	/// </summary>
	public void SetNext()
	{
		next();
		SE.C.SErun1.Play();
	}
	/// <summary>
	/// Empty step that holds the chain still while the game itself runs, until a public step is
	/// called.
	/// </summary>
	void NotNext()
	{
	}
	/// <summary>
	/// Called by name through Invoke with a 0.2 second delay, so the label appears shortly after
	/// its speech bubble starts.
	/// </summary>
	void LabelDelay()
	{
		label.gameObject.SetActive(true);
	}
	/// <summary>
	/// Counts Time.fixedDeltaTime once per frame instead of scaled frame time, so the wait keeps
	/// advancing while timeScale is 0 in next7 and next9. With fixedDeltaTime at 0.02, StopTime 1
	/// takes 50 frames. Active sets the final state, so the same routine can reveal an object or
	/// remove it.
	/// </summary>
	IEnumerator ButtonDelay(GameObject go , int StopTime = 1, bool Active = true )
	{
		float time = 0.0f;
		while (true) 
		{
			time += Time.fixedDeltaTime;
			if(time >= StopTime)
			{
				go.SetActive(Active);
				yield break;
			}
			yield return null;
		}
	}

	void next0()
	{
		Time.timeScale = TutolialSpeed;
		
		// The GUI and gacha cameras stay off during the opening; next1 turns them back on.
		CameraGUI.C.gameObject.SetActive (false);
		CameraGacha.C.gameObject.SetActive (false);
		
		label.text = (State.C.japanese ? "まずは\nチュートリアル\nじゃ！" : "The tutorial\nis up first!"); 
		if(State.C.japanese == false)
		{
			label.transform.ScaleSet(35f,35f);
		}
		fukidasi.transform.LocalPosition (224f,50f);
		fukidasi_ssa.Animation = SsAssetDatabase.C.GetAnime ("entry_fukidasi1_ssa");
		fukidasi_ssa.Play ();
		
		kami.transform.LocalPosition(314f,-166f);
		kami.Animation = SsAssetDatabase.C.GetAnime("entry_startgide_kami_entry_ssa");
		kami.Play();
		
		// startgide holds both languages in one animation: Japanese plays up to frame 19, and
		// English starts at 20 and plays through 40, with AnimFrame moved to 20 so playback begins
		// inside the English range.
		if(State.C.japanese)
		{
			startgide.EndFrame = 19f;
		}
		else
		{
			startgide.AnimFrame = 20f;
			startgide.StartFrame = 20f;
			startgide.EndFrame = 40f;
		}
		startgide.Play();
		
		maru.gameObject.SetActive (false);
		maru_compbook.gameObject.SetActive (false);
		cursol.gameObject.SetActive (false);
		tap.gameObject.SetActive (false);
		yajirusi.gameObject.SetActive (false);
		BrakeDummy.SetActive (false);
		CrazyDummy.SetActive (false);
		CrazyBlock.SetActive (false);
		
		bonus.gameObject.SetActive (false);
		life0.gameObject.SetActive (false);
		cursol2.gameObject.SetActive (false);
		CompBook.SetActive (false);
		HomeButton.SetActive (false);
		ContinueButton.SetActive (false);
		
		stars.SetActive (false);
		
		BackAlpha.SetActive (false);
		
		// Sets the crazy value to Save.CRAZYMAX for the tutorial run; TutorialEnd sets it back to
		// 1.
		Save.C.SetCrazy (Save.CRAZYMAX);
		
		// Hide, then reveal after a second. Repeated in most steps, this keeps a fast double tap
		// from skipping a message before it can be read.
		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		cursol.transform.LocalPositionX (407f);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next1;
	}
	void next1()
	{
		// The bubble and the guide play backward and deactivate themselves from their
		// AnimationFinished callbacks, not at once, so the exit animation stays visible.
		fukidasi_ssa.PlayDirection = SsAnimePlayDirection.Reverse;
		fukidasi_ssa.Play ();
		fukidasi_ssa.AnimationFinished = (s) => {
			fukidasi.SetActive (false);
		};

		label.gameObject.SetActive(false);
		kami.Animation = SsAssetDatabase.C.GetAnime("entry_startgide_kami_out_ssa");
		kami.Play();
		// The reverse playback starts at the first frame of the current language's range, 0 or 20.
		startgide.StartFrame = (State.C.japanese ? 0 : 20);
		startgide.PlayDirection = SsAnimePlayDirection.Reverse;
		startgide.Play();
		startgide.AnimationFinished = (s) => {
			startgide.gameObject.SetActive (false);
		};

		Labeltap.SetActive (false);
		cursol.gameObject.SetActive (false);

		BlockButton.SetActive (false);

		// Control passes to the play scene here, with the GUI and gacha cameras reactivated and
		// the gacha screen effect started.
		PlayScene.C.SetEnable();
		CameraGUI.C.gameObject.SetActive (true);
		CameraGacha.C.gameObject.SetActive (true);
		PanelGacha.C.OnGachaAnten ();
		next = next2;		
	}

	void next2()
	{
		kami.transform.LocalPosition(0f,-166f);
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry2_ssa");
		
		fukidasi.SetActive (true);
		fukidasi.transform.LocalPosition (-85f,13f);
		
		fukidasi_ssa.PlayDirection = SsAnimePlayDirection.Forward;
		fukidasi_ssa.Play ();
		// Clears the callback set in next1; otherwise the bubble would deactivate itself again as
		// soon as this forward play finished.
		fukidasi_ssa.AnimationFinished = null;
		
		label.text = (State.C.japanese ?
		              "レバーを引くと\n対戦相手が\n出てくるぞぃ!" : 
		              "When you pull\nthe lever,\nan opponent\nwill appear!"); 
		Invoke ("LabelDelay", 0.2f);
		
		maru.gameObject.SetActive (true);
		maru.transform.LocalPosition(325f,-60f);
		maru.AnimFrame = 0f;
		maru.Play();	
		next = next3;
	}
	
	void next3()
	{
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_out1_ssa");
		fukidasi.SetActive (false);
		
		label.gameObject.SetActive(false);
		maru.gameObject.SetActive (false);
		
		next = next4;
	}
	
	void next4()
	{
		kami.transform.LocalPosition(350f,95f);
		
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry3_ssa");
		fukidasi.SetActive (true);
		fukidasi.transform.LocalPosition (-90f,165f);
		
		fukidasi_ssa.Animation = SsAssetDatabase.C.GetAnime ("setumei_fukidasi2_ssa");
		
		label.text = (State.C.japanese ? 
		              "これは連打ゲームではない\nということじゃ！" : 
		              "PooPride is NOT\na button mashing game!"); 
		// English text is scaled down to 40 so the longer sentence fits the bubble.
		label.transform.LocalPosition (-30f,20f);
		if(State.C.japanese == false)
		{
			label.transform.ScaleSet(40f,40f);
		}
		Invoke ("LabelDelay", 0.2f);
		
		maru.gameObject.SetActive (true);
		maru.transform.LocalPosition (-386f,86f);
		maru.PlayCount = 0;
		maru.Animation = SsAssetDatabase.C.GetAnime("shosai2_notap_ssa");
		maru.Play();
		
		BlockButton.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		cursol.transform.LocalPosition(146f,76f);
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next5;
	}
	
	void next5()
	{
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry1_ssa");
		
		maru.gameObject.SetActive (false);
		
		label.text = (State.C.japanese ? 
		              "3.2.1.Go!でスタートして\n崖の手前でブレーキを\nタッチするんじゃ" :
		              "Hit the breaks right\n before the cliff!"); 

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next6;
	}
	
	void next6()
	{
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_out1_ssa");
		fukidasi.SetActive (false);
		
		maru.gameObject.SetActive (true);
		maru.Animation = SsAssetDatabase.C.GetAnime("shosai2_wait_ssa");
		// Frame ranges of the wait animation per language: 0 to 20 for Japanese, 21 to 40 for
		// English.
		maru._endAnimeFrame = (State.C.japanese ? 20 : 40);
		maru._startAnimeFrame = (State.C.japanese ? 0 : 21);
		maru.transform.LocalPosition (-185f,206f);
		maru.Play();
		
		cursol.gameObject.SetActive (false);
		
		// Starts the count animation and parks the chain on NotNext. From here the game drives the
		// tutorial and resumes it by calling next7.
		CenterPopText.C.OnCountAnime ();
		next = NotNext;
		
	}
	
	/// <summary>
	/// Public step entered from the race. It freezes time, shows the brake prompt and dummy, and
	/// only after one second lets a tap advance, through next7_2.
	/// </summary>
	public void next7()
	{
		label.text = ( State.C.japanese ? 
		              "よっしゃ!!\nそこでブレーキボタンを\nタッチするんじゃ!!" :
		              "Alright!!!\nStart to tap the\nbrake button!!!"); 
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry3_ssa");
		kami.fixedPlay = true;

		fukidasi.SetActive (true);
		
		tap.fixedPlay = true;
		tap._endAnimeFrame = (State.C.japanese ? 19 : 44);
		tap._startAnimeFrame = (State.C.japanese ? 0 : 20);

		yajirusi.transform.LocalPosition(-265f,16f);
		yajirusi.fixedPlay = true;

		maru.gameObject.SetActive (false);
		maru_brake.fixedPlay = true;
		maru_brake.Play ();

		BackAlpha.SetActive (true);
		CrazyBlock.SetActive (true);

		// Freezes scaled time. The ButtonDelay and next7_2 coroutines still advance because they
		// count fixedDeltaTime per frame.
		Time.timeScale = 0f;

		BrakeDummy.SetActive (true);

		StartCoroutine (ButtonDelay (yajirusi.gameObject, 1, true ));
		StartCoroutine (ButtonDelay (tap.gameObject, 1, true ));
		// Active is false here, so the blocker is removed after one second.
		StartCoroutine (ButtonDelay (BlockButton, 1, false ));
		StartCoroutine (next7_2 ());

	}

	/// <summary>
	/// Delays storing next8 by one second of frames. Until then `next` is still NotNext from next6,
	/// so early taps cannot leave the frozen brake prompt.
	/// </summary>
	IEnumerator next7_2()
	{
		float time = 0.0f;
		while (true) 
		{
			time += Time.fixedDeltaTime;
			if(time >= 1f)
			{
				next = next8;
				yield break;
			}

			yield return null;
		}
	}
	void next8()
	{
		// Restores the tutorial speed after the freeze from next7.
		Time.timeScale = TutolialSpeed;

		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_out3_ssa");
		kami.AnimationFinished = null;
		fukidasi.SetActive (false);
		
		cursol.gameObject.SetActive (false);
		tap.gameObject.SetActive (false);
		yajirusi.gameObject.SetActive (false);
		
		BackAlpha.SetActive (false);
		
		BrakeDummy.SetActive (false);
		
		next = next9;
	}
	/// <summary>
	/// Second frozen prompt, for the crazy brake. Unlike next7, next10 is stored at once, so a tap
	/// during the first second already advances.
	/// </summary>
	void next9()
	{
		label.text = ( State.C.japanese ? 
		              "このままではとまりきれんぞ!\nそんな時は必殺の\n[ff0000]“クレイジーブレーキ”[000000]を\n使うんじゃ!!" :
		              "At this rate,you won't\nbe able to stop in time!\nUse the poo-werful\n\"Crazy Brake\"!!!");  
		label.transform.ScaleSet(40f,40f);
		
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry3_ssa");
		fukidasi.SetActive(true);
		
		// The arrow moves left and is mirrored to point at the other button; next21_2 sets hFlip
		// again for its own arrow.
		yajirusi.transform.LocalPosition(-764f,16f);
		yajirusi.hFlip = true;
		
		// Reparenting _touch under _next9 and zeroing its local position snaps the touch marker
		// onto that anchor; next21_2 uses the same trick with _next_21_2.
		_touch.parent = _next9;
		_touch.transform.LocalPosition (0f);
		
		BackAlpha.SetActive (true);
		
		maru_crazy.fixedPlay = true;
		maru_crazy.Play ();
		
		CrazyDummy.SetActive (true);
		
		StartCoroutine (ButtonDelay (yajirusi.gameObject, 1, true ));
		StartCoroutine (ButtonDelay (tap.gameObject, 1, true ));
		StartCoroutine (ButtonDelay (CrazyBlock, 1, false ));
		
		Time.timeScale = 0f;
		
		next = next10;
		
	}
	
	void next10()
	{

		// Restores the tutorial speed after the freeze from next9.
		Time.timeScale = TutolialSpeed;

		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_out3_ssa");
		kami.AnimationFinished = null;
		fukidasi.SetActive (false);
		
		cursol.gameObject.SetActive (false);
		label.gameObject.SetActive (false);
		tap.gameObject.SetActive (false);
		yajirusi.gameObject.SetActive (false);
		
		BackAlpha.SetActive (false);
		
		CrazyDummy.SetActive (false);
		
		next = next11;
	}
	
	void next11()
	{
		label.text = ( State.C.japanese ? 
		              "これは一体...!\n落ちるのか、\n落ちないのか~..." :
		              "Oh my...!?\nWill you or\nwon't you fall..."); 

		Invoke ("LabelDelay", 0.2f);
		
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry4_ssa");
		kami.AnimationFinished = null;
		fukidasi.SetActive(true);
		fukidasi_ssa.Play ();

		cursol.gameObject.SetActive (false);

		next = next12;
	}
	
	void next12()
	{
		label.text = ( State.C.japanese ? 
		              "ほぉぉ!!\n残りよったか!\nギリギリボーナス獲得じゃ!" :
		              "Phew!!!\nYou survived!\nYou got a\nGiriGiri Bonus!!!"); 
		
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry5_ssa");

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next13;
	}
	
	void next13()
	{
		label.text = ( State.C.japanese ? 
		              "お見事!\nギリギリボーナスで\nライフ+2GET!!" :
		              "Well done!\nA GiriGiri Bonus\ngives you\ntwo extra lives!!!"); 
		
		maru.gameObject.SetActive (true);
		maru.Animation = SsAssetDatabase.C.GetAnime("shosai2_maru_ssa");
		maru.transform.LocalPosition(-78f,-288f);
		maru.AnimFrame = 0f;
		maru.Play ();
		// PlayCount is set after Play here, while next4 sets it before loading its animation.
		maru.PlayCount = 1;

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next14;
	}
	
	void next14()
	{
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry1_ssa");

		label.text = ( State.C.japanese ? 
		              "とまあ、\nこれがレースの流れじゃが\nカンタンじゃろ？" :
		              "So, that's\nhow the race goes.\nPretty simple, right?"); 
		
		maru.gameObject.SetActive (false);

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next15;
	}
	
	void next15()
	{
		// Shows the result camera and parks the chain again; the public next16 restarts it after
		// the result.
		CameraResult.C.OnCameraTrue ();
		kami.AnimFrame = 0f;
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_out1_ssa");
		fukidasi.SetActive (false);

		cursol.gameObject.SetActive (false);
		label.gameObject.SetActive (false);
		
		next = NotNext;
	
	}

	/// <summary>
	/// Public re-entry point after the result screen. It brings the guide, bubble and dimmed
	/// backdrop back, then continues the normal tap-driven chain.
	/// </summary>
	public void next16()
	{
		label.text = ( State.C.japanese ? 
		              "わしもいろいろ忙しいんじゃが\nもうちょい説明してやるわい" :
		              "I've also got\nsome things to do,\nbut I'll explain a bit more."); 
		Invoke ("LabelDelay", 0.2f);
		
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry1_ssa");
		fukidasi.SetActive(true);
		
		fukidasi_ssa.Play ();

		BackAlpha.SetActive (true);

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next16_2;
		
	}
	void next16_2()
	{
		// The blank runs in the texts leave room for the star sprites. The English line has only
		// one, so mstar2 is hidden and mstar1 moved to fit it.
		label.text = ( State.C.japanese ? 
			"この   は敵を倒すと増えていく\nぞぃ!    を上限まで集めると\nボスと対戦できるんじゃ!" :
			"Beat your enemies\nto earn more    !"); 
		Invoke ("LabelDelay", 0.2f);
		
		maru.gameObject.SetActive (true);
		maru.transform.LocalPosition(339f,-129f);
		maru.AnimFrame = 0f;
		maru.Play();	
		
		stars.SetActive (true);

		if(State.C.japanese == false)
		{
			mstar1.transform.LocalPosition(0f,150f);
			mstar2.SetActive(false);
		}

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next17;
	}
	void next17()
	{
		stars.SetActive (false);
		maru.gameObject.SetActive (false);
		label.text = ( State.C.japanese ? 
		               "ボーナスは全部で3種類!\nライフの数だけレースできるので\nいっぱいGETするんじゃ!" :
			                  "There are 3 sorts\nof bonuses!\nEach race requires a life,\nso be sure to get a lot!    "); 
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry5_ssa");
		
		bonus.gameObject.SetActive (true);
		// The bonus animation also holds both languages: Japanese runs to frame 35, and English
		// starts and begins at 36 and ends at 72.
		if(State.C.japanese)
		{
			bonus.EndFrame = 35f;
		}
		else
		{
			bonus.StartFrame = 36f;
			bonus.AnimFrame = 36f;
			bonus.EndFrame = 72f;
		}
		bonus.Play();	
		
		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next18;
	}
	void next18()
	{
		label.text = ( State.C.japanese ? 
		               "負けるとライフを失うぞぃ\n[ff0000]相手より後ろでストップ[000000]すると[ff0000]-1\n崖から落ちる[000000]と[ff0000]-2[000000]じゃ" :
			                  "If you lose, you lose lives.\n-1 for stopping\nbehind your rival.\n-2 for falling."); 

		// Only the X scale is changed, to 38, so the four-line English text fits across the
		// bubble.
		label.transform.ScaleX (38f);
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry1_ssa");

		life0.gameObject.SetActive (true);
		life0.Animation = SsAssetDatabase.C.GetAnime("shosai_lose_ssa");
		// life0 frame ranges: 0 to 25 for Japanese, 26 to 52 for English.
		if(State.C.japanese)
		{
			life0.AnimFrame = 0f;
			life0.EndFrame = 25f;
		}
		else
		{
			life0.AnimFrame = 26;
			life0.EndFrame = 52;
		}
		bonus.gameObject.SetActive (false);
		
		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next19;
	}
	void next19()
	{
		label.text = ( State.C.japanese ? 
		               "ライフがなくなると\nレースはできなくなるんじゃが" :
		               "When you run\nout of lives,\nyou can no longer race."); 

		life0.Animation = SsAssetDatabase.C.GetAnime("shosai2_life0_ssa");
		
		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next20;
	}
	void next20()
	{
		label.text = ( State.C.japanese ? 
			"[ff0000]5分につき1ずつ[000000]回復するので\n安心せい!" :
			              "But one life replenishes\nevery 5 mins,\nso take heart!"); 

		life0.Animation = SsAssetDatabase.C.GetAnime("shosai2_life_kaifuku_ssa");
		// Recovery animation ranges: 0 to 18 for Japanese, 19 to 38 for English.
		if(State.C.japanese)
		{
			life0.StartFrame = 0f;
			life0.EndFrame = 18f;
		}
		else
		{
			life0.StartFrame = 19f;
			life0.AnimFrame = 19f;
			life0.EndFrame = 38f;
		}
		life0.Play();
		
		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next21;
	}
	void next21()
	{
		label.text = ( State.C.japanese ? 
		              "5分に１ずつ回復するのを待つか、\nショップで[ff0000]コロン[000000]を買うか、\n動画を最後まで見ることじゃ！\n[ff0000]ライフが全回復[000000]するぞい!" :
			              "What more lives?\nYou can wait 5 minutes,\nbuy lives in the shop,\nor watch the ad til the end!"); 
		
		life0.Animation = SsAssetDatabase.C.GetAnime("shosai2_life_coron_ssa");
		// When the shop animation ends, next21_2 shows the highlight and arrow without waiting for
		// a tap. If the player taps first, next22 clears this callback, so next21_2 never runs.
		life0.AnimationFinished = (s) => {
			next21_2();
		};
		
		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next22;
	}
	/// <summary>
	/// Only reached from life0's AnimationFinished callback, never through `next`.
	/// </summary>
	void next21_2()
	{
		maru.gameObject.SetActive (true);
		maru.transform.LocalPosition(300f,0F);
		maru.AnimFrame = 0f;
		maru.Play();	
		
		yajirusi.gameObject.SetActive (true);
		yajirusi.transform.LocalPosition (423f,0f);
		yajirusi.hFlip = true;
		
		cursol.gameObject.SetActive (false);
		_touch.parent = _next_21_2;
		_touch.transform.LocalPosition (0f,0f);
	}
	void next22()
	{
		label.text = ( State.C.japanese ? 
		              "だいたい分かったかの?\nこのままレースを続けたい時は\n[ff0000]”Continue”[000000]を、" :
		              "Got it, kid?\nIf you want to keep racing,\npress \"Continue\"."); 
		
		// Drops the callback from next21 so a later life0 animation cannot call next21_2 again.
		life0.AnimationFinished = null;
		maru.gameObject.SetActive (false);
		life0.gameObject.SetActive(false);
		tap.gameObject.SetActive (false);
		yajirusi.gameObject.SetActive (false);
		
		cursol2.gameObject.SetActive (true);
		ContinueButton.SetActive (true);
		// cursol2 points at Continue here; next23 moves it to X 35 to point at Home.
		cursol2.transform.LocalPosition(316f,-239f); 
		
		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next23;
	}

	void next23()
	{
		label.text = ( State.C.japanese ? 
		              "レースを終えて\n一息つきたいときは\n[ff0000]”Home”[000000]をタップするんじゃ" :
		              "If you want to finish\nand take a breather,\ntap \"Home\"."); 
		
		cursol2.transform.LocalPosition(35f,-239f);
		
		HomeButton.SetActive (true);
		ContinueButton.SetActive (false);

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next24;
	}

	void next24()
	{
		label.text = ( State.C.japanese ? 
		              "さらに[ff0000]”CompleteBook”[000000]ボタンで\n倒したキャラを閲覧できるんじゃ!\n[ff0000]”ボス出現条件”[000000]も確認できるので\n必ずチェックするんじゃぞ!" :
			              "Tap \"CompleteBook\"\nto see those you beat.\nIt shows the boss criteria,\ntoo, so check it!"); 
		// Scaled down to 35 for the longer four-line texts.
		label.transform.ScaleSet(35f,35f);
		
		cursol2.gameObject.SetActive (false);
		
		HomeButton.SetActive (false);
		
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry2_ssa");
		life0.gameObject.SetActive (true);
		life0.Animation = SsAssetDatabase.C.GetAnime("shosai2_compbook_ssa");
		CompBook.SetActive (true);
		
		maru_compbook.gameObject.SetActive (true);
		maru_compbook.AnimFrame = 0f;
		maru_compbook.Play ();

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next25;
	}
	void next25()
	{
		label.text = ( State.C.japanese ? 
		              "これで説明はおしまいじゃ!\nわからんことがあれば\n[ff0000]“Option”[000000]の[ff0000]”Help”[000000]を\nチェックすればええぞ!" :
			              "That's it for\nthe explanation.\nIf you get stuck, check\n\"Help\" under \"Options\"."); 

		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry3_ssa");
		life0.Animation = SsAssetDatabase.C.GetAnime("shosai2_option_ssa");
		CompBook.SetActive (false);
		maru_compbook.gameObject.SetActive (false);

		maru.gameObject.SetActive (true);
		// The Z of -1 places the highlight in front of the other sprites at that spot.
		maru.transform.LocalPosition (0F,-47F,-1F);
		maru.AnimFrame = 0f;
		maru.Play();
	
		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next26;
	}
	void next26()
	{
		label.text = ( State.C.japanese ? 
		              "それでは達者でな!!" :
		              "So, stay tough, kid!"); 

		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_entry5_ssa");
		life0.gameObject.SetActive (false);
		maru.gameObject.SetActive (false);

		BlockButton.SetActive (false);
		cursol.gameObject.SetActive (false);
		StartCoroutine (ButtonDelay (BlockButton, 1, true ));
		StartCoroutine (ButtonDelay (cursol.gameObject, 1, true ));
		next = next27;
	}
	void next27()
	{
		kami.Animation = SsAssetDatabase.C.GetAnime("setumei_setumei_out5_ssa");
		// TutorialEnd runs either when the exit animation ends or on the next tap, whichever comes
		// first. TutorialEnd clears this callback and parks `next`, so it runs only once.
		kami.AnimationFinished = (s) => {
			TutorialEnd();
		};
		fukidasi.SetActive (false);
		cursol.gameObject.SetActive(false);
		next = TutorialEnd;
	}
	/// <summary>
	/// Stops the chain and closes to stage select. It also resets the stored values the tutorial
	/// changed: lives to max, crazy to 1, combo, the new-enemy and chara-tab flags, and the time
	/// scale setting.
	/// </summary>
	void TutorialEnd()
	{
		// Parked before anything else, so any tap during the wipe only plays the sound.
		next = NotNext;
		kami.AnimationFinished = null;
		LeftStars.C.Reset ();

		Save.C.SetVirginPlay();
		BackAlpha.SetActive (false);
		CameraWipeout.C.OnClose(SceneSelection.StageSelect );
		LifeSave.C.SetLifeMax();

		Save.C.SetCrazy(1);
		Save.C.ResetCombo();
		Save.C.SetNewEnemyFalse(0);
		Save.C.SetCharaTabNew(false);

		Save.C.SetTimeScaleHi ();
	}
}
