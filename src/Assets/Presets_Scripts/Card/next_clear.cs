/*
 * Clicking this button returns the area-clear screen to home via AreaClear.C.ShowHome().
 */
using UnityEngine;

public class next_clear : MonoBehaviour
{
    void OnClick()
    {
        AreaClear.C.ShowHome();
    }
}
