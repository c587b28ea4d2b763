/*
 * Makes this object's tween start from a UISprite's position. The chosen axis of
 * TweenPosition.from takes the sprite's local value, and then the object moves to the sprite's
 * position.
 */
using UnityEngine;

public class Tween_From : MonoBehaviour
{
    
    public TweenPosition Tweenpos;
    public UISprite SpriteUi;
    public Position change;
    public enum Position { x, y, z };

    // Use this for initialization
    void Start()
    {

        Tweenpos = GetComponent<TweenPosition>();

        Vector3 currentPos = SpriteUi.transform.localPosition;

        if (change == Position.x)
        {
            Tweenpos.from.x = currentPos.x;
        }
        else if (change == Position.y)
        {
            Tweenpos.from.y = currentPos.y;
        }
        else if (change == Position.z)
        {
            Tweenpos.from.z = currentPos.z;
        }

        // Copies all three axes here, not just the chosen one.
        transform.localPosition = currentPos;

    }
    

}
