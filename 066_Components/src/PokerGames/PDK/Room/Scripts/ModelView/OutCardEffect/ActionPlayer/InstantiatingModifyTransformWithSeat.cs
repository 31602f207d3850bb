/*
 * Parents a spawned effect under the root for the model's seat and resets its local position and
 * rotation. Its scale is either the override or the prefab's own scale. The base class then
 * multiplies that scale by the card-count factor.
 */
using PDK;
using UnityEngine;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer
{
    public class InstantiatingModifyTransformWithSeat: InstantiatingPlayer
    {
        [SerializeField] [ArrayLabel("座位0", "座位1", "座位2", "座位3", "座位4")]
        private Transform[] transformRootForSeat;

        [SerializeField] private bool overrideScale;
        [SerializeField] private Vector3 scale;

        protected override GameObject ApplyTransformModify(GameObject gameObject, OutCardEffectModel model)
        {
            var effectTransform = gameObject.transform;
            // viewSeat cast to int indexes transformRootForSeat, so a root must exist for every
            // seat value used.
            effectTransform.SetParent(transformRootForSeat[(int) model.viewSeat], true);
            effectTransform.localPosition = Vector3.zero;
            effectTransform.localRotation = Quaternion.identity;
            effectTransform.localScale = overrideScale ? scale : prefab.transform.localScale;
            return gameObject;
        }
    }
}
