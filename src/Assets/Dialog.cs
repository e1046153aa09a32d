/*
 * Builds every pop-up dialog of the game from one shared set of labels, sprites and buttons. Each
 * public Set... method activates the panel and picks a background through dialog_window or
 * jup_window. It then shows and places only the widgets it needs, sets the text in Japanese or
 * English by State.C.japanese, and stores the actions for the buttons in the yes, no and back
 * delegates. OnYes, OnNo and OnBack run whatever the latest Set... call left there, so a flow
 * moves on by calling another Set... from inside a delegate. Start is the shared reset: most
 * delegates call it first so widgets from the previous layout don't stay visible, and it also
 * clears the fourth delegate, lifeRecover, which OnLifeTimeRecover runs.
 */
using System;
using DarkTonic.MasterAudio;
using UnityEngine;

public class Dialog : MonoBehaviour
{ // シングルトンなのでヒエラルキーに一つのみ配置こと！！！
    /// <summary>
    /// Assigned in Awake; other components reach the dialog through Dialog.C.
    /// </summary>
    public static Dialog C = null;
   public UILabel Label1, Label2, Timelabel;
    public UISprite kami, Background, Icon1, Icon2;
    public UILabel dec1, dec2;
    public UILabel title;
    public UISprite YesButton, NoButton, BackButton, CloseButton;
    public UISprite dialog_wait;
    /// <summary>
    /// Each delegate starts as an empty lambda, so a button pressed before any Set... call does
    /// nothing instead of invoking null.
    /// </summary>
    System.Action yes = () => { },
                  no = () => { },
                  back = () => { },
                  lifeRecover = () => { };

    public int PurchaseItem;

    /// <summary>
    /// Registers this instance as C when the object loads.
    /// </summary>
    private void Awake()
    {
        DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
        C = this;
    }
    /// <summary>
    /// Public because it is reused as the reset. Unity calls it once, and the code calls it again
    /// directly or by name through Invoke. It hides every optional widget and then the root. Label1
    /// is left active, since every layout shows it again through PositionSize.
    /// </summary>
    public void Start()
    {
        Label2.gameObject.SetActive(false);
        Timelabel.gameObject.SetActive(false);
        title.gameObject.SetActive(false);
        dec1.gameObject.SetActive(false);
        dec2.gameObject.SetActive(false);
        kami.gameObject.SetActive(false);
        Icon1.gameObject.SetActive(false);
        Icon2.gameObject.SetActive(false);
        BackButton.gameObject.SetActive(false);
        YesButton.gameObject.SetActive(false);
        NoButton.gameObject.SetActive(false);
        CloseButton.gameObject.SetActive(false);
        dialog_wait.gameObject.SetActive(false);
        // Only lifeRecover is cleared. yes, no and back keep their last actions until the next
        // Set... replaces them, so any layout that shows a button must also assign that button's
        // delegate.
        lifeRecover = () => { };
        // Turning off the root hides the whole dialog. dialog_window and jup_window turn it back
        // on.
        gameObject.SetActive(false);
    }
    //*シート作成

    void jup_window()
    {
        gameObject.SetActive(true);
        SE.C.SEjump1.Play();
        Background.spriteName = "jup_window";
        Background.transform.LocalPosition(2, -48);
        Background.transform.ScaleSet(600, 536);
    }
    /// <summary>
    /// Same background as jup_window, moved up from y -48 to y 0 for the life-up offer.
    /// </summary>
    void jup_window_lifeupAdvice()
    {
        jup_window();
        Background.transform.LocalPosition(2, 0);
    }
    /// <summary>
    /// The 508 by 536 background at y -34 that most layouts use. It hides nothing, so widgets still
    /// active from an earlier layout stay visible unless Start ran first.
    /// </summary>
    void dialog_window()
    {
        gameObject.SetActive(true);
        SE.C.SEjump1.Play();
        Background.spriteName = "dialog_window";
        Background.transform.LocalPosition(0, -34);
        Background.transform.ScaleSet(508, 536);
    }
    /// <summary>
    /// Shows a label and places it. sx and sy go to ScaleSet, the same call that sizes the
    /// backgrounds.
    /// </summary>
    void PositionSize(UILabel la, int x, int y, int sx, int sy)
    {
        la.gameObject.SetActive(true);
        la.transform.LocalPosition(x, y);
        la.transform.ScaleSet(sx, sy);
    }
    /// <summary>
    /// Shows a sprite and swaps it to the named atlas sprite. MakePixelPerfect then sizes it to
    /// that sprite's native pixels, which is why no size is passed, unlike PositionSize.
    /// </summary>
    void Sprite_Set(UISprite sp, int x, int y, string name)
    {
        sp.gameObject.SetActive(true);
        sp.spriteName = name;
        sp.transform.LocalPosition(x, y);
        sp.MakePixelPerfect();
    }
    /// <summary>
    /// Label1's text leaves blank lines where Label2, carrying the name from Save.C.GetBackerName,
    /// is placed. dec1 and dec2 show the amounts 2000 and 60 beside the two icons. The reward is
    /// granted only when back is pressed.
    /// </summary>
    public void SetBackerPresent()
    {
        Debug.Log("SetBackerPresent", this);
        Label2.text = Save.C.GetBackerName();
        jup_window();
        PositionSize(Label1, 5, -80, 42, 42);
        PositionSize(Label2, 7, -7, 42, 42);
        PositionSize(dec1, 38, -103, 40, 40);
        PositionSize(dec2, -2, -175, 40, 40);
        dec1.text = "2000";
        dec2.text = "60";
        Sprite_Set(kami, 0, 221, "dialog_ok");
        Sprite_Set(Icon1, -79, -108, "home_icon_pc");
        Sprite_Set(Icon2, -79, -178, "home_icon_collone");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            // back is emptied first, so a second tap during the 0.1 s before the reset cannot
            // grant the reward twice.
            back = () => { };
            // SetColon and SetPoint take a change, as SetColon(-5) elsewhere spends five. Here
            // they add 60 and 2000.
            Save.C.SetColon(60);
            Save.C.SetPoint(2000);
            Save.C.SetBackerPresent();
            SE.C.SEitem_get.Play();
            // The reset is delayed by 0.1 s and looked up by name, so Start must keep that name.
            Invoke("Start", 0.1f);
        };

        if (State.C.japanese)
        {
            Label1.text = "KickStarterで\n支援してくれた\n\nさんには\n\n\n\nプレゼントじゃ!!";
        }
        else
        {
            // The English text has a different shape, so every widget placed above is placed again
            // at English positions, overriding the earlier calls.
            Label1.text = "To\n\n\nThanks for backing\nour Kickstarter!\nGrab your reward!";
            PositionSize(Label1, 5, 5, 32, 32);
            PositionSize(Label2, 7, 46, 32, 32);
            PositionSize(dec1, 35, -145, 40, 40);
            PositionSize(dec2, -5, -220, 40, 40);
            Sprite_Set(Icon1, -82, -150, "home_icon_pc");
            Sprite_Set(Icon2, -82, -223, "home_icon_collons");
        }
    }
    /// <summary>
    /// A yes/no offer. No turns the same panel, without a reset, into an advice page with only a
    /// back button. Yes resets the panel, wipes to the shop and 0.1 s later calls MypooDelay.
    /// </summary>
    public void SetLifeUpAnnounce()
    {
        Debug.Log("SetLifeUpAnnounce", this);
        jup_window_lifeupAdvice();
        PositionSize(Label1, 4, -71, 38, 38);
        title.gameObject.SetActive(true);
        Sprite_Set(kami, 234, 198, "jup_icon");
        Sprite_Set(Icon1, 0, 106, "jup_icon2");
        Sprite_Set(YesButton, -140, -238, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -238, "dialog_button_no");
        no = () =>
        {
            YesButton.gameObject.SetActive(false);
            NoButton.gameObject.SetActive(false);
            BackButton.gameObject.SetActive(true);
            // The advice page's back handler comes from backReset, which resets and re-enables the
            // MyPoo button after 0.1 s.
            backReset();
            // The title is first positioned here. In the offer layout it was only activated, so
            // there it keeps the place it already had.
            PositionSize(title, 0, 217, 42, 42);
            PositionSize(Label1, 4, -124, 38, 38);
            Sprite_Set(Icon1, 0, 53, "jup_icon2");
            Label1.text = State.C.japanese ?
            "ライフに困ったら\nショップでいつでも\n購入できます!" :
            "If you're stuck\nfor lives,\nyou can always\nbuy them at the shop!";
        };
        yes = () =>
        {
            Start();
            CameraWipeout.C.OnClose(SceneSelection.Shop);
            Invoke("MypooDelay", 0.1f);
        };

        if (State.C.japanese)
        {
            Label1.text = "このアイテムを使えば\nライフの上限が\n[FF0000]10→30[000000]にアップします!\n購入しますか?";
            title.text = "お得情報";
        }
        else
        {
            Label1.text = "If you use this item,\nyour Life Limit will\nincrease from 10→30.\nDo you want to buy it?";
            title.text = "On sale";
        }
    }
    /// <summary>
    /// Installs a back action that resets the panel and, 0.1 s later, calls
    /// StageSelect.C.MypooButtonEnable through MypooDelay.
    /// </summary>
    void backReset()
    {
        back = () =>
        {
            Start();
            Invoke("MypooDelay", 0.1f);
        };
    }
    /// <summary>
    /// Reached only through Invoke by name, from the life-up yes action and from backReset.
    /// </summary>
    void MypooDelay()
    {
        StageSelect.C.MypooButtonEnable();
    }
    /// <summary>
    /// Yes resets and wipes to the shop scene. No only resets.
    /// </summary>
    public void SetColonPurchaseOffering()
    {
        Debug.Log("SetColonPurchaseOffering", this);
        dialog_window();
        PositionSize(Label1, 0, -11, 38, 38);
        Sprite_Set(kami, 0, 216, "dialog_deny");
        Sprite_Set(Icon1, -128, 43, "dialog_icon_c");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            Start();
        };

        yes = () =>
        {
            Start();
            CameraWipeout.C.OnClose(SceneSelection.Shop);
        };

        if (State.C.japanese)
        {
            // The leading spaces leave room for Icon1 at x -128 before the Japanese text. In
            // English the icon moves to x 0 over the blank lines instead.
            Label1.text = "          が足りません。\n\n購入しますか？";
        }
        else
        {
            Sprite_Set(Icon1, 0, 43, "dialog_icon_c");
            Label1.text = "Not enough\n\n\nWould you like\nto purchase?\n";
        }
    }
    /// <summary>
    /// Label2 and Timelabel form a countdown header, and the button shows a cost of 5 beside the
    /// colon icon. This method sets no text on Timelabel.
    /// </summary>
    public void SetColonUseOffering()
    {
        Debug.Log("SetColonUseOffering ", this);
        dialog_window();
        PositionSize(Label2, 53, 123, 32, 32);
        PositionSize(Label1, 0, -67, 34, 34);
        PositionSize(Timelabel, 52, 51, 62, 62);
        PositionSize(dec1, 23, -165, 45, 45);
        dec1.text = "5";
        Sprite_Set(YesButton, 0, -169, "dialog_button");
        Sprite_Set(Icon1, -64, -168, "home_icon_collone");
        Sprite_Set(Icon2, 0, 80, "dialog_bg_time");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
        };

        yes = () =>
        {
            // Runs the Start reset assigned to back just above, hiding this layout before the next
            // one is built. It depends on back still holding that action.
            back();
            // With 3 colon, 5 > 3, so the purchase offer replaces this dialog and nothing is
            // spent.
            if (5 > Save.C.GetColon())
            {
                SetColonPurchaseOffering();
                return;
            }
            // When LifeSave.C.GetLifeMaxCheck() returns true, the panel just stays hidden and no
            // colon is spent.
            if (LifeSave.C.GetLifeMaxCheck())
            {
                return;
            }
            // The confirmation layout is built first. Then five colon are taken and
            // LifeSave.C.SetLifeMax runs. Example: 12 colon become 7.
            SetColonConsumption();
            Save.C.SetColon(-5);
            LifeSave.C.SetLifeMax();
        };

        if (State.C.japanese)
        {
            Label2.text = "次のライフまで";
            Label1.text = "ライフを\n回復しますか？";
        }
        else
        {
            Label2.text = "Until next Life";
            Label1.text = "No lives.\nWant to \nreplenish?";
        }
    }
    /// <summary>
    /// The two buttons post through the Twitter and Facebook helpers and leave the dialog open.
    /// Back decides what comes next from LifeSave.C.GetSNSPost.
    /// </summary>
    public void SetSNSSend()
    {
        Debug.Log("SetSNSSend", this);
        dialog_window();
        PositionSize(Label1, 0, -22, 34, 34);
        Sprite_Set(kami, 0, 228, "dialog_ok");
        Sprite_Set(YesButton, -140, -250, "dialog_button_twitter");
        Sprite_Set(NoButton, 140, -250, "dialog_button_facebook");
        BackButton.gameObject.SetActive(true);

        back = () =>
        {
            // If the post was recorded, the same panel turns into the thanks page without a reset.
            // Otherwise the prizes are shown and the panel is reset.
            if (LifeSave.C.GetSNSPost())
            {
                YesButton.gameObject.SetActive(false);
                NoButton.gameObject.SetActive(false);
                Icon1.gameObject.SetActive(false);
                Timelabel.gameObject.SetActive(false);
                SetSNSSendThanks();
            }
            else
            {
                SNSPrizeShow();
                Start();
            }
        };
        yes = () =>
        {
            TwitterGUIAndroid.C.ShowLifeUpFlg();
        };
        no = () =>
        {
            FacebookGUIAndroid.C.OnFaceBookPostLifeUp();
        };
        Label1.text = State.C.japanese ?
            "やったね!\u0003\nエリア" + FacebookGUIAndroid.C.SNSpic +
            "クリア!!\u0003" +
            "\u0003\n" +
            "早速友達に報告しよう!\n" +
            "twitter、\n" +
            "facebook\n" +
            "に投稿すると\n" +
            "ライフが回復するよ!" :
            "Well done!\n" +
            "Area " + FacebookGUIAndroid.C.SNSpic + " cleared!\n" +
            "Tell friends!\n" +
            "Post on Facebook\n" +
            "or Twitter to\n" +
            "recover all your\n" +
            "Lives!";
    }
    /// <summary>
    /// Calls Prize.C.Show for WIN_COUNT1 and then SNS_FRIEND, in that order.
    /// </summary>
    void SNSPrizeShow()
    {
        Prize.C.Show(PrizeFlg.WIN_COUNT1);
        Prize.C.Show(PrizeFlg.SNS_FRIEND);
    }
    /// <summary>
    /// Built on top of the still-open SNS panel without dialog_window, so the caller must hide the
    /// buttons and icons first. Its back hides only the root, not each widget as Start does, and
    /// then shows the prizes.
    /// </summary>
    void SetSNSSendThanks()
    {
        Debug.Log("SetSNSSendThanks", this);
        SE.C.SEjump1.Play();
        PositionSize(Label1, 0, -25, 34, 34);
        Sprite_Set(kami, 0, 220, "dialog_ok");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            gameObject.SetActive(false);
            SNSPrizeShow();
        };
        Label1.text = State.C.japanese ?
            "投稿ありがとう!\n" +
            "\n" +
            "お礼にライフを\n" +
            "\n" +
            "プレゼント!!" :
            "We'd like to\n" +
            "thank you\n" +
            "for your\n" +
            "post with\n" +
            "an extra life!";
    }
    //*他ダイアログから呼ばれる

    public void SetPPInsufficiency()
    {
        // A plain notice that closes on back. It is also reached from the coin branch of
        // SetPayMentSelection after a reset.
        Debug.Log("SetPPInsufficiency", this);
        dialog_window();
        PositionSize(Label1, 0, 0, 50, 50);
        Sprite_Set(kami, 0, 216, "dialog_deny");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
        };
        Label1.text = State.C.japanese ?
        "コインが\n足りません。" :
        "Not enough\nCoin.";
    }
    /// <summary>
    /// Yes resets and wipes to the shop scene. No only resets.
    /// </summary>
    public void SetColonInsufficiency()
    {
        Debug.Log("SetColonInsufficiency", this);
        dialog_window();
        PositionSize(Label1, 0, 20, 36, 36);
        Sprite_Set(kami, 0, 216, "dialog_deny");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            Start();
        };
        yes = () =>
        {
            Start();
            CameraWipeout.C.OnClose(SceneSelection.Shop);
        };
        Label1.text = State.C.japanese ?
        "コイン、コロンが\n足りません。\n" +
        "購入しますか?" :
        "Not enough\ncologne or coin.\n" +
        "Would you like\nto purchase?";
    }

    public void SetCrazyBrakeSufficiency()
    {
        // A notice with only a back button, which resets the panel.
        Debug.Log("SetCrazyBrakeSufficiency", this);
        dialog_window();
        PositionSize(Label1, 0, 0, 43, 43);
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
        };
        Label1.text = State.C.japanese ?
            "Crazy Brakeは\n満タンです！" :
            "Full 'n'\nCrazy Brake!";
    }

    /// <summary>
    /// Left button pays in coins and right button in colon, each with its icon above. The check for
    /// each currency is done by MyPooScreen.C.
    /// </summary>
    public void SetPayMentSelection()
    {
        Debug.Log("SetPayMentSelection", this);
        dialog_window();
        PositionSize(Label1, 0, 0, 34, 34);
        Sprite_Set(kami, 0, 216, "dialog_soso");
        Sprite_Set(Icon1, 140, -170, "dialog_icon_c");
        Sprite_Set(NoButton, 140, -170, "dialog_button_c");
        Sprite_Set(Icon2, -140, -170, "dialog_icon_pp");
        Sprite_Set(YesButton, -140, -170, "dialog_button");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
        };
        yes = () =>
        {
            if (MyPooScreen.C.OnPPPayOk())
            {
                // SetConfirmation hides nothing, so the two currency icons set by this layout
                // would stay visible. They are turned off after it.
                SetConfirmation_Coin();
                Icon1.gameObject.SetActive(false);
                Icon2.gameObject.SetActive(false);
            }
            else
            {
                // The reset comes first because SetPPInsufficiency does not hide the selection's
                // buttons and icons.
                Start();
                SetPPInsufficiency();
            }
        };
        no = () =>
        {
            if (MyPooScreen.C.OnColonPayOk())
            {
                SetConfirmation_Colon();
                Icon1.gameObject.SetActive(false);
                Icon2.gameObject.SetActive(false);
            }
            else
            {
                Start();
                SetColonPurchaseOffering();
            }
        };
        Label1.text = State.C.japanese ?
            "コイン、コロンの\nどちらを使いますか?" :
            "Do you want to\nuse your coins\nor\nyour cologne?";
    }
    public void SetConfirmation_Coin()
    {

        // Label1's text must be set before SetConfirmation, which only positions the label and
        // never writes its text.
        Label1.text = Confirmation.C.OnPPShow();
        SetConfirmation();
    }
    public void SetConfirmation_Colon()
    {
        Label1.text = Confirmation.C.OnColonShow();
        SetConfirmation();
    }
    /// <summary>
    /// Yes hides both buttons and hands over to Confirmation.C.Yes, leaving the panel open for the
    /// calls that follow. No resets.
    /// </summary>
    void SetConfirmation()
    {
        Debug.Log("SetConfirmation", this);
        dialog_window();
        PositionSize(Label1, 0, 0, 36, 36);
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        yes = () =>
        {
            Debug.Log("SetConfirmationYes", this);
            YesButton.gameObject.SetActive(false);
            NoButton.gameObject.SetActive(false);
            Confirmation.C.Yes();
        };
        no = () =>
        {
            Start();
        };
    }
    public void SetPurchaseWaiting()
    {
        // Shows only the waiting sprite and a label, with no buttons. It stays until another
        // Set... call or Start replaces it.
        Debug.Log("SetPurchaseWaiting", this);
        dialog_window();
        PositionSize(Label1, 0, -120, 44, 44);
        dialog_wait.gameObject.SetActive(true);
        Label1.text = State.C.japanese ?
        "購入手続き中…" :
        "Purchase\nprocessing...";
    }

    public void SetColonConsumption()
    {
        // A result notice. It is shown by SetColonUseOffering after the cost is taken, and back
        // resets.
        Debug.Log("SetColonConsumption", this);
        dialog_window();
        PositionSize(Label1, 0, 10, 34, 34);
        Sprite_Set(kami, 0, 216, "dialog_ok");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
        };
        Label1.text = State.C.japanese ?
            "ライフが回復しました!" :
            "Life\nrestored!";
    }

    public void SetPurchaseCancellation()
    {
        // A failure notice with only a back button, which resets the panel.
        Debug.Log("SetPurchaseCancellation", this);
        dialog_window();
        PositionSize(Label1, 9, -10, 32, 32);
        Sprite_Set(kami, 0, 216, "dialog_soso");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
        };
        Label1.text = State.C.japanese ?
            "購入に失敗しました。\n\n" +
            "アカウントから料金は \n\n" +
            " 引き出されていません。" :
            "Purchase failed.\n\n" +
            "Unable to charge\n\n" +
            "your account.";
    }
    public void SetPurchaseCompletion(string id)
    {
        // id is compared with State.C's product ids in turn. Example: id equal to State.C.COLON25
        // shows the colon icon with "25" in dec1. LIFEUP shows its own icon and blanks dec1
        // without showing it. An id matching none shows no icon.
        Debug.Log("SetPurchaseCompletion", this);
        dialog_window();
        PositionSize(Label1, 0, -100, 42, 42);
        Sprite_Set(kami, 0, 216, "dialog_ok");
        BackButton.gameObject.SetActive(true);

        if (id == State.C.COLON100)
        {
            Sprite_Set(Icon1, -99, 46, "dialog_icon_c");
            dec1.text = "100";
            PositionSize(dec1, 50, 50, 60, 60);
        }
        else if (id == State.C.COLON5)
        {
            Sprite_Set(Icon1, -99, 46, "dialog_icon_c");
            dec1.text = "5";
            PositionSize(dec1, 50, 50, 60, 60);
        }
        else if (id == State.C.COLON10)
        {
            Sprite_Set(Icon1, -99, 46, "dialog_icon_c");
            dec1.text = "10";
            PositionSize(dec1, 50, 50, 60, 60);
        }
        else if (id == State.C.COLON25)
        {
            Sprite_Set(Icon1, -99, 46, "dialog_icon_c");
            dec1.text = "25";
            PositionSize(dec1, 50, 50, 60, 60);
        }
        else if (id == State.C.COLON50)
        {
            Sprite_Set(Icon1, -99, 46, "dialog_icon_c");
            dec1.text = "50";
            PositionSize(dec1, 50, 50, 60, 60);
        }
        else if (id == State.C.LIFEUP)
        {
            Sprite_Set(Icon1, 0, 29, "shop_icon_lifeup");
            dec1.text = string.Empty;
        }
        // Called on every completion, whatever the id, with a count of 1 for FIRST_SHOP.
        Prize.C.SetPrizeCounter(PrizeFlg.FIRST_SHOP, 1);
        back = () =>
        {
            Start();
        };
        Label1.text = State.C.japanese ?
        "購入しました!" : "purchased!";
    }

    public void SetMyPooBrakeRecover()
    {
        // Yes resets and leaves the recovery to MyPooScreen.C.OnCrazyRecovery. No resets.
        Debug.Log("SetMyPooBrakeRecover", this);

        dialog_window();
        PositionSize(Label1, 0, 7, 30, 30);
        Sprite_Set(kami, 0, 216, "dialog_soso");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            Start();
        };
        yes = () =>
        {
            Start();
            MyPooScreen.C.OnCrazyRecovery();
        };
        var empty = "No Crazy Brake. \n";
        var ok = "Do you want to use\n5 colognes to\nrestore\nCrazy Brake?";

        if (State.C.japanese)
        {
            empty = "CrazeyBrakeが0です。\n";
            ok = "コロン5を使って\nCrazyBrakeを\n回復させますか？";
        }
        // The "no brake" line is added only when Save.C.GetCrazy() is 0. Example: 0 shows both
        // parts, 3 shows only the question.
        Label1.text = Save.C.GetCrazy() == 0 ? empty + ok : ok;
    }
    public void SetSurvivalColonBuyCrazy()
    {
        // No declines: it calls SurvivalRestartCheck.C.OnNoBrakePay and then OnCheck before
        // resetting. Yes wipes to the shop.
        Debug.Log("SetSurvivalColonBuyCrazy", this);

        dialog_window();
        PositionSize(Label1, 17, -18, 36, 36);
        Sprite_Set(kami, 0, 216, "dialog_deny");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            SurvivalRestartCheck.C.OnNoBrakePay();
            SurvivalRestartCheck.C.OnCheck();
            Start();
        };
        yes = () =>
        {
            Start();
            CameraWipeout.C.OnClose(SceneSelection.Shop);
        };
        Label1.text = State.C.japanese ?
            "コロンが足りません。\n\n購入しますか？" :
            "Not enough\ncologne.\nWould you like\nto purchase?";
    }

    public void SetSurvivalBrakeRecover()
    {
        Debug.Log("SetSurvivalBrakeRecover", this);
        dialog_window();
        PositionSize(Label1, 0, 18, 30, 30);
        Sprite_Set(kami, 0, 216, "dialog_ok");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            SurvivalRestartCheck.C.OnNoBrakePay();
            SurvivalRestartCheck.C.OnCheck();
            Start();
        };
        yes = () =>
        {
            // With at least five colon the brake is refilled to Save.CRAZYMAX and five colon are
            // spent. The panel then turns in place into a result page whose back action, assigned
            // below when the dialog opened, runs OnCheck and resets. Example: 4 colon leads to the
            // colon purchase offer instead.
            if (5 <= Save.C.GetColon())
            {
                Save.C.SetCrazy(Save.CRAZYMAX);
                Save.C.SetColon(-5);
                BrakeCrazy.C.OnCrazyDisp();
                SE.C.SEcrazybrake.Play();
                YesButton.gameObject.SetActive(false);
                NoButton.gameObject.SetActive(false);
                BackButton.gameObject.SetActive(true);
                PositionSize(Label1, 0, 18, 31, 31);
                Label1.text = State.C.japanese ?
                    "CrazyBrakeが\n\n回復しました!" :
                    "Crazy Brake\n\nRestored!";
            }
            else
            {
                Start();
                SetSurvivalColonBuyCrazy();
            }
        };
        back = () =>
        {
            SurvivalRestartCheck.C.OnCheck();
            Start();
        };
        Label1.text = State.C.japanese ?
            "CrazyBrakeが0です。\n\n" +
            "コロン5を使って\n" +
            "CrazyBrakeを\n" +
            "回復させますか？" :
            "No Crazy Brake.\nDo you want to use\n" +
            "5 colognes to\nrestore Crazy Brake?";
    }

    public void SetSurvivalReStart()
    {
        // Shown whenever lives are above zero at the start of the survival life dialogs. Back
        // resets first and then calls SurvivalRestartCheck.C.OnCheck.
        Debug.Log("SetSurvivalReStart", this);

        dialog_window();
        PositionSize(Label1, 0, -17, 31, 31);
        Sprite_Set(kami, 0, 216, "dialog_ok");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
            SurvivalRestartCheck.C.OnCheck();
        };

        Label1.text = State.C.japanese ?
            "ライフが回復しました!" :
            "Your Lives have\n" +
            "been restored!\n" +
            "Racing will\n" +
            "resume.";
    }
    public void SetSurvivalColonBuy()
    {
        // No goes on to SetSurvivalQuit, which shows the restart notice instead if lives have come
        // back. Yes wipes to the shop.
        Debug.Log("SetSurvivalColonBuy", this);
        dialog_window();
        PositionSize(Label1, 17, 18, 36, 36);
        Sprite_Set(kami, 0, 216, "dialog_deny");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            Start();
            SetSurvivalQuit();
        };
        yes = () =>
        {
            Start();
            CameraWipeout.C.OnClose(SceneSelection.Shop);
        };
        Label1.text = State.C.japanese ?
            "コロンが足りません。\n\u0003\n購入しますか？" :
            "Not enough\ncologne.\nWould you like\nto purchase?";
    }

    public void SetSurvivalGameOver2()
    {
        // The second chance after declining to continue. No sends the player home through
        // GameMaster.C.OnGoHome, and Yes returns to the life recovery offer.
        Debug.Log("SetSurvivalGameOver2", this);
        dialog_window();
        PositionSize(Label1, 8, 4, 32, 32);
        Sprite_Set(kami, 0, 216, "dialog_soso");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            Start();
            GameMaster.C.OnGoHome();
        };
        yes = () =>
        {
            Start();
            SetSurvivalLifeRecover();
        };
        Label1.text = State.C.japanese ?
            "ここで引き返したら\n" +
            "最初からやり直しです。\n" +
            "やっぱり続けますか？" :
            "If you turn back now,\nyou'll have to\n" +
            "start over.\n" +
            "I'm guessing\n" +
            "you want to\ncontinue?";
    }
    public void SetSurvivalGameOver()
    {
        Debug.Log("SetSurvivalGameOver", this);
        // If lives are above zero, the restart notice is shown instead of this layout.
        if (0 < LifeSave.C.GetLife())
        {
            SetSurvivalReStart();
            return;
        }
        dialog_window();
        PositionSize(Label1, 0, 18, 29, 29);
        Sprite_Set(kami, 0, 216, "dialog_soso");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        // No leads to SetSurvivalGameOver2, whose yes comes back to SetSurvivalLifeRecover.
        // Declining from there loops between SetSurvivalLifeRecover and SetSurvivalQuit until the
        // player pays or ends the race.
        no = () =>
        {
            Start();
            SetSurvivalGameOver2();
        };
        yes = () =>
        {
            Start();
            SetSurvivalLifeRecover();
        };
        // lifeRecover is assigned last, after the buttons, and survives until the next Start.
        // While this dialog is open, OnLifeTimeRecover can re-check the lives.
        lifeRecover = () =>
        {
            Start();
            SetSurvivalLifeRecover();
        };
        Label1.text = State.C.japanese ?
            "残念！！\u0003\n" +
            "ライフが0になりました。\n" +
            "レースを続けますか？" :
            "Sorry!\n" +
            "You're reached\n 0 Lives.\n" +
            "Do you want to\n" +
            "continue racing?";
    }
    private void SetSurvivalQuit()
    {
        Debug.Log("SetSurvivalQuit", this);
        // The same lives check as the other survival life layouts, so a life regained while
        // declining still leads to the restart notice.
        if (0 < LifeSave.C.GetLife())
        {
            SetSurvivalReStart();
            return;
        }

        dialog_window();
        PositionSize(Label1, 0, 18, 32, 32);
        Sprite_Set(kami, 0, 216, "dialog_soso");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        // Here the roles are reversed: No returns to the life recovery offer, and Yes ends the
        // race and wipes to stage select.
        no = () =>
        {
            Start();
            SetSurvivalLifeRecover();
        };
        yes = () =>
        {
            Start();
            CameraWipeout.C.OnClose(SceneSelection.StageSelect);
        };
        lifeRecover = () =>
        {
            Start();
            SetSurvivalLifeRecover();
        };
        Label1.text = State.C.japanese ?
            "レースを終了しますか？" :
            "Would you like\nto end the race?";
    }

    public void SetSurvivalNext()
    {
        // Asks the same question as SetSurvivalQuit but without the lives check or lifeRecover,
        // and No only resets.
        Debug.Log("SetSurvivalNext", this);
        dialog_window();
        PositionSize(Label1, 0, 18, 32, 32);
        Sprite_Set(kami, 0, 216, "dialog_soso");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            Start();
        };
        yes = () =>
        {
            Start();
            CameraWipeout.C.OnClose(SceneSelection.StageSelect);
        };
        Label1.text = State.C.japanese ?
            "レースを終了しますか？" :
            "Would you like\nto end the race?";
    }
    public void SetSurvivalLifeRecover()
    {
        Debug.Log("SetSurvivalLifeRecover", this);
        // Lives above zero skip straight to the restart notice. The lifeRecover action below
        // re-enters this method to re-run that check.
        if (0 < LifeSave.C.GetLife())
        {
            SetSurvivalReStart();
            return;
        }
        dialog_window();
        PositionSize(Label1, 0, 18, 30, 30);
        Sprite_Set(kami, 0, 216, "dialog_soso");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        no = () =>
        {
            Start();
            SetSurvivalQuit();
        };
        yes = () =>
        {
            // The reset runs before the colon check, so either of the next layouts builds on a
            // cleared panel.
            Start();

            // Example: 7 colon become 2, lives are set to maximum, and the restart notice follows.
            // Below 5, the colon purchase offer is shown instead.
            if (5 <= Save.C.GetColon())
            {
                LifeSave.C.SetLifeMax();
                Save.C.SetColon(-5);
                SetSurvivalReStart();
            }
            else
            {
                SetSurvivalColonBuy();
            }
        };
        lifeRecover = () =>
        {
            Start();
            SetSurvivalLifeRecover();
        };
        Label1.text = State.C.japanese ?
            "コロン5を使って\n\n" +
            "ライフを回復させますか？" :
            "Do you want\nto use\n5 colognes to\nrestore your\nLives?";
    }

    public void OnLifeTimeRecover()
    {
        // Does nothing unless one of the three survival life layouts assigned lifeRecover and no
        // Start has run since.
        lifeRecover();
    }
    public void SetSirialCode()
    {
        // The 1000 points are added and the code recorded as soon as the notice is shown, not when
        // back is pressed.
        dialog_window();
        PositionSize(Label1, 9, -10, 32, 32);
        Sprite_Set(kami, 0, 216, "dialog_ok");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
        };
        Label1.text = "コード入力\nありがとう。\n\n\n1000コイン\nプレゼントじゃ!!";
        SE.C.SEitem_get.Play();
        Save.C.SetPoint(1000);
        Save.C.SetSirialCode();
    }
        public void SetSirialCodeError()
        {
            // A notice with only a back button, which resets the panel.
            dialog_window();
            PositionSize(Label1, 9, -10, 32, 32);
            Sprite_Set(kami, 0, 216, "dialog_deny");
            BackButton.gameObject.SetActive(true);
            back = () =>
            {
                Start();
            };
            Label1.text = "シリアルコードが\n違うぞい!!";
        }


    //*テンプレ


    public void SetTemplate()
    {
        // The skeleton each Set... follows: background, widget placement, delegates for every
        // shown button, then text per language. Every delegate here only resets.
        Debug.Log(string.Empty, this);
        dialog_window();
        PositionSize(Label1, 9, -10, 32, 32);
        Sprite_Set(kami, 0, 216, "dialog_ok");
        Sprite_Set(YesButton, -140, -170, "dialog_button_yes");
        Sprite_Set(NoButton, 140, -170, "dialog_button_no");
        BackButton.gameObject.SetActive(true);
        back = () =>
        {
            Start();
        };
        no = () =>
        {
            Start();
        };
        yes = () =>
        {
            Start();
        };

        if (State.C.japanese)
        {
            Label1.text = string.Empty;
        }
        else {
            Label1.text = string.Empty;
        }
    }
    //*ボタン

    void OnYes()
    {
        // Runs the yes action left by the last Set... call. The same holds for OnNo and OnBack
        // with their delegates.
        yes();
    }

    void OnNo()
    {
        no();
    }
    /// <summary>
    /// Back is shown by many layouts without yes or no, so this is the handler most dialogs close
    /// through.
    /// </summary>
    void OnBack()
    {
        back();
    }
}
