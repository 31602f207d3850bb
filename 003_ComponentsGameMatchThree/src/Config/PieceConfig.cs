/*
 * Per-cell piece setting: Defined keeps DefinedType, and Random lets LevelMapCreator draw a type
 * and reroll it to break starting matches.
 */
using System;
using Components.Game.MatchThree.LevelData;

namespace Components.Game.MatchThree.Config
{
    public enum PieceConfigType
    {
        Defined = 0,
        Random = 1
    }

    [Serializable]
    public class PieceConfig
    {
        public PieceConfigType PieceConfigType;
        public PieceType DefinedType;
    }
}
