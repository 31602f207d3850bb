/*
 * Base for per-seat flag views. Init fills vFlags with one FlagView per player child, found at
 * viewPath unless a subclass overrides GetFlagView. Show applies the entries at one value index
 * from the parallel arrays. Each array applies on its own, and only when the value is within its
 * length. Example: value 1, with boolActive of length 2 and an empty sInfo, sets visibility from
 * boolActive[1] and leaves the text unchanged.
 */
using Unity;
using UnityEngine;
using Components;
using Components.UI;
using Components.PlayerInfo;

namespace Common.GameModel.Flag.View
{
    public abstract class FlagViewHub<T> : ModelingViewInTime<T>, IPlayerInfoSubView
    {
        [Header("人物信息归一化的初始化：")]
        [SerializeField] string viewPath = string.Empty;

        [Header("index")]
        [SerializeField] private FlagView[] vFlags;

        [Header("value")]
        [SerializeField] bool[] boolActive;
        [SerializeField] string[] sInfo;
        [SerializeField] Sprite[] spInfo;
        [SerializeField] Color[] cInfo;

        protected FlagView[] VFlags => vFlags;
        protected virtual FlagView GetFlagView(Transform trans, int i)
        {
            return trans.GetChild(i).Find(viewPath)?.GetComponent<FlagView>();
        }

        protected void Show(int index, int value)
        {
            // Seat indices past the flag count are ignored.
            if (index >= vFlags.Length)
            {
                return;
            }

            if (value < boolActive.Length)
            {
                vFlags[index].Show(boolActive[value]);
            }

            if (value < sInfo.Length)
            {
                vFlags[index].Show(sInfo[value], false);
            }

            if (value < spInfo.Length)
            {
                vFlags[index].Show(spInfo[value]);
            }

            if (value < cInfo.Length)
            {
                vFlags[index].Show(cInfo[value]);
            }
        }

        public virtual void Init(Transform trans, int playerCount)
        {
            vFlags = new FlagView[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                vFlags[i] = GetFlagView(trans, i);
            }
        }
    }
}
