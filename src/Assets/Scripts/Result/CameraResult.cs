/*
 * Runs the end-of-round result screen. OnCameraTrue activates it and branches on WinFlg. A win
 * scores coins, awards 1 to 3 stars from bonus flags set earlier by the On...Bonus methods, saves
 * stars and prizes, and may play a new-character animation or unlock the next area after a boss. A
 * loss shows a rank, or may offer a video ad when no lives are left. Later steps run through
 * Invoke delays and end in ResultWindowFin; OnCameraFalse undoes it all and hides the screen.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.Advertisements;

public class CameraResult : MonoBehaviour
{
    public static CameraResult C;

    // ----------

    public GameObject result_button_home;
    public GameObject result_button_next;
    public GameObject result_button_next_Clear;
    public GameObject result_button_Ad;
    public UILabel AdLabel;
    public GameObject Compbook_button_get;
    /// <summary>
    /// Cached in Awake. OnCameraTrue resets this tween every time and plays it forward only after a
    /// win.
    /// </summary>
    TweenPosition Compbook_button_tw;
    public GameObject result_icon_facebook;
    public GameObject result_icon_twitter;

    /// <summary>
    /// The On...Bonus methods set these flags before the screen opens, and OnBonusReset clears
    /// them. They decide the star count in StarCheck and the multiplier in Score.
    /// </summary>
    public bool DeadHeatBonus { get; private set; }
    public bool GiriGiriBonus { get; private set; }
    public bool CrazyBonus { get; private set; }

    public UILabel ResultPPLabel;
    public GameObject PlayerObject;

    public UISprite result_moji_cb;
    public UISprite game_icon_life;
    public SsSprite result_kami_cool_anime;
    public UILabel Kami_coment;
    //
    ResultComment RC;
    //
    public PlayerEnemy Player;
    public PlayerEnemy Enemy;
    public Transform EnemySprite;
    public Animation ResultWindow;
    public GameObject result_moji;
    public SsSprite result_moji_new_anime;
    public SsSprite result_moji_ssa;
    public SsSprite result_moji_star1;
    public SsSprite result_moji_star2;
    public SsSprite result_moji_star3;
    /// <summary>
    /// OnCameraTrue branches on this flag and result_button_next reads it. OnCameraFalse clears it,
    /// so it must be set again before each OnCameraTrue for a win to show.
    /// </summary>
    public bool WinFlg;

    public GameObject compbook_charaget;
    public SsSprite compbook_charaget_ss;
    public GameObject compbook_charaget_hikari;

    public GameObject CharaGet;
    public GameObject ButtonBlock;

    SsSprite hikari;

    public UILabel kakutoku;
    public UISprite home_icon_pc;
    public UILabel renshou;

    public Transform Kami;
    public Transform kumo;
    //チキンライフ0
    public GameObject coment;
    public GameObject Sorry;
    public UISprite moji_sorry;
    public UISprite window_life0;
    public UILabel Sorry_label;

    public Transform LeftBoss;

    public SsSprite life_win_anime_3;

    public UIButton VIDEO_Share;
    
    void Awake()
    {
        DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
        C = this;

        result_moji_cb.enabled = false;
        game_icon_life.enabled = false;
        RC = new ResultComment();

        OnBonusReset();
        
        compbook_charaget.SetActive(false);
        compbook_charaget_hikari.SetActive(false);
        HideAdButton();
        hikari = compbook_charaget_hikari.GetComponent<SsSprite>();
        // Makes the light effect deactivate its own object whenever its animation finishes.
        hikari.AnimationFinished = sss => compbook_charaget_hikari.SetActive(false);
        Compbook_button_tw = Compbook_button_get.GetComponent<TweenPosition>();
        life_win_anime_3.gameObject.SetActive(false);
    }

    void Start()
    {
        // Labels are localized once here; the English branch also rescales several labels and
        // hides home_icon_pc.
        if (State.C.japanese)
        {
            AdLabel.text = "動画見て回復";
            AdLabel.transform.ScaleSet(34, 34);
            kakutoku.text = "獲得";
            renshou.text = "連勝数";
        }
        else
        {
            AdLabel.text = "Play More";
            AdLabel.transform.ScaleSet(36, 36);
            kakutoku.text = "Coins Collected";
            kakutoku.transform.ScaleSet(27, 27);
            home_icon_pc.gameObject.SetActive(false);
            renshou.text = "Consecutive Wins";
            renshou.transform.ScaleSet(27, 27);
        }

        OnCameraFalse();
    }

    public void OnBonusReset()
    {
        DeadHeatBonus = false;
        CrazyBonus = false;
        GiriGiriBonus = false;
    }

    /// <summary>
    /// WinFlg and the bonus flags must already be set when this runs, because the branch, Score and
    /// StarCheck read them.
    /// </summary>
    public void OnCameraTrue()
    {
        gameObject.SetActive(true);

        // Stars are paused and rewound so they stay unplayed until the ResultStar methods
        // scheduled by StarCheck start them.
        result_moji_star1.Pause();
        result_moji_star2.Pause();
        result_moji_star3.Pause();

        result_moji_star1.AnimFrame = 0;
        result_moji_star2.AnimFrame = 0;
        result_moji_star3.AnimFrame = 0;

        BrakeButton.C.OnHide();

        CharaGet.SetActive(true);
        result_button_home.SetActive(true);

        SE.C.SEkamisama4.Play();
        SE.C.OnResultVolume();

        // Lives are read once. At least 1 shows the next button, and on a loss it also chooses
        // between a plain rank and the out-of-lives ad path.
        var Life = LifeSave.C.GetLife();
        if (Life >= 1) result_button_next.SetActive(true);

        Compbook_button_tw.Reset();
        VIDEO_Share.gameObject.SetActive(false);

        if (WinFlg)
        {
            ShowVideoShareButton();
            Compbook_button_tw.Play(true);
            result_icon_facebook.SetActive(true);
            result_icon_twitter.SetActive(true);
            Invoke("RenshoNewRecord", 1f);
            // Score runs before the tutorial check, so the coin label is filled even in the
            // tutorial; Score itself skips saving there.
            Score();

            //クリア確認前のステージ解除
            var bossBeaten = PanelGacha.C.OnBossGetCheck();

            //スターを貰う処理
            int star_number = Save.C.GetEnemyStars_Area(Enemy.CharNo);

            //キャラGetチェック
            if (star_number == 0 && !Enemy.RareChar)
            {
                // First capture means no saved stars and not a rare enemy. ButtonBlock stays
                // active until CharaGetAnimeOff, and the char-get animation starts after 1.5
                // seconds.
                ButtonBlock.SetActive(true);
                Invoke("CharaGetAnime", 1.5f);
                Save.C.SetNewEnemyTrue(Enemy.CharNo);
                Save.C.SetCharaTabNew(true);
            }
            else
            {
                Invoke("ResultWindowFin", 1.2f);
            }

            ResultWindow.Play("ResultWindow");

            // Schedules the star and rank animations and returns 1 to 3 stars from the bonus
            // flags.
            int star_get = StarCheck();

            //チュートリアル時は2ダメを入れないでおく
            if (PlayTutorial.C)
            {
                // In the tutorial the char-get animation is cancelled and the window finishes
                // after 1.2 seconds. Returning here skips saving stars, prize counters and the
                // boss handling.
                CancelInvoke("CharaGetAnime");
                ButtonBlock.SetActive(false);
                Invoke("ResultWindowFin", 1.2f);
                return;
            }

            //前よりスターを取ってる場合ならPrizeFlg.PRIDESTAR_COMPLETE、クリアフラグに入ってる数分加算
            if (star_get > star_number)
            {
                // Only a better result is saved, and the prize counter grows by the gain: a
                // previous best of 1 with 3 stars now adds 2.
                Save.C.SetEnemyStars_Area(Enemy.CharNo, star_get);
                //★コンプリート
                Prize.C.SetPrizeCounter(PrizeFlg.PRIDESTAR_COMPLETE, star_get - star_number);
            }

            // Because this runs after StarCheck, KamiComent entry 0 overwrites the random comment
            // ResultSet wrote once LeftStars reports normaClear.
            if (!Enemy.OnBossCheck())
            {
                Save.C.AddStageStar(star_get);
                LeftStars.C.Refresh();
                if (LeftStars.C.normaClear) Kami_coment.text = State.C.japanese ? RC.KamiComent[0] : RC.KamiComent_en[0];
            }
            else
            {
                LeftBoss.gameObject.SetActive(false);
                life_win_anime_3.gameObject.SetActive(true);
                life_win_anime_3._animeFrame = 0f;
                life_win_anime_3.Play();
                // bossBeaten was read before any stars were saved. When it is true the win keeps
                // the normal home button; otherwise area number + 1 is unlocked, home is swapped
                // for the clear button, and the comp-book button is redirected through OnClear.
                if (bossBeaten)
                {
                    return;
                }
                Save.C.PreStageUnLock(Save.C.GetAreaNo() + 1);
                result_button_home.SetActive(false);
                result_button_next_Clear.SetActive(true);
                Compbook_button_get.GetComponent<Compbook_button_get>().OnClear();
            }
        }
        else
        {
            //連勝リセット
            Prize.C.ResetWin5_10Count();
            result_icon_facebook.SetActive(false);
            result_icon_twitter.SetActive(false);
            ResultWindow.Play("YouChiken");
            
            //ライフがあったら敗北画面
            if (Life >= 1)
            {
                // With lives left, only a rank is shown: a player x beyond
                // PanelSpriteStudio.C.gake_point gives rank 0, anything else rank 1.
                ResultSet(Player.transform.localPosition.x > PanelSpriteStudio.C.gake_point ? 0 : 1);
                return;
            }

            //アドバイス
            Save.C.SetLifeUpAdvice();

            //広告終わってたら
            if (!Advertisement.isSupported || !Advertisement.IsReady())
            {
                // The ad path is skipped when Unity Ads is unsupported or has no ad ready, falling
                // back to the same rank choice.
                ResultSet(Player.transform.localPosition.x > PanelSpriteStudio.C.gake_point ? 0 : 1);
                return;
            }

            //アニメと画像
            result_kami_cool_anime.Animation = SsAssetDatabase.C.GetAnime("result_kami_good_anime_1_ssa");
            // Otherwise ShowAd waits for an ad while the Sorry panel replaces the comment and rank
            // text; SetLifeAdRecover updates that panel after a finished ad.
            StartCoroutine("ShowAd");
            coment.SetActive(false);
            result_moji.SetActive(false);
            Sorry.SetActive(true);
            if (State.C.japanese)
            {
                Sorry_label.text = "動画を全部見て\nライフ回復じゃ！";
                Sorry_label.transform.ScaleSet(50, 50);
            }
            else
            {
                Sorry_label.text = "You're outta lives!\nWatch the ad to\nget all your\nlives back!";
                Sorry_label.transform.ScaleSet(36, 36);
            }
            moji_sorry.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Invoked one second into a win. It plays the new-streak animation once and clears the flag so
    /// the next result doesn't repeat it.
    /// </summary>
    private void RenshoNewRecord()
    {
        if (State.C.RenshoNewRecord)
        {
            result_moji_new_anime.gameObject.SetActive(true);
            result_moji_new_anime.AnimFrame = 0f;
            result_moji_new_anime.Play();
            State.C.RenshoNewRecord = false;
        }
    }

    /// <summary>
    /// Undoes what OnCameraTrue, the bonus methods and SetLifeAdRecover changed, then deactivates
    /// the GameObject last.
    /// </summary>
    public void OnCameraFalse()
    {
        //ボタン出現
        BrakeButton.C.OnShow();
        
        CharaGet.SetActive(false);
        result_button_home.SetActive(false);
        result_button_next.SetActive(false);
        result_button_next_Clear.SetActive(false);
        result_moji_new_anime.gameObject.SetActive(false);

        //リザルトまとめ
        OnBonusReset();
        result_moji_cb.enabled = false;
        game_icon_life.enabled = false;
        result_moji.SetActive(false);
        WinFlg = false;

        // ボリューム戻す.
        SE.C.OnResetVolume();

        HideAdButton();

        // リザルト画面で止まってた広告用のunscale戻す
        StopCoroutine("AdInit");

        // Kami, kumo and LeftBoss return to fixed positions, and window_life0 goes back to
        // window_sorry0.
        Kami.LocalPosition(-282, -272);
        kumo.LocalPosition(-550, -358);
        kumo.ScaleX(477);
        //チキンライフ0
        coment.SetActive(true);
        Sorry.SetActive(false);
        window_life0.spriteName = "window_sorry0";
        LeftBoss.LocalPosition(950);
        LeftBoss.gameObject.SetActive(true);
        life_win_anime_3.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }
    
    void ShowVideoShareButton()
    {
        //動画共有有効をONでボタン呼び出し
        if (!Save.C.GetVideoRecSwitch()) return;

        //チュートリアル時は出さない
        if (PlayTutorial.C) return;
            
        VIDEO_Share.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Polls once per frame until Unity Ads reports ready, then shows the ad button.
    /// </summary>
    IEnumerator ShowAd()
    {
        while (!Advertisement.IsReady()) yield return null;

        ShowAdButton();
    }

    /// <summary>
    /// 動画広告表示.
    /// </summary>
    void ShowAdButton()
    {
        result_button_Ad.SetActive(true);
    }

    /// <summary>
    /// 動画広告非表示.
    /// </summary>
    void HideAdButton()
    {
        result_button_Ad.SetActive(false);
    }
    
    public void ShowNextButton()
    {
        result_button_next.SetActive(true);
    }
    /// <summary>
    /// Called by ResultButtonAd after a finished ad. It fills lives to max, hides the ad button,
    /// shows the next button, and switches the Kami animation, text and window sprite.
    /// </summary>
    public void SetLifeAdRecover()
    {
        result_kami_cool_anime.Animation = SsAssetDatabase.C.GetAnime("result_kami_excellent_anime_1_ssa");

        LifeSave.C.SetLifeMax();
        HideAdButton();
        ShowNextButton();
        Sorry_label.text = State.C.japanese ? "動画を見たら\n元気が出てきたじゃろ?\nもうひと勝負じゃ!!!" : "Feeling pumped after\nwatching those ads,\nhuh?\nNow back to the game!";
        Sorry_label.transform.ScaleSet(32, 32);
        window_life0.spriteName = "window_life0";
        moji_sorry.gameObject.SetActive(true);
    }

    #region Bonus

    /// <summary>
    /// Ends the win sequence, 1.2 seconds after OnCameraTrue or 0.3 seconds after the char-get
    /// animation. It stops an active Everyplay recording with the streak attached as metadata.
    /// </summary>
    void ResultWindowFin()
    {
        Prize.C.Show(PrizeFlg.PRIDESTAR_COMPLETE);

        if (Everyplay.IsRecording())
        {
            Everyplay.StopRecording();
            Everyplay.SetMetadata("streak", Save.C.GetCombo());
        }
        if (PlayTutorial.C) PlayTutorial.C.next16();
    }

    /// <summary>
    /// The clip name depends on the enemy, so a boss gives compbook_bossget_anime_1_ssa. Both clips
    /// rewind to frame 0, and CharaGetAnimeOff runs when the main one finishes.
    /// </summary>
    void CharaGetAnime()
    {
        //プラス
        compbook_charaget.SetActive(true);
        compbook_charaget_hikari.SetActive(true);
        var mark = Enemy.OnBossCheck() ? "boss" : "chara";
        compbook_charaget_ss.Animation = SsAssetDatabase.C.GetAnime("compbook_" + mark + "get_anime_1_ssa");
        compbook_charaget_ss.AnimationFinished = CharaGetAnimeOff;
        compbook_charaget.GetComponent<UserdataCompBook>().OnPartGet();
        compbook_charaget_ss.AnimFrame = 0f;
        hikari.AnimFrame = 0f;
        compbook_charaget_ss.Play();
        hikari.Play();
    }
    
    /// <summary>
    /// Puts the enemy into its wait animation and moves its sprite to the char-get panel, offset by
    /// (0, -74, -10) locally.
    /// </summary>
    public void OnGetEnemyOpen()
    {
        Enemy.OnWaitAnime();
        EnemySprite.position = compbook_charaget.transform.position;
        EnemySprite.AddLocalPosition(0, -74, -10);
    }

    public void OnGetEnemyClose()
    {
        Enemy.SetAnimeStop();
    }

    void CharaGetAnimeOff(SsSprite sss)
    {
        compbook_charaget.SetActive(false);
        ButtonBlock.SetActive(false);
        Invoke("ResultWindowFin", 0.3f);
    }
    
    /// <summary>
    /// Each bonus passes its life amount to LifeSave.C.SetLife, sets its flag, and shows its
    /// overlay and plus icon. Dead heat gives 1 life and counts toward DEADHEAT_TOTAL50.
    /// </summary>
    public void OnDeadHeatBonus()
    {
        LifeSave.C.SetLife(1);
        DeadHeatBonus = true;
        result_moji_cb.enabled = true;
        result_moji_cb.spriteName = "result_moji_dh";
        game_icon_life.enabled = true;
        game_icon_life.spriteName = "result_moji_plus1";
        
        //デッドヒート
        Prize.C.SetPrizeCounter(PrizeFlg.DEADHEAT_TOTAL50, 1);
    }

    /// <summary>
    /// Close call gives 2 lives. Its prize counters are skipped in the tutorial, but the life and
    /// flag still apply.
    /// </summary>
    public void OnGiriGiriBonus()
    {
        LifeSave.C.SetLife(2);
        GiriGiriBonus = true;
        result_moji_cb.enabled = true;
        result_moji_cb.spriteName = "result_moji_giri";
        game_icon_life.enabled = true;
        game_icon_life.spriteName = "result_moji_plus2";

        //チュートリアル時は除外
        if (PlayTutorial.C) return;

        //ギリギリの回数
        Prize.C.SetPrizeCounter(PrizeFlg.FIRST_GIRIGIRI,1);
        Prize.C.SetPrizeCounter(PrizeFlg.GIRIGIRI_TOTAL10, 1);
    }

    public void OnCrazyBonus()
    {
        LifeSave.C.SetLife(1);
        CrazyBonus = true;
        result_moji_cb.enabled = true;
        result_moji_cb.spriteName = "result_moji_cb";
        game_icon_life.enabled = true;
        game_icon_life.spriteName = "result_moji_plus1";

        //狂気
        Prize.C.SetPrizeCounter(PrizeFlg.CRAZY_TOTAL25, 1);
    }


    /// <summary>
    /// Close call is checked first and gives 3 stars and rank 4; dead heat or crazy gives 2 stars
    /// and rank 3; no bonus gives 1 star and rank 2. Stars start at 0.6, 0.7 and 0.8 seconds.
    /// </summary>
    int StarCheck()
    {
        if (GiriGiriBonus)
        {
            Invoke("ResultStar1", 0.6f);
            Invoke("ResultStar2", 0.7f);
            Invoke("ResultStar3", 0.8f);
            ResultSet(4);
            return 3;
        }
        else if (DeadHeatBonus || CrazyBonus)
        {
            Invoke("ResultStar1", 0.6f);
            Invoke("ResultStar2", 0.7f);
            ResultSet(3);
            return 2;
        }
        else
        {
            Invoke("ResultStar1", 0.6f);
            ResultSet(2);
            return 1;
        }
    }

    void ResultStar1()
    {
        // アニメフレーム初期化.
        result_moji_star1.AnimFrame = 0;
        result_moji_star1.Play();

    }

    void ResultStar2()
    {
        result_moji_star2.AnimFrame = 0;
        result_moji_star2.Play();
    }

    void ResultStar3()
    {
        result_moji_star3.AnimFrame = 0;
        result_moji_star3.Play();
    }


    /// <summary>
    /// The raw input from 0 to 4 picks the Kami clip and result_rank_&lt;input&gt;. The clamped
    /// value from 1 to 4 then sets the finish behaviour, a 0.3 or 0.7 second delay, and the
    /// comment.
    /// </summary>
    void ResultSet(int input)
    {
        // 再生アニメ番号の代入
        result_kami_cool_anime.Animation = SsAssetDatabase.C.GetAnime(RC.Result_kami[input]);
        result_moji_ssa.Animation = SsAssetDatabase.C.GetAnime("result_rank_" + input);
        input = Mathf.Clamp(input, 1, 4);

        result_moji_ssa.AnimFrame = 0;
        result_moji_ssa.PlayCount = 1;
        result_moji_ssa.AnimationFinished = null;
        // Ranks 3 and 4 chain into a loop through ResultLoopSet. The callback is cleared first so
        // one from an earlier rank does not carry over.
        if (3 <= input)
        {
            result_moji_ssa.AnimationFinished = ResultLoopSet;
        }

        Invoke("ResultRankSet", 1 >= input ? 0.3f : 0.7f);

        // Random.Range(1, 5) gives 1 to 4, so rank 2 picks entries 5 to 8, rank 4 picks 13 to 16,
        // and ranks 0 and 1 both pick 1 to 4.
        Kami_coment.text = State.C.japanese ? RC.KamiComent[UnityEngine.Random.Range(1, 5) + 4 * input - 4] : RC.KamiComent_en[UnityEngine.Random.Range(1, 5) + 4 * input - 4];
    }

    void ResultRankSet()
    {
        result_moji.SetActive(true);
        result_moji_ssa.Play();
    }

    /// <summary>
    /// Looks up the _loop variant by the finished clip's name, for example result_rank_3 becomes
    /// result_rank_3_loop, and plays it with PlayCount 0.
    /// </summary>
    void ResultLoopSet(SsSprite sss)
    {
        sss.Animation = SsAssetDatabase.C.GetAnime(sss.Animation.name + "_loop");
        sss.PlayCount = 0;
        sss.Play();
    }


    /// <summary>
    /// Score is distance / 20 (integer) + speed × 3 + player × 2 + combo. Example: distance 1019
    /// gives 50, then 6 + 6 + 4 makes 66; a close call gives 132 and a dead heat gives 99.
    /// </summary>
    void Score()
    {
        // 距離/20 + スピード*3 + 戦車*2 + 連勝
        int score = CameraView.C.GetDistance();
        score /= 20;
        score += (Save.C.GetSpeed() * 3);
        score += (Save.C.GetCurrentPlayer() * 2);
        score += Save.C.GetCombo();
        //獲得コイン2倍（ギリギリ時）
        if (GiriGiriBonus) score *= 2;
        //1.5倍（デットヒート・狂気時）
        if (DeadHeatBonus || CrazyBonus) score = (int)(score * 1.5f);
        ResultPPLabel.text = score.ToString();

        // チュートリアルはポイントいれない.
        if (PlayTutorial.C) return;
        Save.C.SetPoint(score);
    }
    #endregion
}
