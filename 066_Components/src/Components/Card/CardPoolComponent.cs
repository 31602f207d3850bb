/*
 * Holds a CardPool that other components can be bound to.
 */
using UnityEngine;

namespace Components.Card
{
    /// <summary>
    /// 提供给其他需要设置CardPool的地方去绑定的统一物件
    /// </summary>
    public class CardPoolComponent : MonoBehaviour
    {
        public CardPool pool;

    }
}
