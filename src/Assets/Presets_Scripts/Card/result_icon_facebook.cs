/*
 * Clicking this icon starts a Facebook post through FacebookGUIAndroid.C.OnFaceBookPost().
 */
using UnityEngine;

public class result_icon_facebook : MonoBehaviour
{
    void OnClick()
    {
        FacebookGUIAndroid.C.OnFaceBookPost();
    }    
}
