/*
 * Shows the area-clear screen through one static instance: ShowHome or ShowCompBook plays it at
 * once and, three seconds later, arms the click so a click closes to the home or book scene.
 */
using UnityEngine;

public class AreaClear : MonoBehaviour {
	public	static	AreaClear	C;

	public GameObject cam;
	private Animator anime;
	private Renderer bg;
	/// <summary>
	/// Stays empty until home or book runs, so a click in the first three seconds does nothing.
	/// </summary>
	private System.Action ac = delegate {  return; };

	void Awake(){
		DebugCommon.Assert (C != null, "static設定2つめ" + gameObject.name);
		C = this;
		cam.SetActive (false);
		anime = GetComponent<Animator> ();
		bg = GetComponent<Renderer> ();
	}

	public void ShowHome(){
		Invoke ("home",3);
		Show ();
	}

	public	void	ShowCompBook(){
		Invoke ("book",3);
		Show ();
	}

	void Show(){
		BGM.C.OnBgmStop ();
		SE.C.SEareaclear.Play ();
		PanelSpriteStudio.C.OnPlayerAnimeStop ();
		bg.sharedMaterial.mainTexture = Resources.Load ("area" + Save.C.GetAreaNo()) as Texture2D;
		cam.SetActive (true);
		anime.Play ("areaclear");
	}

	void home(){
		ac = delegate {
			CameraWipeout.C.OnClose (SceneSelection.ClearHome);
		};
	}

	void book(){
		ac = delegate {
			CameraWipeout.C.OnClose (SceneSelection.ClearCompBook);
		};
	}

	void OnClick(){
		ac ();
	}
}
