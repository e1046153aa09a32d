/*
 * Registers itself as TitleScene.C, starts login one second after Start, and on each enable opens
 * the wipe, then starts music and enables the start button.
 */
using UnityEngine;

public class TitleScene : MonoBehaviour {
    public static TitleScene C;
    public BoxCollider StartButton;
    void Awake() {
        DebugCommon.Assert(C!=null,"static設定2つめ"+gameObject.name);
        C = this;
    }
    void Start() {
        Invoke("LoginDelay",1);
    }
    void LoginDelay() {
        GPlayService.C.Login();
    }
    public void OnEnable() {
        CameraWipeout.C.OnOpen();
        this.Invoke("BGMStart",0.5f);
    }
    void BGMStart() {
        BGM.C.OnBgmPlay(1);
        // The button becomes clickable only once the music has started.
        StartButton.enabled=true;
    }
}
