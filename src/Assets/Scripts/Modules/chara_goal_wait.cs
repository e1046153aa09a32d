/*
 * Plays the goal animation when a collider enters the trigger. WaitAnime stays the finish callback
 * set in Awake, so each finished animation is followed by the wait animation with PlayCount 0.
 */
using UnityEngine;

public class chara_goal_wait : MonoBehaviour
{
    public static chara_goal_wait C;

    private SsSprite sp;

    void Awake()
    {
        DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
        C = this;
        sp = GetComponent<SsSprite>();
        sp.AnimationFinished = WaitAnime;
    }


    void OnTriggerEnter(Collider other)
    {
        sp.Animation = SsAssetDatabase.C.GetAnime("chara_goal_anime_1_ssa");
        sp.Play();
    }

    void WaitAnime(SsSprite sss)
    {
        sss.Animation = SsAssetDatabase.C.GetAnime("chara_goal_wait_anime_1_ssa");
        sss.PlayCount = 0;
        sss.Play();
    }

    public void OnWaitAnime()
    {
        WaitAnime(sp);
    }
}
