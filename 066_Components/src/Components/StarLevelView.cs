/*
 * Shows a star level by activating the first starCount star objects and hiding the rest; a count
 * of zero hides the whole view instead. A count above the array length shows every star, and a
 * negative count keeps the view visible with all stars hidden.
 */
using UnityEngine;

namespace Components
{
    public class StarLevelView : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] stars;

        public void UpdateView(int starCount)
        {
            if (starCount == 0)
            {
                this.gameObject.SetActive(false);
                return;
            }

            this.gameObject.SetActive(true);

            for (int i = 0; i < stars.Length; ++i)
            {
                stars[i].SetActive(i < starCount);
            }
        }
    }

}
