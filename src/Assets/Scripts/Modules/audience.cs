/*
 * Switches the sprite among four variants named after the GameObject plus a digit: left 1, right
 * 2, joy 3, sadness 4. For example, an object named fan shows fan3 when a collider enters its
 * trigger.
 */
using UnityEngine;

public class audience : MonoBehaviour
{
    private UISprite sp;

    void Awake()
    {
        sp = GetComponent<UISprite>();
    }

    void OnTriggerEnter(Collider other)
    {
        OnChangeJoy();
    }

    public void OnChangeLeft()
    {
        Change(1);
    }

    public void OnChangeRight()
    {
        Change(2);
    }

    public void OnChangeJoy()
    {
        Change(3);
    }

    public void OnChangeSadness()
    {
        Change(4);
    }

    void Change(int input)
    {
        sp.spriteName = gameObject.name + input;
    }
}
