/*
 * Serializable theme: a name plus one material list per ZiPaiCardSize, indexed by the size's
 * integer value, as SwithTheme reads it.
 */
using System;
using UnityEngine;

namespace Components.Card
{
    [Serializable]
    public class ZiPaiCardTheme
    {
        [Serializable]
        public class CardSizeMaterialConfig
        {
            public Material[] Mats;
        }
        public string Name;

        [ArrayLabel(typeof(ZiPaiCardSize))]
        public CardSizeMaterialConfig[] Configs;
    }
}
