/*
 * Pairs a hint Text with an optional parent object that is toggled in its place.
 */
namespace Components.Register
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    [Serializable]
    public class THintItem
    {
        public Text Hint;
        public GameObject Parent;
    }
}
