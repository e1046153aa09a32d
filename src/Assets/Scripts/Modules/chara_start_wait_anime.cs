/*
 * Drives the start character's animations: a single start play, a looping wait setup, and a
 * boss-escape play. The boss-escape play's finish callback moves the character off to x = -50.
 */
using UnityEngine;

public class chara_start_wait_anime : MonoBehaviour
{
    public static chara_start_wait_anime C;

    SsSprite Flager;

    void Awake()
    {
        DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
        C = this;
        Flager = gameObject.GetComponent<SsSprite>();
    }

    public void OnFlagStart()
    {
        // A negative x means FrameOut has moved the character away after a boss escape. The start
        // animation stays off until OnFlagWait puts it back at 0.88, and OnFlagWait also clears
        // that callback.
        if (transform.localPosition.x < 0) return;

        Flager.PlayCount = 1;
        Flager.AnimFrame = 0;
        Flager.Animation = SsAssetDatabase.C.GetAnime("chara_start_anime_1_ssa");
        gameObject.GetComponent<UserdataSS>().OnPartGet();
        Flager.Play();
    }

    public void OnFlagWait()
    {
        transform.LocalPositionX(0.88f);
        Flager.Animation = SsAssetDatabase.C.GetAnime("chara_start_wait_anime_1_ssa");
        Flager.PlayCount = 0;
        Flager.AnimationFinished = null;
    }

    public void OnBossEscape()
    {
        Flager.Animation = SsAssetDatabase.C.GetAnime("chara_goal_boss_anime_1_ssa");
        gameObject.GetComponent<UserdataSS>().OnPartGet();

        Flager.PlayCount = 1;
        Flager.AnimationFinished = FrameOut;
    }

    void FrameOut(SsSprite sss)
    {
        transform.LocalPositionX(-50);
    }
}
