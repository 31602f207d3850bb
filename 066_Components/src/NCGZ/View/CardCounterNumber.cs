/*
 * Label parts that CardCounter positions and toggles: the count text and its two alternative
 * backgrounds.
 */
using UnityEngine;

namespace NCGZ.View
{
    public class CardCounterNumber : MonoBehaviour
    {
        [SerializeField]
        public SpriteRenderer Background = null;

        [SerializeField]
        public SpriteRenderer Background2 = null; //这是墩的独属效果

        [SerializeField]
        public TextMesh textPrefab;
    }
}
