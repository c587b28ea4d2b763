/*
 * Pins one axis of the TweenPosition on this object to the object's starting local position. That
 * axis then stays still while the tween moves the other axes.
 */
using UnityEngine;

public class Tween_Both : MonoBehaviour
{

    public TweenPosition Tweenpos;
    public Position change;
    public enum Position { x, y, z };

    // Use this for initialization
    void Start()
    {
        Tweenpos = GetComponent<TweenPosition>();

        Vector3 currentPos = transform.localPosition;

        // Example: with change = y and localPosition.y = 50, both from.y and to.y become 50.
        if (change == Position.x)
        {
            Tweenpos.to.x = currentPos.x;
            Tweenpos.from.x = currentPos.x;
        }
        else if (change == Position.y)
        {
            Tweenpos.to.y = currentPos.y;
            Tweenpos.from.y = currentPos.y;
        }
        else if (change == Position.z)
        {
            Tweenpos.to.z = currentPos.z;
            Tweenpos.from.z = currentPos.z;
        }
    }


}
