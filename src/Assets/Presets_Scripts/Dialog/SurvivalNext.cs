/*
 * Shows a survival-mode dialog with the number of enemies left, sliding its top block, bottom
 * block, home button and next button in and out with DOTween. Start reparents it under PlayScene,
 * hides it, and registers a callback on ColonSurvival.C.refresh that updates the count. Show
 * animates it in; Continue resets the game, then Hide animates it out and deactivates it when the
 * bottom block arrives.
 */
using UnityEngine;
using DG.Tweening;

public class SurvivalNext : MonoBehaviour
{
    public static SurvivalNext C;

    public Transform blockTop;
    public Transform blockDown;
    public Transform button_home;
    public Transform button_next;

    public UILabel caption;
    public UILabel left;
    public UILabel num;
    
    void Awake()
    {
        DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
        C = this;
    }

    void Start()
    {
        transform.parent = PlayScene.C.transform;

        ActiveFalse();

        // The count's colour is white above 10, yellow from 6 to 10 and red at 5 or below, so 7
        // gives yellow. At exactly 1 an endless yoyo fade to alpha 0.01 over 0.3 seconds starts,
        // tagged "blink" so that Hide and ActiveFalse can kill it.
        ColonSurvival.C.refresh = input =>
        {
            num.text = input.ToString();

            if (input > 10) num.color = new Color(1, 1, 1);
            else if (input > 5) num.color = new Color(1, 1, 0);
            else
            {
                num.color = new Color(1, 0, 0);
                if (input == 1)
                {
                    DG.Tweening.DOTween.ToAlpha(() => num.color, x => num.color = x, 0.01f, 0.3f).SetLoops(-1, DG.Tweening.LoopType.Yoyo).SetId("blink");
                }
            }
        };

        if (State.C.japanese)
        {
            left.text = "あと          匹";
        }
        else
        {
            caption.text = "to clear the stage.";
            left.text = "                enemies left";
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);

        blockTop.LocalPositionY(437 - 6);
        blockTop.DOLocalMoveY(322, 0.3f);
        blockDown.LocalPositionY(-340 - 6);
        blockDown.DOLocalMoveY(-225, 0.3f);
        button_home.LocalPositionY(-400);
        button_home.DOLocalMoveY(-237, 0.5f);
        button_next.LocalPositionY(-400);
        button_next.DOLocalMoveY(-237, 0.5f);
    }

    void Hide()
    {
        DG.Tweening.DOTween.Kill("blink");

        blockTop.DOLocalMoveY(437 - 6, 0.2f, true);
        blockDown.DOLocalMoveY(-340 - 6, 0.2f, true).OnComplete(ActiveFalse);
        button_home.DOLocalMoveY(-400, 0.1f);
        button_next.DOLocalMoveY(-400, 0.1f);
    }

    void ActiveFalse()
    {
        DG.Tweening.DOTween.Kill("blink");
        gameObject.SetActive(false);
    }

    void Home()
    {
        Dialog.C.SetSurvivalNext();
    }

    void Continue()
    {
        GameMaster.C.OnReset();
        Hide();
    }
}
