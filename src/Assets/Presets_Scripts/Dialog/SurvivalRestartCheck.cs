/*
 * Decides what a survival race restart does, through the static C. With no lives left it opens the
 * game-over dialog. If a CrazyBrake refill is wanted and none are left, it opens the refill
 * dialog. On the first race it does nothing once; otherwise it loads the enemy line. The checks
 * run in that order, so running out of lives outweighs the refill.
 */
using UnityEngine;

// サバイバル:2戦目以降のレース再開チェック
public class SurvivalRestartCheck : MonoBehaviour
{
    public static SurvivalRestartCheck C;

    bool brakePay;  // CrazyBrake回復を勧めるか
    bool syokai;    // 初回(敵はガチャが連れてくる)

    void Awake()
    {
        DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
        C = this;
    }

    public void OnYesBrakePay()
    {
        brakePay = true;
    }

    public void OnNoBrakePay()
    {
        brakePay = false;
    }

    public void Onsyokai()
    {
        syokai = true;
    }

    public void OnCheck()
    {
        if (LifeSave.C.GetLife() == 0)
        {
            Dialog.C.SetSurvivalGameOver();
            return;
        }
        if (brakePay && Save.C.GetCrazy() == 0)
        {
            Dialog.C.SetSurvivalBrakeRecover();
            return;
        }
        if (syokai)
        {
            // The first-race flag clears itself, so only the next check after Onsyokai is skipped.
            syokai = false;
            return;
        }
        CameraView.C.OnEnemyLoadLineSet();
    }
}
