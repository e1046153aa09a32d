/*
 * Runs a paged tutorial: each SetNext call shows the line at index No in the current language,
 * runs the step action at the same index, then advances No. The step actions swap which upgrade
 * panel is visible, and the Evo page triggers the kami animator and fills its text half a second
 * later. After the last page, SetNext reverses the speech bubble, plays the explanation out
 * animation and destroys the object once it finishes.
 */
using System;
using UnityEngine;

public class MyPooTutorial : MonoBehaviour {
  public static MyPooTutorial C ;
  /// <summary>
  /// Page to show on the next SetNext call, from 0 up to coment.Length.
  /// </summary>
  int No = 0;
  /// <summary>
  /// Filled in Start; its length must equal coment.Length, since SetNext indexes both arrays with
  /// No.
  /// </summary>
  Action[] next = new Action[14];
  string[] coment = {
    "MyPoo画面では\nうんちをカスタマイズ\nできるんじゃ!!" ,
    "改造にもいろいろあってな\nそれぞれ説明していくので\nちょっくら聞いてほしいんじゃ",
    "カスタマイズするには\nレースに勝利して\n得た[ff0000]コイン\n[000000]が必要なんじゃよ" ,
    "まずは[ff0000]”Brake”\n[000000]ブレーキ力を上げたいときに\nおすすめじゃ!" ,
    "ブレーキ力を上げていけば\n[ff0000]”ギリギリボーナス”[000000]が\n発生しやすくなるぞぃ!",
    "[ff0000]”Speed”[000000]を改造すると\n加速とトップスピードが\nあがるぞぃ!" ,
    "速ければ速いほど難しくなるが\nその分、[ff0000]獲得コイン[000000]が\n増えるんじゃ!",
    "[ff0000]”Luck”[000000]は”うん”ちの源!!\n改造すると運がよくなるぞぃ!" ,
    "運がいい者は何かと得するんじゃ!\n例えば、いいもんがよくもらえたり\nギリギリの状況で生き残ることが\n多くなるとかな",
    "運がいい者は何かと得するんじゃ!\n例えば、いいもんがよくもらえたり\nギリギリの状況で生き残ることが\n多くなるとかな" ,
    "バンバン進化して\nいろんなうんちを堪能するんじゃ！",
    "レースで役立つ[ff0000]\n” CrazyBrake”[000000]は\nコロン5を使って\n回復できるんじゃ!" ,
    "コロンはショップで\n買うことができるので\n仕入れに行ってみることじゃ",
    "まあこんなところじゃ\nわかったかのぉ?\nふぉーふぉふぉふぉ" 
  };
  /// <summary>
  /// Used instead of coment when State.C.japanese is false; needs the same count and order.
  /// </summary>
  string[] ComentEn = {
    "You can make\ncustom changes\non the\nMyPoo screen!!!" ,
    "There are a heck of a lot\nof ways to upgrade.\nI'll explain,\nso listen up.",
    "To customize\nyour poo,\nyou need the coins\nyou won from racing." ,
    "First is \"Brake\".\nThis is for\nincreasing\nbraking power!" ,
    "Increase your\nbraking power\nto make it easier to get\nGiriGiri Bonuses!",
    "If you ramp up\nyour \"Speed\",\nacceleration and\ntop speed increase!" ,
    "The faster you go,\nthe harder it is,\nbut you'll acquire\nmore coins as a result.",
    "\"Luck\" provides\no-poo-tunity.\nIncrease this for\nsome good fortune." ,
    "For example, those with\nluck will get nicer items\nand survive more when\nclose to the edge!",
    "For example, those with\nluck will get nicer items\nand survive more when\nclose to the edge!" ,
    " Evolve and see\nall the poops!",
    "The very handy\n\"Crazy Brake\"\ncan be replenished\nwith 5 colognes." ,
    "You can buy\ncologne at the\nshop, so stock up.",
    "That's pretty much\nit. Got it?\nHaw haw haw." 
  };
  public UILabel label ;
  public GameObject pp ;
  public GameObject brake ;
  public GameObject speed ;
  public GameObject luck ;
  public GameObject evo ;
  public GameObject crazybrake ;
  public GameObject kamiObject ;
  Animator kami ;
  public SsSprite fukidasi ;
  public SsSprite setumei ;
  public SsSprite cursol ;
  void Awake() {
    DebugCommon.Assert( C != null ,  "static設定2つめ" + gameObject.name ) ;
    C = this ;
    // Every panel starts hidden; the step actions turn them on one at a time, pp with the third
    // page.
    pp.SetActive( false ) ;
    brake.SetActive( false ) ;
    speed.SetActive( false ) ;
    luck.SetActive( false ) ;
    evo.SetActive( false ) ;
    crazybrake.SetActive( false ) ;
  }
  void Start() {
    kami = kamiObject.GetComponent< Animator >() ;
    next[ 0 ] = next0 ;
    next[ 1 ] = next1 ;
    next[ 2 ] = next2 ;
    next[ 3 ] = next3 ;
    next[ 4 ] = next4 ;
    next[ 5 ] = next5 ;
    next[ 6 ] = next6 ;
    next[ 7 ] = next7 ;
    next[ 8 ] = next8 ;
    next[ 9 ] = next9 ;
    next[ 10 ] = next10 ;
    next[ 11 ] = next11 ;
    next[ 12 ] = next12 ;
    next[ 13 ] = next13 ;
    kami = kamiObject.GetComponent< Animator >() ;
    // Shows the first page, so it must stay after next is filled.
    SetNext() ;
  }
  public void SetNext() {
    // One call past the last page, with No at 14, ends the tutorial instead of indexing past the
    // arrays.
    if ( No == coment.Length ) {
      TutorialEnd() ;
      return ;
    }
    label.text = State.C.japanese ? coment[ No ] : ComentEn[ No ] ;
    // The action runs after the text is set, so it can replace label.text.
    next[ No ].Invoke() ;
    No ++ ;
  }
  void next0() {
  }
  void next1() {
  }
  void next2() {
    pp.SetActive( true ) ;
  }
  void next3() {
    pp.SetActive( false ) ;
    brake.SetActive( true ) ;
  }
  void next4() {
  }
  void next5() {
    brake.SetActive( false ) ;
    speed.SetActive( true ) ;

  }
  void next6() {
  }
  void next7() {
    speed.SetActive( false ) ;
    luck.SetActive( true ) ;
  }
  void next8() {
  }
  void next9() {
    kami.SetTrigger( "start" ) ;
    luck.SetActive( false ) ;
    // The evo panel and its text appear 0.5 seconds after the trigger.
    Invoke( "next9Delay" , 0.5f ) ;
  }
  void next9Delay() {
    evo.SetActive( true ) ;
    label.text = State.C.japanese ? "[ff0000]”Evo”[000000]はうんちを\n進化させることが\nできるぞぃ!" : "With \"Evo\",\nyou can make\nyour poo evolve!" ;
  }
  void next10() {
    // Advancing within those 0.5 seconds drops the pending call and shows evo at once, so the Evo
    // text never overwrites page 10's line.
    CancelInvoke( "next9Delay" ) ;
    evo.SetActive( true ) ;
  }
  void next11() {
    evo.SetActive( false ) ;
    crazybrake.SetActive( true ) ;
  }
  void next12() {
  }
  void next13() {
  }
  void TutorialEnd() {
    fukidasi.PlayDirection = SsAnimePlayDirection.Reverse ;
    fukidasi.Play() ;
    cursol.gameObject.SetActive( false ) ;
    setumei.Animation = SsAssetDatabase.C.GetAnime( "setumei_setumei_out1_ssa" ) ;
    setumei.Play() ;
    // The object is destroyed only once the out animation finishes.
    setumei.AnimationFinished = (sss) => {
      End() ;
    } ;
  }
  void End() {
    GameObject.Destroy( gameObject ) ;
  }
}
