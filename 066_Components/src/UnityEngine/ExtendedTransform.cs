namespace UnityEngine
{
    public static class ExtendedTransform
    {
        /// <summary>
        /// The anchored position of a RectTransform; a plain Transform gives its local x and y.
        /// </summary>
        public static Vector2 GetAnchoredPosition(this Transform transform)
        {
            return transform is RectTransform rt ? rt.anchoredPosition : (Vector2)transform.localPosition;
        }

        public static void SetAnchoredPosition(this Transform transform, Vector2 position)
        {
            if (transform is RectTransform rt)
                rt.anchoredPosition = position;
            else
                transform.localPosition = new Vector3(position.x, position.y, transform.localPosition.z);
        }
    }
}
