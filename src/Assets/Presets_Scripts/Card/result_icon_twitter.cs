/*
 * Clicking this icon calls TwitterGUIAndroid.C.Show().
 */
using UnityEngine;

public class result_icon_twitter : MonoBehaviour
{
    void OnClick()
    {
        TwitterGUIAndroid.C.Show();
    }
}
