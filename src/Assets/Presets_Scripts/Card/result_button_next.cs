/*
 * Handles the next button on the result screen. After a win it advances the stage and restarts the
 * gacha; after a loss it does a full reset against a boss and a draw reset otherwise. Each path
 * then hides the result screen.
 */
using UnityEngine;

public class result_button_next : MonoBehaviour
{
    void OnClick()
    {
        if (CameraResult.C.WinFlg)
        {
            // 次のステージ.
            GameMaster.C.OnNextStage();
            PanelGacha.C.OnGachaAnetenRestart();
            CameraResult.C.OnCameraFalse();
        }
        else
        {
            if (PanelSpriteStudio.C.OnBossCheckEnemy())
            {
                //ボス戦負け(リセット）
                GameMaster.C.OnReset();
                CameraResult.C.OnCameraFalse();
            }
            else
            {
                GameMaster.C.OnDrawReset();
                CameraResult.C.OnCameraFalse();
            }
        }
    }
}
