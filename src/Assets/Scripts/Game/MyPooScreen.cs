/*
 * Runs the customising screen. It draws each stat's level, the Crazy meter and the player
 * animation from Save.C, and it prices each upgrade in points or Colon. Select stores the chosen
 * stat in PType and opens the payment dialog; the pay checks price that stored stat. The refresh
 * handlers then redraw the stat and count the first-custom prize.
 */
using UnityEngine;

public class MyPooScreen : MonoBehaviour {
  public static MyPooScreen C;
  public Parameter PType;
  public UILabel BrakeLevel, SpeedLevel, LuckLevel, EvoLevel;
  public UISprite CrazyMeter;
  public SsSprite Player;
  public GameObject MyPooTutorial;
  UILabel[] labels;

  void Awake(){
    DebugCommon.Assert( C != null, "static設定2つめ" + gameObject.name );
    C = this;
    // Draw indexes labels by the Parameter value, so this order must follow the enum's order.
    labels = new UILabel[]{ BrakeLevel, SpeedLevel, LuckLevel, EvoLevel };
    // Once Save no longer reports a first visit, the tutorial object is destroyed.
    if( !Save.C.GetVirginMyPoo() ) Destroy( MyPooTutorial );
  }

  void Start(){
    CameraWipeout.C.OnOpen();
    foreach( Parameter p in System.Enum.GetValues( typeof( Parameter ) ) ) Draw( p );
    DrawCrazy();
  }

  int Level( Parameter p ){
    switch( p ){
      case Parameter.Brake: return Save.C.GetBrake();
      case Parameter.Speed: return Save.C.GetSpeed();
      case Parameter.Luck: return Save.C.GetLuck();
      // Every value other than Brake, Speed and Luck reads the evolution level.
      default: return Save.C.GetEvolution();
    }
  }

  /// <summary>
  /// Evolution tops out at 8 and the other stats at 10.
  /// </summary>
  bool Max( Parameter p ){ return Level( p ) >= ( p == Parameter.Evo ? 8 : 10 ); }

  //改造費用
  int PointCost( Parameter p ){ return p == Parameter.Evo ? 1000 * Level( p ) : 100 * ( Level( p ) + 1 ); }
  int ColonCost( Parameter p ){ return p == Parameter.Evo ? 5 * Level( p ) : Level( p ) + 1; }

  public int OnBrakePointGet(){ return PointCost( Parameter.Brake ); }
  public int OnBrakeColonGet(){ return ColonCost( Parameter.Brake ); }
  public int OnSpeedPointGet(){ return PointCost( Parameter.Speed ); }
  public int OnSpeedColonGet(){ return ColonCost( Parameter.Speed ); }
  public int OnLuckPointGet(){ return PointCost( Parameter.Luck ); }
  public int OnLuckColonGet(){ return ColonCost( Parameter.Luck ); }
  public int OnEvoPointGet(){ return PointCost( Parameter.Evo ); }
  public int OnEvoColonGet(){ return ColonCost( Parameter.Evo ); }

  /// <summary>
  /// Both checks price whichever stat Select last stored in PType.
  /// </summary>
  public bool OnPPPayOk(){ return Save.C.GetPoint() >= PointCost( PType ); }
  public bool OnColonPayOk(){ return Save.C.GetColon() >= ColonCost( PType ); }

  void Draw( Parameter p ){
    // A maxed stat shows MAX; any other shows its level, such as Lv.3.
    labels[ (int)p ].text = Max( p ) ? "MAX" : "Lv." + Level( p );
    if( p != Parameter.Evo ) return;
    // Only evolution also loads the current player's wait animation and plays it again.
    Player.Animation = SsAssetDatabase.C.GetAnime( "p" + Save.C.GetCurrentPlayer() + "_wait_anime_1_ssa" );
    Player.PlayCount = 0;
    Player.Play();
  }

  void DrawCrazy(){
    // Five Crazy charges fill the meter, so 3 charges give 0.6.
    CrazyMeter.fillAmount = Save.C.GetCrazy() * 0.2f;
  }

  void Refresh( Parameter p ){
    Draw( p );
    // Every refresh, including evolution's, counts and shows the first-custom prize.
    Prize.C.SetPrizeCounter( PrizeFlg.FIRST_CUSTOM );
    Prize.C.Show( PrizeFlg.FIRST_CUSTOM );
  }

  public void OnBrakeRefresh(){ Refresh( Parameter.Brake ); }
  public void OnSpeedRefresh(){ Refresh( Parameter.Speed ); }
  public void OnLuckRefresh(){ Refresh( Parameter.Luck ); }

  //進化:新しい姿を使う
  public void OnLeftSlide(){
    Save.C.SetEvolutionPlus1();
    // The current player becomes the new evolution level, so Draw loads that form's animation.
    Save.C.SetCurrentPlayer( Save.C.GetEvolution() );
    Refresh( Parameter.Evo );
    Prize.C.Show( PrizeFlg.EVOLUTION_MASTER );
  }

  public void OnCrazyRecovery(){
    BillingScreen.CrazyRefill( Dialog.C.SetColonPurchaseOffering );
    // The meter is redrawn right after the refill attempt, whatever it did.
    DrawCrazy();
  }

  //ボタン
  void Select( Parameter p ){
    // A maxed stat opens no dialog. PType is set before the dialog opens, so the pay checks price
    // this stat.
    if( Max( p ) ) return;
    PType = p;
    Dialog.C.SetPayMentSelection();
  }

  public void OnBrake(){ Select( Parameter.Brake ); }
  public void OnSpeed(){ Select( Parameter.Speed ); }
  public void OnLuck(){ Select( Parameter.Luck ); }
  public void OnEvo(){ Select( Parameter.Evo ); }

  public void OnCrazyBrake(){
    Dialog.C.SetMyPooBrakeRecover();
  }

  public void OnBack(){
    CameraWipeout.C.OnClose( SceneSelection.StageSelect );
  }
}
