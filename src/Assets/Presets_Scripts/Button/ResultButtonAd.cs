/*
 * A click flags the life-recovery ad in Save and, after a 0.01 second Invoke, shows a Unity Ads
 * video. Only a Finished result restores lives through CameraResult and stops UnityTimer.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ResultButtonAd : MonoBehaviour
{
    void OnClick()
    {
        Save.C.SetAdsRecoverLife(true);
        Invoke("Delay", 0.01f);
    }

    void Delay()
    {
        // 広告の再生形式.
        ShowOptions options = new ShowOptions();
        options.resultCallback = result =>
         {
             if (result.ToString() == "Finished")
             {
                 CameraResult.C.SetLifeAdRecover();

                 UnityTimer.C.OnTimerStop();
             }
         };

        // 動画広告を再生する Option : Unity公式広告は引数無し
        Advertisement.Show(null, options);
    }
}
