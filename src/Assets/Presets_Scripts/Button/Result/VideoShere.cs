/*
 * On click, opens Everyplay's sharing modal.
 */
using UnityEngine;

public class VideoShere : MonoBehaviour
{
    void OnClick()
    {
        //自分らのデータがシェアモーダルに表示される
        Everyplay.ShowSharingModal();
    }
}
