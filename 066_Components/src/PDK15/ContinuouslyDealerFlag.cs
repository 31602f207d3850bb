/*
 * Shows the consecutive-dealer count and sets the Animator's integer "Level" to 2 for counts above
 * 1, otherwise to 1, so 0 and negative counts also give level 1.
 */
using GameBase;
using UnityEngine;
namespace PDK15
{
    //连庄标记
    public class ContinuouslyDealerFlag : MonoBehaviour
    {
        [SerializeField]
        DigitSprite m_NumText;
        
        public void SetDealerCount(int count)
        {
            m_NumText.Value = count;
            GetComponent<Animator>().SetInteger("Level", GetLevel(count));
        }
        private int GetLevel(int count)
        {
            if(count > 1)
            {
                return 2;
            }
            return 1;
        }
    }
}
