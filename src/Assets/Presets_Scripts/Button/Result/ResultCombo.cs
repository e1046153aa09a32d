/*
 * Each time the label is enabled, it shows the saved combo count from Save.C.GetCombo().
 */
using UnityEngine;

public class ResultCombo : MonoBehaviour
{
    UILabel Combo;
    void Awake()
    {
        Combo = GetComponent<UILabel>();
    }

    void OnEnable()
    {
        Combo.text = Save.C.GetCombo().ToString();
    }
}
