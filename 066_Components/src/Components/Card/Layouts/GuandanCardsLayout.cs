/*
 * Lays out Guandan hand cards as columns, one per groupId, centred around offsetAll. Within a
 * column each card steps by offsetInGroup. Columns of more than four cards can place equal-value
 * cards side by side in pairs, fanned by a rotation around Y, and the column after such a group is
 * shifted by one extra in-group step. Results are returned in the index order of the input list.
 */
using System.Linq;
using UnityEngine;

namespace Components.Card.Layouts
{
    public class GuanDanCardsLayout : CardsLayout
    {
        [SerializeField]
        private float CardScale = 1.0f;

        [SerializeField]
        private UnityEngine.Vector3 offsetOfGroup = new Vector3(0.5f, 1f, 0f);
        
        [SerializeField]
        private UnityEngine.Vector3 offsetInGroup = new Vector3(-0.2f, -0.1f, 0.4f);
        
        [SerializeField]
        private UnityEngine.Vector3 offsetAll;
        
        [SerializeField]
        private UnityEngine.TextAlignment sameColorAlignment = UnityEngine.TextAlignment.Center; 

        [SerializeField] private bool pairDropDown; // 对子下沉
        /// <summary>
        /// Degrees of Y rotation per horizontal slot away from the alignment point.
        /// </summary>
        [SerializeField] private float rowOffsetAngle = 2;
        [SerializeField] private Vector2 rotationPivot = Vector3.zero; // x-> axis(d=>z) z-> height(d=>0)
        [SerializeField] private bool enableHorizontalPair = true;

        public override TransformData[] Calculate(CardListObject cards)
        {
            // Groups keep the order in which their first card appears in cards. cards[0] is read
            // for size, so the list must not be empty.
            var cardGroups = cards.GroupBy(c => c.ValueInCards.groupId).Select(g => g.ToArray()).ToArray();
            var transformDatas = new TransformData[cards.Count];

            var size = cards[0].size * CardScale;
            var groupOffset = ExpandedVector.Mul(size, offsetOfGroup);
            var inGroupOffset = ExpandedVector.Mul(size, offsetInGroup);
            var pivot = rotationPivot.Approximately(Vector2.zero) ? Vector3.zero : new Vector3(rotationPivot.x * size.x, 0, (rotationPivot.y + 0.05f) * size.z) * CardScale;
            // Shifts the start left by half the span of all columns to centre them; four columns
            // start at -1.5 group steps.
            var p = offsetAll.AddX((cardGroups.Length - 1) * groupOffset.x * -0.5f);
            // Indexed by sub-group size minus one, so it covers singles and pairs. Center shifts a
            // pair by half a slot each way, Left puts the pair at slots 1 and 0, and Right puts it
            // at 0 and -1.
            var samecolorAlignments = sameColorAlignment == TextAlignment.Center ? new[] { 0f, 0.5f } : sameColorAlignment == TextAlignment.Left ? new[] { 0f, 1 } : new[] { 0f, 0 };
            var sameGroupingFactor = sameColorAlignment == TextAlignment.Center ? 0.5f : sameColorAlignment == TextAlignment.Left ? 0f : 1f;
            var padOffset = sameGroupingFactor * inGroupOffset.x;
            for (int i = 0; i < cardGroups.Length; i++)
            {
                var group = cardGroups[i];
                var enableThisGroupPair = group.Length > 4 && enableHorizontalPair;
                // With pairDropDown, pairs are ordered before singles; otherwise sub-groups keep
                // their first-appearance order.
                var pairSubGroups = enableThisGroupPair
                    ? pairDropDown ? group.GroupBy(c => c.Value).Select(g => g.ToArray()).OrderByDescending(g => g.Length).ToArray()
                            : group.GroupBy(c => c.Value).Select(g => g.ToArray()).ToArray()
                    : group.Select(c => new [] { c }).ToArray();

                if (enableThisGroupPair)
                {
                    p = p.AddX(padOffset);
                }
                var indexOffset = 0;
                for (int j = 0; j < pairSubGroups.Length; j++)
                {
                    var subGroup = pairSubGroups[j].ToArray();
                    for (int k = 0; k < subGroup.Length; k++)
                    {
                        // x comes from the column and the slot within a pair, y from the card's
                        // running index in the column, and z from the sub-group index, so both
                        // cards of a pair share one z step.
                        var position = new Vector3(i * groupOffset.x + (samecolorAlignments[subGroup.Length - 1] - k) * inGroupOffset.x, i * groupOffset.y + indexOffset++ * inGroupOffset.y,  j * inGroupOffset.z) + p;
                        var rotation = (samecolorAlignments[subGroup.Length - 1] - k) * rowOffsetAngle;
                        // IndexOf maps each card back to its slot in the input order.
                        transformDatas[cards.IndexOf(subGroup[k])] = new TransformData
                        {
                            position = Mathf.Approximately(rotation, 0) || pivot == Vector3.zero
                                ? position
                                : RotatePoint(position, Vector3.up, position + pivot, rotation),
                            scale = Vector3.one * CardScale,
                            rotation = Quaternion.Euler(0, rotation, 0),
                        };
                    }
                }

                if (enableThisGroupPair)
                {
                    p = p.AddX(inGroupOffset.x - padOffset);
                }
            }
            return transformDatas;
        }

        private static Vector3 RotatePoint(Vector3 point, Vector3 axis, Vector3 center, float angleInDegree)
        {
            var direction = point - center; 
            direction = Quaternion.AngleAxis(angleInDegree,  axis) * direction;
            return direction + center;
        }
    }
}
