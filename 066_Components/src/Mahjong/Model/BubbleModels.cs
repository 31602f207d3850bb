/*
 * Defines the serializable models that carry game state to the mahjong views, most tagged with
 * EventQueueMessage. TileCmd packs every tile action into one set of shared fields through static
 * Build factories. The matching Get*Args method unpacks it, so a command must be read by the
 * method for its own action. Tiles travel as TileDataList, a wrapper over TileData entries that
 * pair a tile code with optional context generated from that code. The selector's option struct
 * works out which actions are available from which plan lists are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameBase;
using UnityEngine;

namespace Mahjong.Model
{
    [Serializable]
    [EventQueueMessage("", "game.mahjong.view")]
    public class DiceModel
    {
        /// <summary>
        /// Selects the branch DiceView.UpdateModel takes: Clear hides the roll button and dice,
        /// Request shows the button bound to onRoll, and Roll plays the dice animation for wind
        /// with points.
        /// </summary>
        public enum Action
        {
            Clear,
            Request,
            Roll,
        }

        public Action action;

        /// <summary>
        /// DiceView invokes this when the roll button is clicked after a Request; a null value
        /// makes the click do nothing.
        /// </summary>
        public System.Action onRoll;

        public WindDirection wind;

        public int[] points;

        /// <summary>
        /// When true, DiceView skips the Roll animation and reports zero time.
        /// </summary>
        public bool isHistory;
    }

    [Serializable]
    [EventQueueMessage("", "game.mj.view")]
    public class TileBubbleModel
    {
        public WindDirection wind;

        /// <summary>
        /// TileBubblesView matches this case-insensitively against the bubble ids of the given
        /// wind; a wind outside the first four values, or an id with no match, only writes a log
        /// line.
        /// </summary>
        public string id;

        /// <summary>
        /// Forwarded to the bubble's effect: tileCodes is used only when that effect is an
        /// ActionTileFx, and spriteKey only when it is an ActionSpriteFx.
        /// </summary>
        public int[] tileCodes;

        public string spriteKey;

        public Action onComplete;

        /// <summary>
        /// When set, every bound bubble's effect is stopped and the other fields are ignored.
        /// </summary>
        public bool isReset;
    }

    [Serializable]
    [EventQueueMessage("", "game.mahjong.view")]
    public class TileModel
    {
        public bool isReset;
        public bool isHistory;
        public TileCmd cmd;
    }

    /// <summary>
    /// A flat command in which each Build factory fills only the fields its action needs. The
    /// fields wind, wind2, drawIndex and drawIndex2 mean different things per action, so always
    /// read a command with the Get method that matches its action.
    /// </summary>
    [Serializable]
    public class TileCmd
    {
        public TileAction action;
        public int totalTileCount;
        public bool isStack;
        /// <summary>
        /// Defaults to true, so commands built without a canSelfPlay argument keep it true.
        /// </summary>
        public bool canSelfPlay = true;
        public int drawIndex;
        /// <summary>
        /// Only the deal command sets this second index, from remainTileIdex.
        /// </summary>
        public int drawIndex2;
        public WindDirection wind;
        /// <summary>
        /// The second wind is the start wind for Deal, the loser for Win and the winner for
        /// ShowHand.
        /// </summary>
        public WindDirection wind2;
        public TileDataList tileDataList;
        public GangInfo.Type gangbuType;

        public static TileCmd BuildMakeWallCmd(WindDirection dealerWind, int totalTileCount)
        {
            return new TileCmd
            {
                action = TileAction.MakeWalls,
                wind = dealerWind,
                totalTileCount = totalTileCount,
            };
        }

        public static TileCmd BuildDealCmd(WindDirection dealerWind, WindDirection startWind, int drawStackIndex, 
            int remainTileIdex, TileDataList selfTileDataList)
        {
            return new TileCmd
            {
                action = TileAction.Deal,
                wind = dealerWind,
                wind2 = startWind,
                drawIndex = drawStackIndex,
                drawIndex2 = remainTileIdex,
                tileDataList = selfTileDataList,
            };
        }

        /// <summary>
        /// isStack is derived from the list size, so a draw of two or more tiles is flagged as a
        /// stack; tileDataList must not be null because its Count is read here.
        /// </summary>
        public static TileCmd BuildDrawCmd(WindDirection toWind, TileDataList tileDataList, int drawIndex, bool canSelfPlay)
        {
            return new TileCmd
            {
                action = TileAction.Draw,
                wind = toWind,
                tileDataList = tileDataList,
                drawIndex = drawIndex,
                isStack = tileDataList.Count > 1,
                canSelfPlay = canSelfPlay,
            };
        }

        public static TileCmd BuildDiscardCmd(WindDirection handWind, TileDataList tileDataList, bool canSelfPlay)
        {
            return new TileCmd
            {
                action = TileAction.Discard,
                wind = handWind,
                tileDataList = tileDataList,
                canSelfPlay = canSelfPlay,
            };
        }

        public static TileCmd BuildMakeGroupCmd(TileAction action, WindDirection handWind, TileData comeTileData, 
            TileDataList fellowTileDataList = null, GangInfo.Type gangbuType = GangInfo.Type.None)
        {
            // A missing fellow list is treated as empty, so the group then holds only the incoming
            // tile.
            fellowTileDataList = fellowTileDataList ?? TileDataList.Empty();
            // The incoming tile is stored first, and GetMakeGroupArgs relies on that to split it
            // back out; e.g. an incoming code 5 with fellows 5,5 gives the list 5,5,5, and the
            // args get 5 plus 5,5.
            var tdList = TileDataList.MakeList(new TileData[]{comeTileData}.Concat(fellowTileDataList).ToArray());
            return new TileCmd
            {
                action = action,
                wind = handWind,
                tileDataList = tdList,
                gangbuType = gangbuType,
            };
        }

        public static TileCmd BuildWinCmd(WindDirection winnerWind, WindDirection loserWind, TileDataList winTileDataList)
        {
            return new TileCmd
            {
                action = TileAction.Win,
                wind = winnerWind,
                wind2 = loserWind,
                tileDataList = winTileDataList,
            };
        }

        public static TileCmd BuildShowHandCmd(WindDirection handWind, WindDirection winner, TileDataList tileDataListWithoutWinTiles)
        {
            return new TileCmd
            {
                action = TileAction.ShowHand,
                wind = handWind,
                wind2 = winner,
                tileDataList = tileDataListWithoutWinTiles,
            };
        }

        public static TileCmd BuildArrangeWindCmd(WindDirection handWind)
        {
            return new TileCmd
            {
                action = TileAction.ArrangeWind,
                wind = handWind
            };
        }

        public MakeWallArgs GetMakeWallArgs()
        {
            return new MakeWallArgs
            {
                dealerWind = wind,
                totalTileCount = totalTileCount
            };
        }

        public DealArgs GetDealArgs()
        {
            return new DealArgs
            {
                dealerWind = wind,
                startWind = wind2,
                drawStackIndex = drawIndex,
                remainTileIndex = drawIndex2,
                selfTileDataList = tileDataList
            };
        }

        public DrawArgs GetDrawArgs()
        {
            // needArrange is false only for a single-tile draw to East with canSelfPlay false.
            // East drawing one tile with canSelfPlay false gives false, South drawing one tile
            // gives true, and any multi-tile draw gives true.
            var needArrange = true;
            if (tileDataList.Count == 1)
            {
                needArrange = (wind != WindDirection.East || canSelfPlay); 
            }
            return new DrawArgs
            {
                drawIndex = drawIndex,
                isStack = isStack,
                toWind = wind,
                tileDataList = tileDataList,
                needArrange = needArrange
            };
        }

        /// <summary>
        /// For discards, needArrange simply mirrors canSelfPlay.
        /// </summary>
        public DiscardArgs GetDiscardArgs()
        {
            return new DiscardArgs
            {
                handWind = wind,
                tileDataList = tileDataList,
                needArrange = canSelfPlay
            };
        }

        /// <summary>
        /// Needs at least one tile: index 0 becomes the incoming tile, and the rest are copied into
        /// a new fellow list.
        /// </summary>
        public MakeGroupArgs GetMakeGroupArgs()
        {
            return new MakeGroupArgs
            {
                action = action,
                handWind = wind,
                comeTileData = tileDataList[0],
                fellowTileDataList = TileDataList.MakeList(tileDataList.Skip(1).ToArray()),
                gangbuType = gangbuType
            };
        }

        public WinArgs GetWinArgs()
        {
            return new WinArgs
            {
                winnerWind = wind,
                loserWind = wind2,
                winTileDataList = tileDataList,
            };
        }

        public ShowHandArgs GetShowHandArgs()
        {
            return new ShowHandArgs
            {
                handWind = wind,
                winnerWind = wind2,
                tileDataListWithoutWinTiles = tileDataList
            };
        }

        public ArrangeWindArgs GetArrangeWindArgs()
        {
            return new ArrangeWindArgs
            {
                handWind = wind
            };
        }
    }

    // 客户端内部使用的牌数据结构
    // 替换不再使用的tileCodes:int[]， 和 内部使用的tileList:List<Tile>
    [Serializable]
    public class TileData
    {
        public int code;

        // optional, like costId , can add other context here
        // 根据code生成的context数据增加到数组中
        public object context;

        /// <summary>
        /// context is null when no generator is given; otherwise it is the generator's result for
        /// this code.
        /// </summary>
        public static TileData Make(int tileCode, Func<int, object> contextGenFunc)
        {
            return new TileData {code = tileCode, context = contextGenFunc?.Invoke(tileCode)};
        }
    }

    /// <summary>
    /// Unity serializes this wrapper through its private array. The first MakeList stores the
    /// caller's array itself, so later writes to that array show through the list.
    /// </summary>
    [Serializable]
    public class TileDataList : IEnumerable<TileData>
    {
        [UnityEngine.SerializeField]
        private TileData[] _arr;

        public static TileDataList MakeList(TileData[] tileDataArr)
        {
            return new TileDataList{_arr = tileDataArr};
        }

        /// <summary>
        /// Builds one TileData per code, in order, with the same context rule as TileData.Make.
        /// </summary>
        public static TileDataList MakeList(int[] tileCodes, Func<int, object> contextGenFunc)
        {
            var instance = new TileDataList();
            instance._arr = new TileData[tileCodes.Length];
            for (int i = 0; i < tileCodes.Length; i++)
            {
                var tileCode = tileCodes[i];
                var data = new TileData { code = tileCode, context = contextGenFunc?.Invoke(tileCode) };
                instance._arr[i] = data;
            }
            return instance;
        }

        public static TileDataList Empty()
        {
            return new TileDataList{_arr = new TileData[]{}};
        }

        /// <summary>
        /// Builds a new array on every access; e.g. tiles with codes 3 and 7 give a fresh int[]
        /// {3,7} each time.
        /// </summary>
        public int[] TileCodes => _arr.Select((data) => data.code).ToArray();

        public TileData this[int index] => _arr[index];

        public int Count => _arr.Length;

        public TileDataList Clone()
        {
            return new TileDataList
            {
                _arr = SysImport.ArrayCopy(_arr)
            };
        }

        public void Shuffle()
        {
            // Orders the tiles by a fresh random key per tile and stores the result as a new
            // array; the previous array, which MakeList may share with a caller, keeps its order.
            _arr = _arr.OrderBy(x => UnityEngine.Random.value).ToArray();
        }

        /// <summary>
        /// Both enumerators walk the array in its current order.
        /// </summary>
        public IEnumerator<TileData> GetEnumerator()
        {
            foreach(var x in _arr) yield return x;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach(var x in _arr) yield return x;
        }
    }

    [Serializable]
    [EventQueueMessage("", "game.mahjong.view")]
    public class TileSelectorModel
    {
        /// <summary>
        /// Nullable, which gives a third state besides true and false.
        /// </summary>
        public bool? canPlay;
        public SelectOption selectOption;
        public bool cancelSelectOption;
        public Action<int> onDiscard;
        public Action closeOpBarCallback;

        [Serializable]
        public struct SelectOption
        {
            public bool canPeng;
            public bool canWin;
            public List<int[]> eatPlans;
            public List<GangInfo> gangPlans;
            public List<GangInfo> buPlans;
            public Action onPeng;
            public Action<int[]> onEat;
            public Action<TileAction, GangInfo.Type, int> onGangBu;
            public Action onWin;
            public Action onCancel;

            /// <summary>
            /// Each canXxx is true only for a non-null, non-empty plan list, and each
            /// hasMultipleXxx only for more than one plan; e.g. two eat plans make canEat and
            /// hasMultipleEatPlans both true.
            /// </summary>
            public bool canEat => eatPlans != null && eatPlans.Count > 0;
            public bool hasMultipleEatPlans => canEat && eatPlans.Count > 1;
            public bool canGang => gangPlans != null && gangPlans.Count > 0;
            public bool hasMultipleGangPlans => canGang && gangPlans.Count > 1;
            public bool canBu => buPlans != null && buPlans.Count > 0;
            public bool hasMultipleBuPlans => canBu && buPlans.Count > 1;

            /// <summary>
            /// True when nothing is offered, e.g. canPeng and canWin false and every plan list null
            /// or empty.
            /// </summary>
            public bool IsEmpty => !(canPeng || canWin || canEat || canGang || canBu);
        }
    }

    [Serializable]
    [EventQueueMessage("", "game.mahjong.view")]
    public class GameOverModel
    {
        public WindDirection winnerWind;
        public bool isDrawGame;
        public Action callback;
    }
}
