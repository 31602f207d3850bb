/*
 * Shows a number with one image per digit, filling from the last image leftward; digits beyond the
 * image count are dropped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MahjongGames.NCMJ.View
{
    public class NumImage : MonoBehaviour
    {

        [SerializeField] UnityEngine.UI.Image[] Images;
        [Tooltip("和对应的数字对应的图片")] [SerializeField] Sprite[] numSprites;

        public void SetNum(int num)
        {
            int tempNum = num;
            for (int i = Images.Length - 1; tempNum != 0 && i >= 0; tempNum /= 10, i--)
            {
                Images[i].sprite = GetImage(tempNum % 10);
                Images[i].gameObject.SetActive(true);
            }
            //目前数量图片应该至少有个2个，在一个为0的时候就多加了一个0
            if (num < 10)
            {
                Images[0].gameObject.SetActive(false);
            }
        }


        Sprite GetImage(int num)
        {
            return numSprites[num];
        }
    }
}
