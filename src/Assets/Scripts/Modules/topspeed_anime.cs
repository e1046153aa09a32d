/*
 * Uses the same one-shot pattern for the top-speed effect. It is hidden after Awake, shown and
 * rewound to frame 0 by Play, and hidden again by Stop when the animation finishes.
 */
using UnityEngine;

public class topspeed_anime : MonoBehaviour
{
    public static topspeed_anime C;
    private SsSprite sp;
    void Awake()
    {
        DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
        C = this;
        sp = gameObject.GetComponent<SsSprite>();
        sp.AnimationFinished = Stop;
        gameObject.SetActive(false);
    }
    public void Play()
    {
        gameObject.SetActive(true);

        // アニメフレーム初期化.
        sp.AnimFrame = 0;
        sp.Play();
    }

    private void Stop(SsSprite sss)
    {
        gameObject.SetActive(false);
    }

}
