/*
 * Routes text to one of several BubbleView instances by index, with tShow as the default display
 * time, and can wait for a time that is only known later.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace Components.UI
{
    public class BubbleViewHub : MonoBehaviour
    {
        [SerializeField] private float tShow;
        public BubbleView[] bubbles;

        public float DefaultShowTime => tShow;

        public void ShowBubble(int index, string info)
        {
            ShowBubble(index, info, tShow, null);
        }

        public async void ShowBubble(int index, string info, float time, Task<float> timeTask = null)
        {
            BubbleView bv = bubbles[index];
            // When timeTask is given, the bubble is updated only after it completes, and its
            // result replaces time.
            bv.showText(info, timeTask == null ? time : await timeTask);
        }

        public void HideAll(float time)
        {
            TypeUtility.ForEach(bubbles, x => x.hideText(time));
        }
    }
}
