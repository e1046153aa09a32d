using UnityEngine;

/// <summary>
/// Attribute that keeps its constructor arguments, which may mix types, unchanged in list.
/// </summary>
public class PopupAttribute : PropertyAttribute {
    public object[] list;//設定したい値(string,int等混在可能)？

    public PopupAttribute(params object[] list) {
        this.list = list;
    }
}
