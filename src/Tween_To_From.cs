/*
 * Two seconds after Start, sets this object's tween to run from SpriteUi_From's local x and y to
 * SpriteUi_To's local x and y. The z values of both ends stay as they were.
 */
using UnityEngine;

public class Tween_To_From : MonoBehaviour
{

    public TweenPosition Tweenpos;
    public UISprite SpriteUi_To;
    public UISprite SpriteUi_From;

    // Use this for initialization
    void Start()
    {
        Invoke("Wait", 2f);
    }

    void Wait()
    {
        // The component is fetched only here, so until Wait runs the field holds whatever the
        // inspector assigned.
        Tweenpos = GetComponent<TweenPosition>();

        Vector3 currentPosTo = SpriteUi_To.transform.localPosition;
        Vector3 currentPosFrom = SpriteUi_From.transform.localPosition;

       
            Tweenpos.to.x = currentPosTo.x;
       
            Tweenpos.to.y = currentPosTo.y;
       
            Tweenpos.from.x = currentPosFrom.x;

            Tweenpos.from.y = currentPosFrom.y;
    }
}
