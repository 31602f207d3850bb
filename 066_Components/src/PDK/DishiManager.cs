/*
 * Activates one object per seat, indexed by the seat enum's integer value; showing a seat does not
 * hide the others, and Clear deactivates every one of them.
 */
using UnityEngine;
using GameBase;

namespace PDK
{
    public class DishiManager : MonoBehaviour
    {
        public GameObject[] DishiObjects;

        public void ShowDishi(TSeatType seat)
        {
            DishiObjects[(int)seat].SetActive(true);
        }

        public void Clear()
        {
            foreach(var dishi in DishiObjects)
            {
                dishi.SetActive(false);
            }
        }
    }
}
