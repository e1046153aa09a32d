/*
 * Builds the two-language question shown before spending coins or colon on a Brake, Speed or Luck
 * upgrade or an evolution, and applies that choice when Yes is pressed. OnPPShow or OnColonShow
 * picks the currency, then TypeCheck reads the selected parameter from MyPooScreen and caches its
 * type, cost and labels. Yes relies on the cached Type, cost and Point, so a show call must come
 * first.
 */
using UnityEngine;

public class Confirmation : MonoBehaviour{
  /// <summary>
  /// Instance set in Awake, through which other scripts reach this component.
  /// </summary>
  public static Confirmation C;
  int cost;
  string status;
  Parameter Type;
  string PPorColon = "PP";
  /// <summary>
  /// True charges coins through Save.C.SetPoint and false charges colon; only the show methods
  /// change it.
  /// </summary>
  bool Point = true;
  string STATUSorEvo = "を改造";
  string[] EvoName = new string[]{
    "Lil Poo","Lil Poo","Morning Poo",
    "Drill Kid","Corn Head","Fire Storm",
    "MegaFatman","Shiny Day","The Pride of Poo"
  };

  void Awake(){
    DebugCommon.Assert( C != null, "static設定2つめ" + gameObject.name );
    C = this;
  }

  void TypeCheck(){
    Type = MyPooScreen.C.PType;

    STATUSorEvo = State.C.japanese ? "を改造" : "customize";
    switch( Type ){
      case Parameter.Brake:
        status = "\"Brake\"";
        cost = Point ? MyPooScreen.C.OnBrakePointGet() : MyPooScreen.C.OnBrakeColonGet();
        break;
      case Parameter.Speed:
        status = "\"Speed\"";
        cost = Point ? MyPooScreen.C.OnSpeedPointGet() : MyPooScreen.C.OnSpeedColonGet();
        break;
      case Parameter.Luck:
        status = "\"Luck\"";
        cost = Point ? MyPooScreen.C.OnLuckPointGet() : MyPooScreen.C.OnLuckColonGet();
        break;
      // Any type other than Brake, Speed or Luck is treated as an evolution.
      default://Evo
        // Names the stage after the current one: evolution 0 shows EvoName[1], "Lil Poo".
        status = EvoName[ Save.C.GetEvolution()+1 ];
        cost = Point ? MyPooScreen.C.OnEvoPointGet() : MyPooScreen.C.OnEvoColonGet();
        STATUSorEvo = State.C.japanese ? "に進化" : " Evolution";
        break;
    }
  }

  public string OnPPShow(){
    Debug.Log("OnPPShow", this);
    PPorColon = State.C.japanese ? "コイン" : " Coins";
    Point = true;
    return OnShow();
  }

  public string OnColonShow(){
    Debug.Log("OnColonShow", this);
    PPorColon = State.C.japanese ? "コロン" : " Colon";
    Point = false;
    return OnShow();
  }

  string OnShow(){
    TypeCheck();
    // Each language uses its own template because the cost, target and action appear in a
    // different order.
    if( State.C.japanese ){
      return PPorColon + cost + "\nを支払って\n" + status + "\n" + STATUSorEvo + "しますか？";
    }
    else{
      return "Do you want\nto use\n" + cost + PPorColon + "\nto " + STATUSorEvo + "\n" + status + "?";
    }
  }

  public void Yes(){
    switch( Type ){
      case Parameter.Brake://進化改造画面でのブレーキup。
        BrakeUp();
        break;
      case Parameter.Speed://進化改造画面でのスピードup。
        SpeedUp();
        break;
      case Parameter.Luck://進化改造画面でのラッキーup。
        LuckUp();
        break;
      case Parameter.Evo:
        EvoUp();
        break;
    }
  }

  /// <summary>
  /// Passes the negated cost so the setter deducts it, in the currency picked by the last show
  /// call.
  /// </summary>
  void POINTorCOLONconsume(){
    if(Point) Save.C.SetPoint( -cost );
    else Save.C.SetColon( -cost );
  }

  void BrakeUp(){
    POINTorCOLONconsume();
    Save.C.SetBrakePlus1();
    MyPooScreen.C.OnBrakeRefresh();
    YellowDialog.C.SetBrakePlus1();
  }

  void SpeedUp(){
    POINTorCOLONconsume();
    Save.C.SetSpeedPlus1();
    MyPooScreen.C.OnSpeedRefresh();
    YellowDialog.C.SetSpeedPlus1();
  }

  void LuckUp(){
    POINTorCOLONconsume();
    Save.C.SetLuckPlus1();
    MyPooScreen.C.OnLuckRefresh();
    YellowDialog.C.SetLuckPlus1();
  }

  /// <summary>
  /// Unlike the stat upgrades, no saved value is raised here; the work passes to Dialog.C.Start.
  /// </summary>
  void EvoUp(){
    POINTorCOLONconsume();
    MyPooScreen.C.OnLeftSlide();
    Dialog.C.Start();//進化処理開始
  }
}
