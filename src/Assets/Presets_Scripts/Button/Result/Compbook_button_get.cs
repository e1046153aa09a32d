/*
 * Plays a tap animation when the complete-book button is pressed, then disables its collider and
 * runs a stored action. By default that action closes to the CompBook scene; after OnClear it
 * shows the comp book through AreaClear instead.
 */
using UnityEngine;

public class Compbook_button_get : MonoBehaviour
{
    private SsSprite ss;

    System.Action ac;

    void Awake()
    {
        ss = GetComponent<SsSprite>();
        ac = () => CameraWipeout.C.OnClose(SceneSelection.CompBook);
    }

    public void OnClear()
    {
        ac = () => AreaClear.C.ShowCompBook();
    }
    
    void OnPress(bool input)
    {
        State.C.CompBookOpen = true;
        if (input)
        {
            // アニメ再生するときだけ.
            ss.Animation = SsAssetDatabase.C.GetAnime("button_conpletebook_tap_anime_1_ssa");
            ss.PlayCount = 1;
            ss.Play();

            ss.AnimationFinished = s =>
            {
                GetComponent<BoxCollider>().enabled = false;
                ac();
            };
        }
    }
}
