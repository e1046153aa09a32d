// The scenes: each holds the game's components whose code runs in it, on objects named after the fields
// that point at them. The engine fills the other references by name (or makes a child named after the field);
// set here is only what names cannot say: which object a field means, data, numbers.
using System;
using System.Linq;
using UnityEngine;

namespace PooPride.Host
{
	public partial class Host
	{
		void Scenes()
		{
			// Each scene name maps to a builder the engine calls when that scene loads. The
			// smallest scenes are a single object or button.
			Engine.RegisterScene("Caution", () => Go("CautionScene", null, typeof(BoxCollider), typeof(CautionScene)));
			Engine.RegisterScene("Title", Title);
			Engine.RegisterScene("LoginBonus", () => GoScene("ButtonOK", SceneSelection.StageSelect));
			Engine.RegisterScene("Credit", () => GoScene("ButtonBack", SceneSelection.Option));
			Engine.RegisterScene("Help", () => GoScene("ButtonBack", SceneSelection.Option));
			Engine.RegisterScene("StageSelect", StageSelect);
			Engine.RegisterScene("Play", Play);
			Engine.RegisterScene("TutorialPlay", TutorialPlay);
			Engine.RegisterScene("MyPoo", MyPoo);
			Engine.RegisterScene("CompBook", CompBook);
			Engine.RegisterScene("Shop", Shop);
			Engine.RegisterScene("Option", Option);
			Engine.RegisterScene("Record", () => { Make<MaxCombo>("MaxCombo"); Make<UISprite>("option_record_title").spriteName = "option_record_title"; }); // the Japanese title; English swaps it
			Engine.RegisterScene("Ending", Ending);
		}

		/// <summary>
		/// The sprite name is the button's name in lower case, so ButtonOK shows buttonok. go picks
		/// the scene the button leads to.
		/// </summary>
		static void GoScene(string name, SceneSelection to) => Button<ButtonGoScene>(name, null, name.ToLower()).go = to;

		// children named after each still empty reference field of c: the parts that belong to c alone
		static void Own(Component c)
		{
			// Only public instance fields are looked at. Any field already set before Own runs is
			// kept, so callers assign first the parts that need a particular object.
			foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
				if (f.GetValue(c) == null && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)))
				{
					// A GameObject field gets a bare child and a component field gets a child
					// carrying that component; the field then points at the new child.
					var g = Go(f.Name, c.gameObject, f.FieldType == typeof(GameObject) ? Type.EmptyTypes : new[] { f.FieldType });
					f.SetValue(c, f.FieldType == typeof(GameObject) ? g : g.GetComponent(f.FieldType));
				}
		}

		static void Title()
		{
			Make<TitleScene>("TitleScene");
			GoScene("StartButton", SceneSelection.StageSelect);
		}

		static void StageSelect()
		{
			var dialog = Hud();
			dialog.enabled = false; // saved unchecked: its Start (the close) would shut the dialog the home opens at load; its parts start as that Start leaves them
			// Every child named neither Label1 nor Background is deactivated, including those that
			// Own created.
			foreach (Transform t in dialog.transform) t.gameObject.SetActive(t.name == "Label1" || t.name == "Background");
			var panel = Go("StageSelect", null, typeof(UIDraggablePanel), typeof(UICenterOnChild2));
			// The inactive pages_outside holds pages 0 and 6, so only areas 1 to 5 sit in the
			// draggable panel.
			var outside = Make<Transform>("pages_outside", null, false).gameObject;
			// Buttons keeps all seven play colliders in area order, including the two outside the
			// panel.
			var buttons = Enumerable.Range(0, 7).Select(n => Page(n, n == 0 || n == 6 ? outside : panel)).ToArray();
			// StageSelect is added only after the pages exist, and its references are then set by
			// hand.
			var s = panel.AddComponent<StageSelect>();
			s.Drag = panel.GetComponent<UIDraggablePanel>();
			s.Center2 = panel.GetComponent<UICenterOnChild2>();
			s.Buttons = buttons;
			Go("home_area_text6", null, typeof(UISprite));
			// The area name gets the same UICenterOnChild2 that StageSelect uses.
			Go("home_areaname_1", null, typeof(UISprite), typeof(TweenScale), typeof(home_areaname_1)).GetComponent<home_areaname_1>().Center = s.Center2;
			var book = Button<ButtonGoScene>("CompBook", null, "home_button_compbook");
			book.go = SceneSelection.CompBook;
			book.gameObject.AddComponent<SsSprite>();
			book.gameObject.AddComponent<ButtonCompleteBook>();
			GoScene("MyPooButton", SceneSelection.MyPoo);
			GoScene("OptionButton", SceneSelection.Option);
			foreach (var a in new[] { "yajirusi_left", "yajirusi_right" }) Go(a, null, typeof(UISprite)).GetComponent<UISprite>().spriteName = a;
			var life = Make<HeaderLife>("HeaderLife");
			Go("life_num", life.gameObject, typeof(UILabel), typeof(TweenScale)).GetComponent<UILabel>().text = "0";
			life.RecoveryButton = Button<LifeButton>("LifeButton", null, "home_button_life").GetComponent<UISprite>();
			Go("TimeLabel", null, typeof(UILabel), typeof(TimeLabel));
			Go("HeaderCrazy", null, typeof(UISprite), typeof(HeaderCrazy)).GetComponent<UISprite>().spriteName = "home_cb_meter";
		}

		// an area page of the home screen (0: survival) and its play button
		static BoxCollider Page(int n, GameObject parent)
		{
			// Survival sits at x 3500 and area n at 700 × (n − 1): area 1 at 0, area 5 at 2800,
			// and area 6 at 3500 under the hidden parent.
			var page = At(Go(n == 0 ? "survival" : "area" + n, parent), n == 0 ? 3500 : 700 * (n - 1));
			var b = Go("play" + n, page, typeof(BoxCollider), typeof(UISprite), typeof(SsSprite), typeof(WorldSet), typeof(Area), typeof(ButtonGoPlay));
			b.GetComponent<UISprite>().spriteName = "home_area" + n;
			b.GetComponent<WorldSet>().World = n;
			// Only areas 2 and up get an Unlock with its lock animation; survival and area 1 have
			// no lock.
			if (n >= 2)
			{
				var u = page.AddComponent<Unlock>();
				u.AreaNo = n;
				u.StageButton = b;
				u.Lock = Go("lock_anime" + n, page, typeof(SsSprite), typeof(UserdataSS)).GetComponent<SsSprite>();
			}
			return b.GetComponent<BoxCollider>();
		}

		// the header's coins and colognes, and the dialog
		static Dialog Hud()
		{
			Make<PP>("PP");
			Make<Colon>("Colon");
			// The header parts are made before the dialog, and the dialog is returned so the scene
			// can adjust it.
			return NewDialog();
		}

		static Dialog NewDialog()
		{
			var d = Make<Dialog>("Dialog");
			// Timelabel is set before Own, so Own leaves it alone and makes children only for the
			// dialog's other empty fields.
			d.Timelabel = Go("Timelabel", d.gameObject, typeof(UILabel), typeof(TimeLabel)).GetComponent<UILabel>();
			Own(d);
			d.BackButton.spriteName = "dialog_button_back"; // the art's back button (the game sets only Yes/No)
			return d;
		}

		static void Play()
		{
			NewDialog(); // first: its Start (the close) comes before the survival check that may open it at load
			// Both racers share one loaded data object.
			var data = ExcelData.Load();
			var player = Racer("Player", data);
			var enemy = Racer("Enemy", data);
			var sky = Make<Renderer>("BG_Sky");
			var view = Go("CameraView", null, typeof(Camera), typeof(TweenPosition), typeof(CameraView)).GetComponent<CameraView>();
			view.Cam = view.GetComponent<Camera>();
			// The camera gets the enemy's sprite and the sky renderer that PanelStage also gets
			// below.
			view.EnemySprite = enemy.SSP;
			view.haikei = sky;
			foreach (var cb in new[] { "cb_chara_1_anime", "cb_effect_anime" }) Make<SsSprite>(cb, view.gameObject);
			Make<SurvivalRestartCheck>("SurvivalRestartCheck");
			Make<PlayScene>("PlayScene");
			Make<GameMaster>("GameMaster");
			Go("flagger", null, typeof(SsSprite), typeof(UserdataSS), typeof(chara_start_wait_anime));
			var pss = Make<PanelSpriteStudio>("PanelSpriteStudio");
			foreach (var d in new[] { "PlayerDistance", "EnemyDistance" }) Go(d, pss.gameObject, typeof(UILabel), typeof(TweenPosition));
			// The slow-motion line is a collider 10 wide and 2000 tall.
			Go("SlowmotionLine", null, typeof(BoxCollider), typeof(Slowmotion)).GetComponent<BoxCollider>().size = new Vector3(10, 2000, 1);
			var stage = Make<PanelStage>("PanelStage");
			stage.BG_Sky = sky;
			var crowd = Go("audiences", stage.gameObject);
			stage.audience_1 = Go("audience_1", stage.gameObject, typeof(UISprite), typeof(audience)).GetComponent<audience>();
			// Range(2, 3) gives audience_2 to audience_4 under the audiences group, while
			// audience_1 sits directly on the stage.
			stage.audiences = Enumerable.Range(2, 3).Select(i => Go("audience_" + i, crowd, typeof(UISprite), typeof(audience)).GetComponent<audience>()).ToArray();
			var gacha = Go("CameraGacha", null, typeof(Camera), typeof(CameraGacha));
			Make<PanelGacha>("PanelGacha", gacha);
			var home = Button<ButtonGoScene>("HomeButton", gacha, "gacha_button_home"); // shown while the lever waits
			home.go = SceneSelection.StageSelect;
			home.gameObject.SetActive(false);
			Go("Kami_coment", gacha, typeof(UILabel));
			foreach (var a in new[] { "gacha_start_anime", "gacha_end_item_100pp_anime" }) Go(a, gacha, typeof(SsSprite), typeof(UserdataSS));
			var lever = Go("gacha_lever", gacha, typeof(BoxCollider), typeof(UISprite), typeof(LeverDraw)).GetComponent<LeverDraw>();
			lever.sprite = lever.GetComponent<UISprite>();
			lever.sprite.spriteName = "gacha_lever";
			Make<SsSprite>("gacha_lever_modori", gacha);
			Make<PanelBoss>("PanelBoss");
			Go("CenterPopText", null, typeof(CenterPopText), typeof(SsSprite), typeof(UserdataSS));
			// The result camera and its parts are built here, before CameraGUI.
			Result();
			Make<CameraGUI>("CameraGUI");
			var brakes = Go("BrakeButton", null, typeof(TweenPosition), typeof(BrakeButton));
			var normal = Button<BrakeNormal>("BrakeNormal", brakes, "game_brake_button");
			normal.Background = normal.GetComponent<UISprite>();
			var crazy = Button<BrakeCrazy>("BrakeCrazy", brakes, "game_cb_button");
			crazy.Background = crazy.GetComponent<UISprite>();
			crazy.game_cb_light2 = Go("game_cb_light2", crazy.gameObject, typeof(UISprite), typeof(TweenAlpha));
			(crazy.game_zanki = Make<UISprite>("game_zanki", crazy.gameObject)).spriteName = "game_zanki";
			Go("game_cb_meter", null, typeof(UISprite), typeof(game_cb_meter)).GetComponent<UISprite>().spriteName = "game_cb_meter";
			var stars = Make<LeftStars>("LeftStars");
			stars.Boss = Go("Boss", stars.gameObject, typeof(UILabel), typeof(TweenAlpha)).GetComponent<UILabel>();
			Own(stars);
			Go("HeaderCombo", null, typeof(TweenPosition), typeof(HeaderCombo));
			var recover = Make<game_icon_life_recover>("game_icon_life_recover");
			Go("LifeLabel", recover.gameObject, typeof(UILabel), typeof(TweenScale)).GetComponent<UILabel>().text = "0";
			Go("TimeLabel", recover.gameObject, typeof(UILabel), typeof(TimeLabel)); // the time beside GameMaster's "Until next Life"
			Own(Go("Life_text_full", null, typeof(TweenScale), typeof(Life_text_full)).GetComponent<Life_text_full>());
			// The goal object is placed at x 11726 with the same tall, thin collider as the
			// slow-motion line.
			At(Go("chara_goal_wait", null, typeof(SsSprite), typeof(BoxCollider), typeof(chara_goal_wait)), 11726).GetComponent<BoxCollider>().size = new Vector3(10, 2000, 1);
			Go("latebrake_anime", null, typeof(SsSprite), typeof(latebrake_anime));
			Go("topspeed_anime", null, typeof(SsSprite), typeof(topspeed_anime));
			// The dead-heat zone is a child of the enemy, 300 wide, and starts disabled, so Find
			// refuses it until it is enabled.
			var heat = Go("DeadHeatBonus", enemy.gameObject, typeof(BoxCollider), typeof(DeadHeatBonus)).GetComponent<BoxCollider>();
			heat.size = new Vector3(300, 2000, 1);
			heat.enabled = false;
			// HaikeiTap is a button whose p refers to the player racer.
			Button<HaikeiTap>("HaikeiTap").p = player;
			var clear = Go("AreaClear", null, typeof(Animator), typeof(Renderer), typeof(BoxCollider), typeof(AreaClear)).GetComponent<AreaClear>();
			// Own creates cam among AreaClear's empty fields, and the next line needs it.
			Own(clear);
			clear.cam.AddComponent<UISprite>().spriteName = "areaclear"; // the area-clear screen
			Make<Sibuki>("Sibuki");
			Make<DebugEnemySelect>("DebugEnemySelect").GU = new GUISkin();
		}

		// a racer: its sprite and effects are its own
		static PlayerEnemy Racer(string name, ExcelData data)
		{
			var r = Go(name, null, typeof(BoxCollider), typeof(PlayerEnemy)).GetComponent<PlayerEnemy>();
			r.data = data;
			// SSP and mizusibuki are set before Own(r), so Own keeps them and creates only the
			// racer's remaining parts.
			r.SSP = Make<SsSprite>("SSP", r.gameObject);
			r.sspart = r.SSP.gameObject.AddComponent<UserdataPlayerEnemy>();
			r.sspart.Player = r;
			// sspart's Player link is set first, so Own leaves it alone.
			Own(r.sspart);
			r.mizusibuki = Make<SsSprite>("mizusibuki", r.gameObject).gameObject;
			Own(r);
			// Each racer gets a 100 by 100 collider, and only the player gets a Rigidbody.
			r.GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			if (name == "Player") r.gameObject.AddComponent<Rigidbody>();
			return r;
		}

		static void Result()
		{
			var result = Go("CameraResult", null, typeof(Camera), typeof(CameraResult));
			var r = result.GetComponent<CameraResult>();
			r.Kami_coment = Label("result_kami_coment", Go("coment", result)); // the groups the result hides and shows: the god's comment,
			var moji = Go("result_moji", result); // the rank and its stars,
			// Five animations and one sprite under result_moji make up the rank group.
			foreach (var m in new[] { "result_moji_ssa", "result_moji_star1", "result_moji_star2", "result_moji_star3", "result_moji_new_anime" }) Make<SsSprite>(m, moji);
			Make<UISprite>("result_moji_cb", moji);
			r.Kami = Make<Transform>("Kami", result);
			Button<result_button_next>("result_button_next", result, "result_button_next");
			Button<next_clear>("result_button_next_Clear", result, "result_button_next");
			// AdLabel is made as a child of the ad button.
			Label("AdLabel", Button<ResultButtonAd>("result_button_Ad", result, "result_button_ad").gameObject);
			Go("Compbook_button_get", result, typeof(BoxCollider), typeof(UISprite), typeof(SsSprite), typeof(TweenPosition), typeof(Compbook_button_get)).GetComponent<UISprite>().spriteName = "result_button_compbook";
			Button<result_icon_facebook>("result_icon_facebook", result, "result_icon_facebook");
			Button<result_icon_twitter>("result_icon_twitter", result, "result_icon_twitter");
			Go("VIDEO_Share", result, typeof(BoxCollider), typeof(UISprite), typeof(UIButton), typeof(VideoShere)).GetComponent<UISprite>().spriteName = "result_icon_video";
			Button<ButtonGoScene>("result_button_home", result, "result_button_home").go = SceneSelection.StageSelect;
			Make<SsSprite>("compbook_charaget_ss", Go("compbook_charaget", result, typeof(SsSprite), typeof(UserdataCompBook))); // the new enemy's animation,
			Make<SsSprite>("compbook_charaget_hikari", result);
			Go("ResultCombo", result, typeof(UILabel), typeof(ResultCombo));
			var sorry = Go("Sorry", result); // and the out-of-lives window
			Go("window_life0", sorry, typeof(UISprite)); Go("moji_sorry", sorry, typeof(UISprite)); Label("Sorry_label", sorry);
		}

		static void TutorialPlay()
		{
			var t = Make<PlayTutorial>("PlayTutorial");
			// Labeltap, the bubble and its label are set before Own, so Own only fills the rest.
			t.Labeltap = Go("Labeltap", t.gameObject, typeof(UILabel));
			t.fukidasi_ssa = Make<SsSprite>("fukidasi", t.gameObject);
			t.fukidasi = t.fukidasi_ssa.gameObject;
			t.label = Label("label", t.fukidasi); // the words are in the speech bubble
			Own(t);
			Make<DebugTutorial>("DebugTutorial").gu = new GUISkin();
		}

		static void MyPoo()
		{
			var m = Make<MyPooScreen>("MyPooScreen");
			(m.CrazyMeter = Make<UISprite>("CrazyMeter", m.gameObject)).spriteName = "mypoo_cb_meter";
			Make<Confirmation>("Confirmation");
			Own(Make<YellowDialog>("YellowDialog"));
			var t = Make<MyPooTutorial>("MyPooTutorial");
			// kamiObject is set first, so Own(t) keeps it.
			t.kamiObject = Go("kamiObject", t.gameObject, typeof(Animator));
			Own(t);
			// Hud comes after the screen, the dialogs and the tutorial, and adds the header and
			// one more Dialog.
			Hud();
			Make<DebugMyPoo>("DebugMyPoo").skin = new GUISkin();
			Make<DebugSystem>("DebugSystem");
		}

		/// <summary>
		/// The sprite number for each book entry, in entry order. This array and types both have 34
		/// entries, one per chara.
		/// </summary>
		static readonly int[] sprites = { 1, 2, 3, 10, 7, 6, 17, 5, 8, 16, 12, 21, 11, 15, 18, 27, 19, 13, 14, 20, 30, 28, 31, 26, 4, 9, 22, 24, 23, 25, 32, 29, 33, 34 };
		const string types = "assaaasbsbalsslbbslbaaabbbsssbsbaa"; // each enemy's strongest stat: a balance, b brake, s speed, l luck

		static void CompBook()
		{
			var screen = Make<CompBookScreen>("CompBookScreen");
			var s = screen.gameObject;
			var comp = Go("CompPage", s);
			var enemy = Go("EnemyPage", s);
			screen.Stars = Enumerable.Range(0, 3).Select(i => Make<UISprite>("Stars" + i, enemy)).ToArray();
			Label("CharaCount", comp);
			Label("PrizeList", Go("PrizePage", s));
			Label("EnemyNo", enemy); Label("Coment", enemy);
			Make<UISprite>("Boss", enemy).spriteName = "compbook_boss"; Go("Name", enemy, typeof(UISprite)); Go("type", enemy, typeof(UISprite));
			Go("ssp", enemy, typeof(SsSprite), typeof(UserdataLeftPage));
			// Entries run from chara1 to chara34; for i = 3 the button is chara4 with the sprite
			// compbook_chara_e10.
			for (int i = 0; i < 34; i++)
			{
				var c = Button<CompBookChara>("chara" + (i + 1), comp, "compbook_chara_e" + sprites[i]);
				c.EnemyNo = i;
				c.SpriteNo = sprites[i];
				// Every eighth entry (indexes 7, 15, 23 and 31) and the last two (32 and 33) are
				// marked as bosses.
				c.Boss = i % 8 == 7 || i >= 32;
				// The letter's position in "absl" is the enum value, with a as 0, b as 1, s as 2
				// and l as 3, so types[1], which is 's', gives 2.
				c.type = (CompBookType)"absl".IndexOf(types[i]);
				// Each entry gets three star sprites and a NEW mark of its own.
				c.Stars = Enumerable.Range(0, 3).Select(k => Make<UISprite>("Stars" + k, c.gameObject)).ToArray();
				c.New = NewMark(c.gameObject);
			}
			var chara = Button<ButtonChara>("ButtonChara", null, "compbook_tab_chara");
			chara.NEW = NewMark(chara.gameObject);
			var prize = Button<ButtonPrize>("ButtonPrize", null, "compbook_tab_prize");
			prize.NEW = NewMark(prize.gameObject);
		}

		// the NEW mark on a book entry, a tab or a button
		static GameObject NewMark(GameObject parent)
		{
			// Each mark is a child named NEW showing compbook_new. Its object is returned for the
			// field that holds it.
			var m = Make<UISprite>("NEW", parent);
			m.spriteName = "compbook_new";
			return m.gameObject;
		}

		static void Shop()
		{
			var shop = Make<BillingScreen>("BillingScreen");
			// Button<BoxCollider> makes plain buttons: the collider is already added, so Go skips
			// the repeat. For example, Button_colon5 shows shop_button_colon5.
			shop.Buttons = new[] { "colon5", "colon10", "colon25", "colon50", "colon100", "lifeup", "crazybrake" }
				.Select(p => Button<BoxCollider>("Button_" + p, shop.gameObject, "shop_button_" + p)).ToArray();
			Go("Shop_chara", null, typeof(SsSprite), typeof(Shop_chara));
			Go("UseMoney", null, typeof(UILabel), typeof(UseMoney));
			Make<Colon>("Colon");
			NewDialog();
		}

		static void Option()
		{
			var option = Make<OptionScreen>("OptionScreen");
			// Each switch keeps its own sprite in bg. Only EveryPlayRec starts with a sprite name;
			// the others start blank.
			var rec = Button<EveryPlayRec>("EveryPlayRec", null, "switch_on"); rec.bg = rec.GetComponent<UISprite>();
			var hi = Button<HiSpeedButton>("HiSpeedButton"); hi.bg = hi.GetComponent<UISprite>();
			var low = Button<LowSpeedButton>("LowSpeedButton"); low.bg = low.GetComponent<UISprite>();
			var nm = Button<NightmareButton>("NightmareButton"); nm.bg = nm.GetComponent<UISprite>();
			Button<Privacypolicy>("Privacypolicy", null, "option_button_privacypolicy");
			var kick = Button<KickStaterDebug>("KickStaterDebug"); kick.bg = kick.GetComponent<UISprite>();
			GoScene("ButtonRecord", SceneSelection.Record);
			GoScene("ButtonCredit", SceneSelection.Credit);
			GoScene("ButtonHelp", SceneSelection.HelpPage);
			GoScene("ButtonHome", SceneSelection.StageSelect);
			var prize = Button<ButtonGoScene>("ButtonPrize", null, "buttonprize");
			prize.go = SceneSelection.CompPrize;
			// The Option screen's NEW mark sits on the prize button.
			option.NEW = NewMark(prize.gameObject);
		}

		static void Ending()
		{
			Go("SurvivalResult", null, typeof(BoxCollider), typeof(SurvivalResult));
			// The ending's picture, text group and The End art are its children, each fading
			// through a TweenAlpha.
			var e = Go("Ending", null, typeof(BoxCollider), typeof(Ending));
			Go("pic", e, typeof(UISprite), typeof(TweenAlpha));
			var text = Go("text", e, typeof(TweenAlpha));
			// yaku and member are both labels under the one text group.
			Label("yaku", text); Label("member", text);
			Go("TheEnd", e, typeof(UISprite), typeof(TweenAlpha)).GetComponent<UISprite>().spriteName = "ending_theend";
		}
	}
}
