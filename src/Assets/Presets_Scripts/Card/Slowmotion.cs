/*
 * When a collider enters this trigger, shows the slow-motion display if Save.C.GetLowSpeed() is
 * true.
 */
using UnityEngine;

public class Slowmotion : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (Save.C.GetLowSpeed())
        {
            CameraGUI.C.ShowSlowMotion();
        }
    }
}
