/*
 * Serializable data for one game action: scene and action keys, objects for when thrown and when
 * on the desktop, effect objects, and a total time.
 */
using System;
using Nornerio.CoreData.StoredItem.Extends.GameAction;
using UnityEngine;
using Object = UnityEngine.Object;

namespace PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect
{
    [Serializable]
    public class GameActionGroup
    {
        public StoredGameActionScene scene;

        public StoredGameAction action;
        public Object whenThrow;
        public Object whenOnDesktop;
        public Object[] effects;
        public float timeAll;
    }
}
