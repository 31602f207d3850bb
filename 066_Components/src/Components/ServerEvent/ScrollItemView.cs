/*
 * Fills one ring slot. It reparents the item's content under Root, shows its name, scales Root,
 * wires the click button to the item's action and, when an Animator is present, enables it only if
 * the item asks for animation.
 */
using UnityEngine;
using Components.UI;
using UnityEngine.Events;

namespace Components.ServerEvent
{
    public class ScrollItemView : MonoBehaviour
    {
        public FlagView Name; //物体名称
        public Transform Root;
        public FlagView clickBtn;
        public Animator animator;

        public void UpdateView(ScrollItem item, float scale)
        {
            // Passing false keeps the content's local position, rotation and scale relative to
            // Root.
            item.trans.SetParent(Root, false);
            Name.Show(item.name);
            Root.localScale = Vector3.one * scale;
            clickBtn.SetSingleListener(new UnityAction(() => { item?.onClick?.Invoke(); }));
            if (animator != null)
            {
                animator.enabled = item.triggerAnim;
                if (item.triggerAnim)
                {
                    // Toggling the object off and on makes the Animator start again from its entry
                    // state.
                    gameObject.SetActive(false);
                    gameObject.SetActive(true);
                }
            }
        }
    }
}
