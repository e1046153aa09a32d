/*
 * Area-select pager with pages 700 units apart. Awake may parent the survival and area 6 pages
 * under it, setting the page count that areaselect uses, 0.01 seconds after each enable, to scroll
 * to the saved area and hide edge arrows. OnEnable also opens the wipe, starts BGM, re-enables
 * buttons and may show a dialog.
 */
using UnityEngine ;

public class StageSelect : MonoBehaviour {
  public static StageSelect C ;
  public BoxCollider[] Buttons ;
  public GameObject CompBook;
  public GameObject home_area_text6;
  public GameObject survival;
  public GameObject area6;
  public GameObject lock_anime6;
  public UICenterOnChild2 Center2 ;
  public UIDraggablePanel Drag ;
  public GameObject yajirusi_right;
  public GameObject yajirusi_left;
  public BoxCollider MyPooButton ;

  void Awake () {
    DebugCommon.Assert ( C != null ,  "static設定2つめ" + gameObject.name ) ;
    C = this ;
    this.Drag = this.GetComponent< UIDraggablePanel >() ;
    Center2 = GetComponent< UICenterOnChild2 >() ;
    Center2.Change += SetArea6Change ;
    // Order matters: area 6's x depends on whether survival was already added.
    AddSurvival();
    AddArea6();
    State.C.SurvivalReset();
  }
  void OnEnable () {
    State.C.OnTimeScaleSafe();
    Invoke ( "areaselect" , 0.01f ) ;
    CameraWipeout.C.OnOpen () ;
    BGM.C.OnBgmPlay( 0 );
    OnButtonOn () ;
    // The backer present dialog wins; while it shows, the life-up check is skipped.
    if ( Save.C.GetBackerPrezent() == false &&
       Save.C.GetBackerLevel () >= 5 ) {
      Dialog.C.SetBackerPresent () ;
      return ;
    }
    if ( Save.C.GetLifeUpAdvice() ) {
      Dialog.C.SetLifeUpAnnounce () ;
      // MyPoo stays hidden during the life-up announcement until MypooButtonEnable is called.
      MyPooButton.gameObject.SetActive( false ) ;
    }
  }

  public void MypooButtonEnable() {
    MyPooButton.gameObject.SetActive( true ) ;
  }

  void areaselect () {
    int page = Save.C.GetAreaNo () ;
    int pageCount = transform.childCount ;
    // Saved area 6 becomes page 7 with seven pages, area 0 becomes page 6, and anything past the
    // last page is clamped.
    if (page == 6 && pageCount == 7) {
      page = 7;
    }
    if ( page == 0 ) {
      page = 6 ;
    }
    if ( page > pageCount ) {
      page = pageCount;
    }
    // Page n sits at x = -700*(n-1); page 3 from x 0 moves by -1400.
    Drag.MoveRelative ( new Vector3 ( - 700 * ( page - 1 ) - transform.localPosition.x , 0 ) ) ;
    Drag.onDragFinished() ;
    if ( page == 1 ) {
      yajirusi_left.gameObject.SetActive ( false ) ;
    } else if ( page == pageCount ) {
      yajirusi_right.gameObject.SetActive ( false ) ;
      yajirusi_left.gameObject.SetActive ( true ) ;
    } else {
      yajirusi_left.gameObject.SetActive ( true ) ;
    }
  }

  void Start () {
    State.C.ShopRequestScene () ;
    State.C.CompBookRequestScene () ;
    if ( !State.C.japanese ) {
      UISprite area = home_area_text6.GetComponent< UISprite >() ;
      area.spriteName = "home_area6_eng";
      area.MakePixelPerfect () ;
    }
  }
	void AddArea6() {
    if ( Save.C.GetVirginPlay () ) {
      return ;
    }
    if (Save.C.GetBackerLevel () < 9) {
      return;
    }
    int x = 4200 ;
    // Five children puts area 6 at 3500, the sixth slot; otherwise 4200, the seventh.
    if (transform.childCount == 5) {
      x = 3500;
    }
    area6.transform.LocalPosition (x) ;
    area6.transform.parent = transform;
	}

  void AddSurvival() {
    if (Save.C.GetEnemyStars (32) > 0) {
      survival.transform.parent = transform ;
    }
  }
  public void OnButtonOn() {
    OnButtonBoxEnable () ;
  }
  public void OnButtonBoxEnable() {
    foreach (BoxCollider box in Buttons) {
      box.enabled = true ;
    }
  }
	void SetArea6Change() {
		bool ok = false;
    // Only on the sixth page (No 5) with stars on enemy 32 does area 6 text replace the book
    // button.
    if (Center2.No == 5) {
      if (Save.C.GetEnemyStars (32) > 0) {
		    ok = true;
      }
    }
		home_area_text6.SetActive (ok);
		CompBook.SetActive (!ok);
	}
  void OnOption () {
    Loading.C.OnOption () ;
  }
  void OnMyPoo () {
    Loading.C.OnMyPoo () ;
  }
}
