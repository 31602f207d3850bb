/*
 * Extension method that maps each DirectionType to a normalized anchor point. x runs from 0 at the
 * left to 1 at the right, and y from 0 at the bottom to 1 at the top.
 */
using UnityEngine;

public static class DirectionTypeHelper
{
    public static Vector2 ToAnchor(this DirectionType type) {
        switch(type){
            case DirectionType.Center:
                return new Vector2(0.5f, 0.5f);
            case DirectionType.Bottom:
                return new Vector2(0.5f, 0);
            case DirectionType.Left:
                return new Vector2(0f, 0.5f);
            case DirectionType.BottomLeft:
                return new Vector2(0f, 0f);
            case DirectionType.Top:
                return new Vector2(0.5f, 1f);
            case DirectionType.Right:
                return new Vector2(1f, 0.5f);
            case DirectionType.TopLeft:
                return new Vector2(0f, 1f);
            case DirectionType.TopRight:
                return new Vector2(1f, 1f);
            case DirectionType.BottomRight:
                return new Vector2(1f, 0f);   

        }
        // Any value without a case gets the centre (0.5, 0.5), the same as Center.
        return new Vector2(0.5f, 0.5f);
    }
}
