/*
 * Applies the viewport rect computed by CameraAspect.C to this object's camera on Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AspectUtility : MonoBehaviour {
    void Start() {
        GetComponent<Camera>().rect = CameraAspect.C.rect;
    }
}
