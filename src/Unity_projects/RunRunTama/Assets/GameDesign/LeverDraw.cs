/*
 * Turns mouse drags into lever rotation. Each drag adds the horizontal movement plus half the
 * vertical movement to Rot, which is clamped to -30..120. Once Rot reaches 90, it calls
 * PanelGacha.C.OnGachaEnd, hides the lever and plays the return animation; when that finishes, the
 * animation is hidden and the rotation reset.
 */
using UnityEngine;

public class LeverDraw : MonoBehaviour {
	float Px; 					// 座標
	float Py;
	float _Rot = 0.0f;	// 角度
	public float Rot { 
		get { return _Rot; }
		// Each addition is clamped on its own: from 0, a drag of 100 right and 40 up gives 100,
		// then 120.
		set { _Rot = Mathf.Clamp (value, -30f, 120f); }
	}

	public GameObject gacha_lever_modori;
	SsSprite gacha_lever_modori_sp;
	public UISprite sprite;
	
	void Awake () {
		gacha_lever_modori_sp = gacha_lever_modori.GetComponent<SsSprite>();
		gacha_lever_modori_sp.AnimationFinished = modori; //終了時イベント登録
		gameObject.SetActive(false);
	}

	void Start () {
		if(Save.C.GetBackerLevel() >= 7){
			sprite.spriteName = "gacha_lever_gold";
			gacha_lever_modori_sp._endAnimeFrame = 46;
			gacha_lever_modori_sp._startAnimeFrame = 24;
		}
	}

	void OnPress(bool input){
		if(input == true){
			Px = Input.mousePosition.x;
			Py = Input.mousePosition.y;
			
			//戻るアニメ
			gacha_lever_modori_sp.AnimFrame = gacha_lever_modori_sp._startAnimeFrame;
		} 
	}
	
	void OnDrag(){
		Rot += Input.mousePosition.x - Px;
		Rot +=  (Input.mousePosition.y - Py) / 2;

		Px = Input.mousePosition.x;
		Py = Input.mousePosition.y;

		transform.LocalRotationZ(Rot) ;

		if (90f <= Rot) {
			PanelGacha.C.OnGachaEnd();
			// Zeroing Rot means the next time the lever is shown, it starts level.
			Rot = 0;
			gameObject.SetActive(false);
			
			gacha_lever_modori.SetActive(true);
			gacha_lever_modori_sp.Play();
		} 
	}
	
	void modori(SsSprite sss){
		gacha_lever_modori.SetActive(false);
		gameObject.transform.LocalRotationZ(0) ;
	}
}
