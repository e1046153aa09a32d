/*
 * Computes a camera viewport rect that keeps the shown area between 3:2 and 1136:640, pillarboxing
 * or letterboxing outside that range, and stores it in CameraAspect.C.rect on Awake.
 */
using UnityEngine;

/// <summary>
/// カメラのアスペクト比変更
/// </summary>
public class CameraAspect : MonoBehaviour {
    public static CameraAspect C;

    public Rect rect;

    float min_x_aspect=3;
    float min_y_aspect=2;

    float max_x_aspect=1136;
    float max_y_aspect=640;
	// Use this for initialization
	void Awake () {
        DebugCommon.Assert(C!=null,"static設定2つめ"+gameObject.name);
        C = this;
        rect=calcAspect();
	}
	
    public Rect calcAspect() {
        Rect rc = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        float window_aspect = (float)Screen.width / (float)Screen.height;
        float min_aspect=min_x_aspect/min_y_aspect;
        float max_aspect=max_x_aspect/max_y_aspect;
        
        // 現在の解像度の横比率が目的の解像度比率より大きい場合
        float scale_height=1.0f;
        // Wider than 1136:640 (1.775): narrow the width and center it, e.g. a 2:1 screen gives
        // scale 1.127, width 0.8875 and x 0.05625.
        if (window_aspect > max_aspect)
        {
            scale_height = window_aspect/max_aspect;
            float view_height = 1.0f/scale_height;
            rc.x=(1.0f-view_height)/2.0f;
            rc.width=view_height;
        }
        // 現在の解像度の横比率が目的の解像度比率より小さい場合
        else if (window_aspect > min_aspect)
        {
            // An aspect inside the range, including exactly 1.775, keeps the full-screen rect.
            return rc;
        }
        else{
            // Narrower than 3:2: shrink the height and center it, e.g. 4:3 gives height 0.889 and
            // y 0.056; exactly 3:2 yields the full rect.
            scale_height = window_aspect / min_aspect;
            rc.y=(1.0f-scale_height)/2.0f;
            rc.height=scale_height;
            
        }
        return rc;
    }
}
