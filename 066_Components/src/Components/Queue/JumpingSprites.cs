/*
 * Drives a row of avatar images. One setter starts or stops each image's Animator with a staggered
 * delay. The other colours the first N images as occupied and the rest as empty. The two setters
 * share only the imgAvatars array and can be called in any order.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.Queue
{
    public class JumpingSprites : MonoBehaviour
    {
        [SerializeField] private Color cNoPerson;
        [SerializeField] private Color cHavePerson;

        [SerializeField] private Image[] imgAvatars;

        public bool Jumping
        {
            set
            {
                // 为每个精灵设置不同的等待时间，使其错开跳动
                for (int i = 0; i < imgAvatars.Length; i++)
                {
                    var anim = imgAvatars[i].GetComponent<Animator>();
                    // The delay grows by 1.5 per slot, so the third image (i = 2) gets 4.5.
                    anim.SetFloat("wait", (1 + i) * 1.5f );

                    if (value)
                    {
                        anim.SetTrigger("start");
                    }
                    else
                    {
                        anim.SetTrigger("stop");
                    }
                }
            }
        }

        public int ActiveNum
        {
            set
            {
                for (int i = 0; i < imgAvatars.Length; i++)
                {
                    var img = imgAvatars[i];
                    // A value of 0 marks no image as occupied, and any value at or above the array
                    // length marks all of them.
                    img.color = (i < value) ? cHavePerson : cNoPerson;
                }
            }
        }
    }
}
