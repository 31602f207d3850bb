/*
 * Before cards enter the area it listens to, moves an out-card root and an optional error marker
 * according to how many rows the hand area's linear layout needs for its current card count.
 * Offsets come from the config entry with that row count and are added to positions recorded in
 * Awake, so repeated calls do not pile up offsets.
 */
using Components.Card.Layout;
using UnityEngine;

namespace Components.Card
{
    public class OutCardLayoutChanger : CardAreaListener
    {
        [SerializeField]
        private CardArea handArea;
        [SerializeField]
        private Transform outArea;
        [SerializeField]
        private Transform selfThrowErrorRoot;
        
        [SerializeField]
        private RowLayout[] config = new RowLayout[]
        {
            new RowLayout
            {
                RowCount = 1,
            },
            new RowLayout
            {
                RowCount = 2,
            }
        };

        /// <summary>
        /// Static, so every instance shares these and the last Awake with assigned transforms sets
        /// them.
        /// </summary>
        private static Vector3 throwErrorRawPos;
        private static Vector3 outCardRootRawPos;

        private void Awake()
        {
            if (selfThrowErrorRoot != null)
            {
                throwErrorRawPos = selfThrowErrorRoot.position;
            }

            if (outArea != null)
            {
                outCardRootRawPos = outArea.position;
            }
            
        }

        public override void OnCardsPreIn(CardListObject currentCards, CardListObject inCards)
        {
            if (handArea == null || outArea == null)
            {
                return;
            }
            // Only a LinearLayout reports a row count; any other layout leaves positions
            // untouched.
            if (!(handArea.safeLayout is LinearLayout linear))
            {
                return;
            }
            
            var rowCount = linear.CalcRowCount(handArea.Cards.Count);
            // The first entry with the same row count applies; a count with no entry leaves both
            // positions as they are. Example: a hand needing 2 rows uses the second default
            // entry's offsets.
            foreach (var r in config)
            {
                if (r.RowCount == rowCount)
                {
                    outArea.position = outCardRootRawPos + r.OutCardRootOffset;
                    if (selfThrowErrorRoot != null)
                    {
                        selfThrowErrorRoot.position = throwErrorRawPos + r.ThrowErrorOffset;
                    }
                    break;
                }
            }
        }
        
        [System.Serializable]
        private struct RowLayout
        {
            public int RowCount;
            public Vector3 OutCardRootOffset;
            public Vector3 ThrowErrorOffset;
        }
    }
}
