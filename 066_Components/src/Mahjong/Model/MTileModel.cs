/*
 * Argument structs for tile model steps, named after most TileAction members. Each holds the
 * winds, indexes and tile lists that one step needs. MakeGroupArgs carries its own TileAction, so
 * one struct can describe several group actions.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Mahjong.Model
{ 
    public struct MakeWallArgs
    {
        /// <summary>
        /// WindDirection.South is 0, so a default struct has dealerWind = South, not NONE or
        /// OnWall.
        /// </summary>
        public WindDirection dealerWind;
        public int totalTileCount;
    }

    public struct DealArgs
    {
        public WindDirection dealerWind;
        public WindDirection startWind;
        public int drawStackIndex;
        public int remainTileIndex;
        public TileDataList selfTileDataList;
    }

    public struct DrawArgs
    {
        public int drawIndex;           // 摸那个牌堆的时候使用
        public bool isStack;            // 摸自己那个牌堆的时候使用
        public WindDirection toWind;
        public TileDataList tileDataList;
        public bool needArrange;
    }

    public struct DiscardArgs
    {
        public WindDirection handWind;
        public TileDataList tileDataList;
        public bool needArrange;
    }

    public struct MakeGroupArgs
    {
        /// <summary>
        /// A default MakeGroupArgs reads as Unknown here, because Unknown is the zero member of
        /// TileAction.
        /// </summary>
        public TileAction action;
        public WindDirection handWind;          // 打牌的来源
        public TileData comeTileData;           // 那张牌过来的
        public TileDataList fellowTileDataList; // 一组的其他牌
        public GangInfo.Type gangbuType;        //明杠暗杠 or 补杠
    }

    public enum TileAction
    {
        Unknown,
        MakeWalls,      // 开始时的牌墙。补花看作明缸
        Deal,           // 发牌
        Draw,           // 摸牌
        Discard,        // 打牌
        Peng,
        Eat,
        Gang,           // 补杠，明杠，暗杠都是杠
        Bu,
        Win,
        ShowHand,       // 显示其他人牌
        ArrangeWind,    // 重按风位理牌
    }

    public struct WinArgs
    {
        /// <summary>
        /// Like other WindDirection fields, both winds default to South (0) unless they are set
        /// explicitly.
        /// </summary>
        public WindDirection winnerWind;
        public WindDirection loserWind;// 点炮自摸确定
        public TileDataList winTileDataList;
    }

    public struct ShowHandArgs
    {
        public WindDirection handWind;
        public WindDirection winnerWind;
        public TileDataList tileDataListWithoutWinTiles;
    }

    public struct ArrangeWindArgs
    {
        public WindDirection handWind;
    }
}
