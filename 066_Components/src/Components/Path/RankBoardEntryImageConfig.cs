/*
 * An asset that maps each RankBoardEntryImageType to a texture. GetImageItem returns the first
 * item with the requested type and falls back to the Default item when no item has that type.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Components.Path
{
    [CreateAssetMenu(menuName = "ScriptableObject/比赛入口图案配置", fileName = "RankBoardEntryImageConfig")]
    public class RankBoardEntryImageConfig : ScriptableObject
    {
        [SerializeField] private RankBoardEntryImageItem[] items;

        public RankBoardEntryImageItem GetImageItem(RankBoardEntryImageType type)
        {
            var item = items.FirstOrDefault(i => i.Type == type);

            if (item == null)
            {
                // First throws InvalidOperationException if the array has no Default item either.
                item = items.First(i => i.Type == RankBoardEntryImageType.Default);
            }

            return item;
        }

        [Serializable]
        public class RankBoardEntryImageItem
        {
            public RankBoardEntryImageType Type;
            public Texture Texture;
        }
    }
}
