/*
 * Turns TileModel commands into mahjong table animation. UpdateModel sends each model, by its
 * action, to a Play method. That method starts a coroutine which moves Tile objects between the
 * walls, hands, discards and groups held by the TileManager singleton, and it returns how long the
 * step should be given. History models (isHistory) apply the same table changes without animation,
 * sounds or bubbles, and most report zero time. Each handler appends the tiles it touches to the
 * shared _frameTilesFxArgs, which UpdateModel builds fresh per model and later passes to
 * _tilesEffectEvent. When the table disagrees with incoming data, the mismatch is reported through
 * ReportActionError, and in most cases the step carries on with what the table holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Components;
using Components.ExceptionUtils;
using Components.Avatar;
using Common;
using GameBase;
using ViewComponents.Runtime.Script.Ext;
using UnityEngine;

namespace Mahjong.Model.View
{
    /// <summary>
    /// The base class calls UpdateModel once per model and passes timeTaken by reference, so each
    /// handler can raise the time the step occupies.
    /// </summary>
    public class TileManagerView: Components.ModelingViewInTime<TileModel>
    {
        /// <summary>
        /// Seconds reported back as the step's duration for live make walls, deal and win. The
        /// coroutines they start are not bound to these values.
        /// </summary>
        [Header("Time Settings")]
        public float makeWallTime = 2;
        public float dealTime = 3;
        public float winTime = 3;

        [Header("效果设置")]
        [SerializeField] WinTileFx _winTileFxPrefab;
        /// <summary>
        /// Receives bubble models with ids "peng", "chi", "gang", "bu", "pao" and "hupao", plus a
        /// reset model from Reset.
        /// </summary>
        [SerializeField] TileBubblesView _bubblesView;
        /// <summary>
        /// Fired once per model with that model's collected tiles.
        /// </summary>
        [SerializeField] TilesEffectEvent _tilesEffectEvent;
        
        /// <summary>
        /// Win effects currently shown, owned by this view; ClearAllWinTileFxs hides and destroys
        /// them.
        /// </summary>
        List<WinTileFx> _winTileFxList = new List<WinTileFx>();
        
        #region 测试数据

        /// <summary>
        /// Sample models for each action, marked with TestModel so they can be fed to this view.
        /// Tile lists are built from code arrays with MakeList.
        /// </summary>
        [TestModel("重置牌墙")]
        public TileModel testMakeWallsModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.MakeWalls,
            }
        };
        
        /// <summary>
        /// Fourteen codes for the South hand; DealTilesCo shuffles them and hands their contexts
        /// out to South tiles in dealt order.
        /// </summary>
        [TestModel("发牌")]
        public TileModel testDealModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Deal,
                drawIndex = 3,
                wind2 = WindDirection.East,
                wind = WindDirection.South,
                tileDataList = TileDataList.MakeList(new int[] {5,6,7,8,9,10,15,16,17,18,19,20,21,26}, null),
            }
        };
        
        [TestModel("抓牌（头部单张）")]
        public TileModel testDrawSingleFrontModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Draw,
                tileDataList = TileDataList.MakeList(new int[] {10}, null),
            }
        };
        
        /// <summary>
        /// A negative drawIndex makes PlayDrawTiles take the single tile from the back of the wall.
        /// </summary>
        [TestModel("抓牌（尾部单张）")]
        public TileModel testDrawSingleBackModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Draw,
                tileDataList = TileDataList.MakeList(new int[] {10}, null),
                drawIndex = -1,
            }
        };
        
        /// <summary>
        /// With isStack set, drawIndex -3 becomes stacksCountFromBack 3 in
        /// DrawStackFromBackTilesCo.
        /// </summary>
        [TestModel("抓牌（尾部一墩）")]
        public TileModel testDrawStackBackModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Draw,
                isStack = true,
                tileDataList = TileDataList.MakeList(new int[] {8, 9}, null),
                drawIndex = -3,
            }
        };
        
        [TestModel("出牌")]
        public TileModel testDiscardModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Discard,
                wind = WindDirection.East,
                tileDataList = TileDataList.MakeList(new int[] {10}, null),
            }
        };
        
        [TestModel("碰牌")]
        public TileModel testPengModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Peng,
                tileDataList = TileDataList.MakeList(new int[] {10}, null),
            }
        };
        
        [TestModel("吃牌")]
        public TileModel testEatModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Eat,
                tileDataList = TileDataList.MakeList(new int[] {20,19,21}, null),
            }
        };
        
        /// <summary>
        /// Hidden gang type takes the last branch of GangBuCo, which builds a four-tile hidden
        /// group from code 15 alone.
        /// </summary>
        [TestModel("杠牌")]
        public TileModel testGangModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Gang,
                tileDataList = TileDataList.MakeList(new int[] {15}, null),
                gangbuType = GangInfo.Type.Hidden,
            }
        };
        
        [TestModel("补牌")]
        public TileModel testBuModel = new TileModel() {
            cmd = new TileCmd() {
                action = TileAction.Bu,
                tileDataList = TileDataList.MakeList(new int[] {18}, null),
                gangbuType = GangInfo.Type.Hidden,
            }
        };

        /// <summary>
        /// Winner and loser differ, so WinCo takes the win tile from the discards rather than from
        /// the winner's hand.
        /// </summary>
        [TestModel("胡牌")]
        public TileModel testWin = new TileModel() {
            cmd = TileCmd.BuildWinCmd(
                winnerWind: WindDirection.South,
                loserWind: WindDirection.East,
                winTileDataList: TileDataList.MakeList(new int[] {10}, null))
        };
        
        [TestModel("整理手牌")]
        public TileModel testArrange = new TileModel() {
            cmd = TileCmd.BuildArrangeWindCmd(WindDirection.South)
        };
        
        #endregion
        
        #region Start

        /// <summary>
        /// Empties the TileManager before any model arrives, so the first command starts from a
        /// bare table.
        /// </summary>
        void Start()
        {
            // 防止因效果变化错误
            TileManager.Instance.Clear();
        }
        
        #endregion

        #region Model

        /// <summary>
        /// Only the context travels from data to tile; the tile's code is set separately where the
        /// handlers need it.
        /// </summary>
        void SetTileContext(Tile tile, TileData data)
        {
            tile.context = data.context;
        }
        
        /// <summary>
        /// Pairs tiles and data by index up to the shorter length. With 3 tiles and 2 data entries,
        /// the third tile keeps its old context.
        /// </summary>
        void SetTileContexts(Tile[] tile, TileDataList dataList)
        {
            var n = Mathf.Min(tile.Length, dataList.Count);
            for (int i = 0; i < n; i++)
            {
                tile[i].context = dataList[i].context;
            }
        }
        
        /// <summary>
        /// Gives every tile in a group the one context of the data that formed it.
        /// </summary>
        void SetTilesWithSameContext(Tile[] tile, TileData data)
        {
            for (var i = 0; i < tile.Length; i++)
            {
                tile[i].context = data.context;
            }
        }
        
        /// <summary>
        /// Clears the bubbles and win effects only; tile placement in TileManager is left as it is.
        /// </summary>
        void Reset()
        {
            _bubblesView.UpdateModel(new TileBubbleModel(){
                isReset = true
            });
            
            ClearAllWinTileFxs();
        }

        /// <summary>
        /// Per-model effect payload. Handlers and their coroutines add to whichever instance this
        /// field holds when they run.
        /// </summary>
        TilesEffectArgs _frameTilesFxArgs;

        /// <summary>
        /// The order is: handle reset, check the table, build a fresh effect payload, dispatch by
        /// action, raise timeTaken, then schedule the effect event.
        /// </summary>
        protected override void UpdateModel(TileModel model, ref float timeTaken)
        {
            // A reset model returns before any check or dispatch, so it leaves timeTaken alone and
            // fires no effect event.
            if (model.isReset)
            {
                Reset();
                return;
            }
            
            // Checks run only for live models and before the handler moves any tile, so they see
            // the table as it stood before this command.
            if (!model.isHistory)
            {
                ExceptionHelper.SafeInvoke(() => {
                    CheckTiles(model.cmd.action, model.cmd.wind);
                });
            }
            
            float handleTime = 0;
            // Must be created before dispatch because the handlers start appending tiles right
            // away.
            _frameTilesFxArgs = new TilesEffectArgs {
                action = model.cmd.action,
                isHistory = model.isHistory,
                cmd = model.cmd,
            };
            
            // Peng, Eat, Gang and Bu all go through PlayMakeGroup, which switches again on the
            // action. Any unlisted action keeps handleTime at 0 but still fires the effect event.
            switch (model.cmd.action)
            {
                case TileAction.MakeWalls:
                {
                    handleTime = PlayMakeWalls(model.cmd.GetMakeWallArgs(), model.isHistory);
                    break;
                }
                case TileAction.Deal:
                {
                    handleTime = PlayDealTiles(model.cmd.GetDealArgs(),model.isHistory);
                    break;
                }
                case TileAction.Draw:
                {
                    handleTime = PlayDrawTiles(model.cmd.GetDrawArgs(),model.isHistory);
                    break;
                }
                case TileAction.Discard:
                {
                    handleTime = PlayDiscardTiles(model.cmd.GetDiscardArgs(), model.isHistory);
                    break;
                }
                case TileAction.Peng:
                case TileAction.Eat:
                case TileAction.Gang:
                case TileAction.Bu:
                {
                    handleTime = PlayMakeGroup(model.cmd.GetMakeGroupArgs(), model.isHistory);
                    break;
                }
                case TileAction.Win:
                {
                    handleTime = PlayWin(model.cmd.GetWinArgs(), model.isHistory);
                    break;
                }
                case TileAction.ShowHand:
                {
                    handleTime = PlayShowHand(model.cmd.GetShowHandArgs(), model.isHistory);
                    break;
                }
                case TileAction.ArrangeWind:
                {
                    handleTime = PlayArrangeWind(model.cmd.GetArrangeWindArgs(), model.isHistory);
                    break;
                }
                default:
                    break;
            }
            // timeTaken is only raised, never lowered. With timeTaken 1 and dealTime 3 it becomes
            // 3; with timeTaken 5 it stays 5.
            if( handleTime > timeTaken )
            {
                timeTaken = handleTime;
            }

            // Even a zero WaitForSeconds yields, so the event runs in a later frame. By then, each
            // handler coroutine has run up to its first yield and has usually added its tiles.
            StartCoroutine(InvokeTilesEffectCo(_frameTilesFxArgs, 0));
        }

        /// <summary>
        /// Compares the table with what the command needs and reports any difference through
        /// ReportActionError; it never blocks the command.
        /// </summary>
        private void CheckTiles(TileAction action, WindDirection active)
        {
            var tm = TileManager.Instance;
            switch (action)
            {
                case TileAction.Deal:
                {
                    // Before a deal, all tiles should still be in the four walls, so their sum
                    // must equal TotalTileCount.
                    int wallTileCount = new[] {WindDirection.South, WindDirection.East, WindDirection.North, WindDirection.West}
                        .Sum(w => tm.Walls[w].TileCount);
                    if (wallTileCount != tm.TotalTileCount)
                    {
                        ReportActionError("牌墙检查", "数量错误", $"{wallTileCount} != {tm.TotalTileCount}");
                    }
                    break;
                }
                case TileAction.Draw:
                case TileAction.Discard:
                case TileAction.Peng:
                case TileAction.Eat:
                case TileAction.Gang:
                case TileAction.Bu:
                {
                    var count = tm.Hands[active].tiles.Count();
                    // A hand taking part in these actions should hold at least 13 tiles. For
                    // example, 12 is reported, while 13 or 14 passes.
                    if (count < 13)
                    {
                        ReportActionError("手牌检查", "数量不足", $"{count},{active}");
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Lets the effect event fire after a delay so it sees the tiles the handlers have
        /// gathered.
        /// </summary>
        IEnumerator InvokeTilesEffectCo(TilesEffectArgs args, float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            _tilesEffectEvent.Invoke(args);
        }
        #endregion

        #region From House to Hand

        /// <summary>
        /// Clears the table, then rebuilds the walls in a coroutine. The sound and the wall
        /// animation play only for live models.
        /// </summary>
        private float PlayMakeWalls(MakeWallArgs data, bool isHistory)
        {
            TileManager.Instance.Clear();
            if (!isHistory)
            {
                App.AudioManager.PlayOneShot(Components.ResourceDatabase.AudioTag.SoundEffectMjStart);
            }
            
            StartCoroutine(TileManager.Instance.Walls.CreateWallsCo(data.totalTileCount, data.dealerWind, !isHistory));
            if (!isHistory)
            {
                return makeWallTime;
            }
            return 0f;
        }

        /// <summary>
        /// Fired once per dealt batch in DealTilesCo, apart from the per-model _tilesEffectEvent.
        /// </summary>
        [SerializeField]
        TilesEffectEvent _tilesDealAnimEvent;

        /// <summary>
        /// Deal sound plays only when live. The coroutine does the drawing, and it animates only
        /// when live.
        /// </summary>
        private float PlayDealTiles(DealArgs data, bool isHistory)
        {
            if (!isHistory)
            {
                App.AudioManager.PlayOneShot(Components.ResourceDatabase.AudioTag.SoundEffectPutTogether);
            }
            StartCoroutine(DealTilesCo(data.dealerWind, data.startWind, data.drawStackIndex, data.selfTileDataList, isHistory));
            if (!isHistory)
            {
                return dealTime;
            }
            return 0f;
        }

        /// <summary>
        /// The deal works in two passes. First all batches are drawn from the walls in seat order
        /// and South contexts are assigned. Then each batch is moved to its hand, one after another
        /// when animated. Input stays disabled between the two passes.
        /// </summary>
        IEnumerator DealTilesCo(
            WindDirection dealerWind,
            WindDirection startWind,
            int drawStackIndex,
            TileDataList selfTileDataList,
            bool isHistory)
        {
            // Sets the wall start point from startWind and drawStackIndex before any draw below.
            TileManager.Instance.InitTiles(startWind, drawStackIndex);

            // The shuffled order fixes which data entry, and so which context, each South tile
            // receives through selfTileIndex.
            selfTileDataList.Shuffle();
            TileManager.Instance.QueueTileCodes(selfTileDataList.TileCodes);

            // 是发自己的牌还是别人的牌。自己是South, 顺序是S,S,S,S,W,W,W,W,N,N,N,N,E,E,E,E
            WindDirection wind = dealerWind;

            // 先发好统一的不加变化的牌
            List<Tile[]> dealTilesSequence = new List<Tile[]>();
            // Index into the shuffled self list; it advances only on batches dealt to South.
            var selfTileIndex = 0;
            
            // Records a batch, adds it to the effect payload, sets South contexts, then moves on
            // to the next seat.
            Action<Tile[]> addDealTilesSequence = tiles =>
            {
                dealTilesSequence.Add(tiles);
                _frameTilesFxArgs.Tiles.AddRange(tiles);
                if (wind == WindDirection.South)
                {
                    foreach (var tile in tiles)
                    {
                        SetTileContext(tile, selfTileDataList[selfTileIndex++]);
                    }
                }
                wind = wind.NextWind(false);
            };
            
            // With four seats, these 12 pair-of-stacks draws give each seat three batches. Since
            // 12 is a multiple of 4, wind is back at the dealer afterwards.
            for (var i = 0; i < 12; i++)
            {
                addDealTilesSequence(TileManager.Instance.Draw2Stacks(wind == WindDirection.South).ToArray());
            }
            // This batch therefore goes to the dealer, and the three single draws that follow go
            // to the next three seats in turn.
            addDealTilesSequence(TileManager.Instance.DrawDealerSkippingTiles(wind == WindDirection.South).ToArray());
            for (var i = 0; i < 3; i++)
            {
                addDealTilesSequence(new[] {TileManager.Instance.DrawSingle(wind == WindDirection.South)});
            }

            // Restored at the end of this coroutine after the South hand is sorted.
            TileInputManager.Instance.canInteract = false;
            // 执行发牌动画                                
            foreach (var tiles in dealTilesSequence)
            {
                // The first pass advanced wind 16 times, a multiple of 4, so wind is the dealer
                // again. The moves below advance it in the same order, so each batch reaches the
                // seat it was drawn for.
                if (isHistory)
                {
                    DealTilesNoAnim(ref wind, tiles);
                }
                else
                {
                    // Yielding on the started coroutine makes each batch finish its move before
                    // the next one begins.
                    yield return DoDealTilesCo(ref wind, tiles);
                }

                var dealAnimArgs = new TilesEffectArgs();
                dealAnimArgs.Tiles.AddRange(tiles);
                _tilesDealAnimEvent.Invoke(dealAnimArgs);
            }
            
            // Only South's hand is sorted here, after every batch has arrived.
            TileManager.Instance.Hands[WindDirection.South]
                .SortAndArrange(!isHistory, TileManager.Instance.arrangeHandDuration, null, true);
            TileInputManager.Instance.canInteract = true;
            // TrashTalkManager may be absent, so it is checked before being enabled.
            if (TrashTalkManager.Instance != null)
            {
                TrashTalkManager.Instance.Available = true;
            }
        }

        /// <summary>
        /// Moves one batch straight into the hand as standing tiles, then advances the caller's
        /// wind.
        /// </summary>
        void DealTilesNoAnim(ref WindDirection handWind, Tile[] tiles)
        {
            _frameTilesFxArgs.Tiles.AddRange(tiles);
            TileManager.Instance.Hands.MoveTo(
                handWind,
                tiles,
                TileStatus.Stand,
                needArrange:true,
                arrangeDuration:0.3f);
                    
            handWind = handWind.NextWind(false);
        }

        /// <summary>
        /// A plain method rather than an iterator so it can take the wind by ref. It starts the
        /// move coroutine and returns its handle for the caller to yield on.
        /// </summary>
        Coroutine DoDealTilesCo(ref WindDirection handWind, Tile[] tiles)
        {
            _frameTilesFxArgs.Tiles.AddRange(tiles);
            var co = StartCoroutine(
                TileManager.Instance.Hands.MoveToCo(
                    handWind,
                    tiles,
                    TileStatus.Stand,
                    needArrange: true,
                    isAnim: true,
                    TileManager.Instance.moveToHandDuration,
                    TileManager.Instance.arrangeHandDuration));
                    
            MahjongAudioSourceManager.Instance.PlayDealTilesSfx();
            handWind = handWind.NextWind(false);
            return co;
        }

        /// <summary>
        /// An empty or null tile list returns 0 without starting anything. Otherwise a single tile
        /// is drawn from the front, or from the back when drawIndex is negative. A stack draw needs
        /// a negative index: -3 means three stacks from the end. A stack draw with a non-negative
        /// index only logs.
        /// </summary>
        float PlayDrawTiles(DrawArgs data,bool isHistory)
        {
            if( data.tileDataList == null || data.tileDataList.Count == 0 ) return 0;
            if( !data.isStack )
            {
                StartCoroutine( DrawTileCo(data.toWind,data.tileDataList[0], (data.drawIndex < 0), data.needArrange, !isHistory));
            }
            else if( data.drawIndex < 0 )
            {
                StartCoroutine( DrawStackFromBackTilesCo(data.toWind,data.tileDataList, -data.drawIndex, data.needArrange, !isHistory) );
            }
            else
            {
                PrettyLog.Error("目前还不支持从牌墙头拿第n墩牌的操作");
            }
            if (!isHistory)
            {
                return TileManager.Instance.moveToHandDuration;
            }
            return 0f;
        }

        /// <summary>
        /// Draws one tile into a hand, marks it as drawn, and animates it in while the South hand's
        /// input is locked.
        /// </summary>
        IEnumerator DrawTileCo(WindDirection tohand, TileData tileData, bool isFromEnd, bool needArrange, bool isAnim)
        {
            // Only South's draws queue the real code first. Other seats draw without it.
            bool needPreQueuing = (tohand == WindDirection.South);
            // When the head index has reached the tile count, the wall is empty, so the draw is
            // skipped with a warning.
            if (TileManager.Instance.HeadIndex >= TileManager.Instance.GetTiles().Count)
            {
                Debug.LogWarningFormat("no tile when draw {0}", tileData.code);
                yield break;
            }
            
            TileHand selfHand = TileManager.Instance.Hands[tohand];
            if (needPreQueuing)
            {
                TileManager.Instance.QueueTileCodes(new int[1]{tileData.code});
            }

            Tile tile = isFromEnd ? 
                TileManager.Instance.DrawSingleFromBack(needPreQueuing) : 
                TileManager.Instance.DrawSingle(needPreQueuing);
            
            SetTileContext(tile, tileData);
            // The drawn marker is checked later by DiscardTilesCo to decide how to rearrange the
            // hand.
            selfHand.SetDrawnTiles(new Tile[]{ tile });
            _frameTilesFxArgs.Tiles.Add(tile);
            if (isAnim)
            {
                MahjongAudioSourceManager.Instance.PlayDrawTileSfx();
            }
            // Lock and unlock bracket the move, so South input stays off until the tile has
            // landed.
            LockInteractionDuringAnim(tohand, true);
            yield return TileManager.Instance.Hands.MoveToCo(tohand, new Tile[]{ tile }, toStatus:TileStatus.Stand, needArrange,
                isAnim:isAnim, 
                TileManager.Instance.moveToHandDuration,
                TileManager.Instance.arrangeHandDuration);
            LockInteractionDuringAnim(tohand, false);

            if (isAnim)
            {
                App.AudioManager.PlayOneShot(
                    Components.ResourceDatabase.AudioTag.SoundEffectFallDown);
            }
        }

        /// <summary>
        /// Same flow as DrawTileCo for whole stacks counted from the wall's end. Contexts are
        /// paired with tiles by index.
        /// </summary>
        IEnumerator DrawStackFromBackTilesCo(WindDirection tohand, TileDataList tileDataList, int stacksCountFromBack, bool needArrange, bool isAnim)
        {
            bool needPreQueuing = (tohand == WindDirection.South);
            if (needPreQueuing)
            {
                TileManager.Instance.QueueTileCodes(tileDataList.TileCodes);
            }

            var tiles = TileManager.Instance.DrawStackFromEnd(stacksCountFromBack, needPreQueuing).ToArray();
            SetTileContexts(tiles, tileDataList);
            TileManager.Instance.Hands[tohand].SetDrawnTiles(tiles);
            _frameTilesFxArgs.Tiles.AddRange(tiles);
            if (isAnim)
            {
                MahjongAudioSourceManager.Instance.PlayDrawTileSfx();
            }
            LockInteractionDuringAnim(tohand, true);
            yield return TileManager.Instance.Hands.MoveToCo(tohand, tiles, toStatus:TileStatus.Stand, needArrange,
                isAnim:isAnim, 
                TileManager.Instance.moveToHandDuration,
                TileManager.Instance.arrangeHandDuration);
            if (isAnim)
            {
                App.AudioManager.PlayOneShot(
                    Components.ResourceDatabase.AudioTag.SoundEffectFallDown);
            }
            LockInteractionDuringAnim(tohand, false);
        }

        #endregion
        #region From Hand to Discard

        /// <summary>
        /// data.needArrange is passed on as selfCanPlay, which picks between a full sort and a
        /// plain arrange after the discard.
        /// </summary>
        float PlayDiscardTiles(DiscardArgs data, bool isHistory)
        {
            StartCoroutine(DiscardTilesCo(data.handWind, data.tileDataList, !isHistory, data.needArrange));
            if (!isHistory)
            {
                return TileManager.Instance.moveToHandDuration;
            }
            return 0f;
        }

        Tile _lastSelfDiscardTile;
        
        /// <summary>
        /// Straightens the seat's discard pile first if needed, then takes each listed tile out of
        /// the hand into the discards. After that it rearranges the hand, plays sounds and animates
        /// the tiles to the pile.
        /// </summary>
        IEnumerator DiscardTilesCo(WindDirection handWind, TileDataList tileDataList, bool isAnim, bool selfCanPlay, bool forceRearrange = true)
        {
            //弃牌堆顺序判断
            if (TileManager.Instance.Discards.IsArrangeNeeded(handWind))
            {
                //如果需要矫正弃牌堆
                yield return TileManager.Instance.Discards.ArrangeCo(wind: handWind, isAnim, 0.3f);
            }
            TileHand hand = TileManager.Instance.Hands[(handWind)];
            List<Tile> tiles = new List<Tile>();
            bool isAllDrawnTile = true;
            foreach (var data in tileDataList)
            {
                Tile tile;
                //找牌
                if (handWind == WindDirection.South )
                {
                    // A remembered South tile with the matching code is used directly; the field
                    // is cleared after every discard below.
                    if (_lastSelfDiscardTile != null && _lastSelfDiscardTile.Code == data.code)
                    {
                        tile = _lastSelfDiscardTile;
                        
                    }
                    else
                    {
                        tile = hand.FindTile(data.code, true);
                    }
                }
                else
                {
                    tile = hand.GetRandomTile();
                    if ( tile != null )
                    {
                        tile.Code = data.code;
                    }
                }

                // A missing tile is reported and that entry skipped; the rest of the list is still
                // discarded.
                if (tile == null)
                {
                    ReportActionError("出牌错误", "无牌可出", handWind.ToString());
                    continue;
                }
                
                SetTileContext(tile, data);
                _frameTilesFxArgs.Tiles.Add(tile);
                _lastSelfDiscardTile = null;
                hand.RemoveTile(tile);
                hand.UnselectTiles(false, false);
                TileManager.Instance.Discards.AddTile(tile);
                tiles.Add(tile);

                // isAllDrawnTile stays true only if every discarded tile was a drawn tile. It is
                // also true when the list is empty or every entry was skipped.
                var isCurrChuPaiDrawnTile = hand.IsDrawnTile(tile);
                isAllDrawnTile &= isCurrChuPaiDrawnTile;
                if( isCurrChuPaiDrawnTile )
                {
                    hand.RemoveDrawnTile(tile);
                }
            }
            
            // Discarding any tile from the main hand drops all drawn markers.
            if( !isAllDrawnTile )
            {
                hand.ClearDrawnTiles();
            }
            
            //如果自己出了整理过的牌，不清空整理过的牌，继续整理手牌，如果是出的'整理'前的牌，再矫正
            if( !(handWind == WindDirection.South && isAllDrawnTile) || selfCanPlay )
            {
                hand.SortAndArrange(isAnim, 0.1f, null, false);
            }
            else if( handWind == WindDirection.South && forceRearrange )
            {
                hand.ArrangeTiles(isAnim: isAnim, 0.1f);
            }

            //点音效
            if (isAnim)
            {
                MahjongAudioSourceManager.Instance.PlayDiscardTileSfx();
                // Tile voices run in their own coroutine, so the move below does not wait for
                // them.
                StartCoroutine(PlayTileListVoiceCo(tiles, handWind));
            }

            // The pile move comes last, after the hand has been rearranged.
            yield return TileManager.Instance.Discards.MoveToCo(handWind, tiles, isAnim: isAnim, 0.2f, 0.3f);
        }

        #endregion
        #region MakeGroup

        /// <summary>
        /// Starts the coroutine for the group action and does not wait for it. Actions outside the
        /// four cases start nothing.
        /// </summary>
        float PlayMakeGroup(MakeGroupArgs data, bool isHistory)
        {
            switch (data.action)
            {
                case TileAction.Peng:
                    StartCoroutine(PengPaiCo(data.handWind, data.comeTileData, isHistory));
                    break;
                case TileAction.Eat:
                    StartCoroutine( EatPaiCo(data.handWind, data.comeTileData,data.fellowTileDataList, isHistory) );
                    break;
                case TileAction.Gang:
                case TileAction.Bu:
                    StartCoroutine(GangBuCo(data.handWind, data.comeTileData,data.action,data.gangbuType, isHistory));
                    break;
                default:
                    break;
            }
            if (!isHistory)
            {
                return TileManager.Instance.moveToHandDuration;
            }
            return 0;
        }

        #region PengPai

        /// <summary>
        /// Takes the most recent discard as the claimed tile. If there is none, the peng stops. If
        /// the code differs, it is reported and the table tile is still used.
        /// </summary>
        IEnumerator PengPaiCo(WindDirection handWind, TileData tileData, bool isHistory)
        {
            Tile tile = TileManager.Instance.GetRecentDiscardedTile(0);
            if (tile == null)
            {
                DebugWrapper.LogError("碰到的牌为空，请检查LastDiscardedTile");
                ReportActionError("碰牌错误","无牌可碰", handWind.ToString());
                yield break;
            }
            if (tile.Code != tileData.code)
            {
                DebugWrapper.LogErrorFormat("碰的牌和收到的牌面不一样！桌面牌：{0}，消息牌：{1}", tile.Code, tileData.code);
                ReportActionError("碰牌错误","碰牌不对", $"{handWind},{tile.Code} != {tileData.code}");
            }
            TileManager.Instance.RemoveDiscardedTile(tile);
            TileHand pengHand = TileManager.Instance.Hands[handWind];
            pengHand.AddTile(tile);
            // The claimed tile plus two more of the same code make the three-tile peng group.
            Tile[] tiles = pengHand.AddGroup(tile, new[]{ tileData.code, tileData.code }, GroupType.Peng);
            _frameTilesFxArgs.Tiles.AddRange(tiles);
            SetTilesWithSameContext(tiles, tileData);
            // 碰牌动画
            if (!isHistory)
            {
                MahjongAudioSourceManager.Instance.PlayActionVocal(MahjongActionVocalType.Peng, handWind);
                yield return _bubblesView.UpdateModelCo(new TileBubbleModel{
                    wind = handWind,
                    id = "peng",
                });
                LockInteractionDuringAnim(handWind, true);
                yield return pengHand.SortAndArrangeCo(!isHistory, TileManager.Instance.moveToHandDuration);
                LockInteractionDuringAnim(handWind, false);
                
                App.AudioManager.PlayOneShot(
                    Components.ResourceDatabase.AudioTag.SoundEffectPutTogether);
            }
        }

        #endregion
        #region ChiPai

        /// <summary>
        /// Same claim checks as peng. The claimed tile leads the group and the fellow codes fill
        /// the rest.
        /// </summary>
        IEnumerator EatPaiCo(WindDirection handWind, TileData comeTileData, TileDataList fellowTileDataList, bool isHistory)
        {
            Tile tile = TileManager.Instance.GetRecentDiscardedTile(0);
            if (tile == null)
            {
                DebugWrapper.LogError("吃到的牌为空，请检查LastDiscardedTile");
                ReportActionError("吃牌错误", "无牌可吃", handWind.ToString());
                yield break;
            }

            if (tile.Code != comeTileData.code)
            {
                DebugWrapper.LogErrorFormat("吃的牌和收到的牌面不一样！桌面牌：{0}，消息牌：{1}", tile.Code, comeTileData.code);
                ReportActionError("吃牌错误", "吃牌不对", $"{handWind},{tile.Code} != {comeTileData.code}");
            }
            
            SetTileContext(tile, comeTileData);
            TileManager.Instance.RemoveDiscardedTile(tile);
            TileHand eatHand = TileManager.Instance.Hands[(handWind)];
            // Clears any pending eat options on the hand before the group is formed.
            eatHand.SetEatPlans(null);
            eatHand.AddTile(tile);
            Tile[] tiles = eatHand.AddGroup(tile, fellowTileDataList.TileCodes, GroupType.Eat);
            _frameTilesFxArgs.Tiles.AddRange(tiles);
            // The first tile in the returned group is the claimed one, which already has its
            // context; the others take contexts from the fellow list by index.
            var fellowTiles = tiles.Skip(1).ToArray();
            SetTileContexts(fellowTiles, fellowTileDataList);
            
            // 吃牌动画
            if (!isHistory)
            {
                MahjongAudioSourceManager.Instance.PlayActionVocal(MahjongActionVocalType.Eat, handWind);
                yield return _bubblesView.UpdateModelCo(new TileBubbleModel
                {
                    wind = handWind,
                    id = "chi",
                });
                LockInteractionDuringAnim(handWind, true);
                yield return eatHand.SortAndArrangeCo(!isHistory, TileManager.Instance.moveToHandDuration);
                LockInteractionDuringAnim(handWind, false);


                App.AudioManager.PlayOneShot(
                    Components.ResourceDatabase.AudioTag.SoundEffectPutTogether);
            }

        }
        #endregion
        #region GangBu

        /// <summary>
        /// In live play the vocal and bubble are awaited before any tile moves. The group is then
        /// built in one of three ways by gang type, and the hand is sorted, in history too, without
        /// animation.
        /// </summary>
        IEnumerator GangBuCo(WindDirection handWind, TileData tileData, TileAction action, GangInfo.Type type, bool isHistory)
        {
            if (!isHistory)
            {
                MahjongAudioSourceManager.Instance.PlayActionVocal(action == TileAction.Gang
                    ? MahjongActionVocalType.Gang
                    : MahjongActionVocalType.Bu, handWind);
                yield return _bubblesView.UpdateModelCo(new TileBubbleModel()
                {
                    wind = handWind,
                    id = action == TileAction.Gang? "gang":"bu",
                });
            }

            TileHand gangHand = TileManager.Instance.Hands[(handWind)];
            gangHand.SetGangBuPlan(null);
            Tile[] tiles;
            if (type == GangInfo.Type.FromOthers) // 放杠的情况
            {
                Tile tile = TileManager.Instance.GetRecentDiscardedTile(0);
                if (tile == null)
                {
                    DebugWrapper.LogError("吃到的牌为空，请检查LastDiscardedTile");
                    ReportActionError("杠牌错误","无牌可杠", handWind.ToString());
                    yield break;
                }
                if (tile.Code != tileData.code)
                {
                    DebugWrapper.LogErrorFormat("吃的牌和收到的牌面不一样！桌面牌：{0}，消息牌：{1}", tile.Code, tileData.code);
                    ReportActionError("杠牌错误","杠牌不对", $"{handWind},{tile.Code} != {tileData.code}");
                }
                TileManager.Instance.RemoveDiscardedTile(tile);
                gangHand.AddTile(tile);
                // Claimed discard plus three codes gives a four-tile shown group.
                tiles = gangHand.AddGroup(tile, new []{ tileData.code, tileData.code, tileData.code } , GroupType.GangShown);
            }
            // 明杠指左侧有已经碰了的牌，现在使用单张牌作为杠。因此需要从碰牌中找到对应的牌组。
            else if(type == GangInfo.Type.AfterPeng) 
            {
                // The earlier peng group must still exist with three of this code; without it the
                // gang stops.
                TileGroup[] found = gangHand.FindGroups<PengTileGroup>(new[]{tileData.code,tileData.code,tileData.code} );
                if( found == null || found.Length == 0 )
                {
                    DebugWrapper.LogErrorFormat("没有找到已碰牌组：{0}", tileData.code);
                    ReportActionError("碰后杠错误","无碰牌组可杠", handWind.ToString());
                    yield break;
                }

                Tile gengNewTile;
                if (handWind == WindDirection.South)
                {
                    gengNewTile = gangHand.FindTile(tileData.code, false);
                }
                else
                {
                    gengNewTile = gangHand.GetRandomTile();
                    if (gengNewTile != null)
                    {
                        gengNewTile.Code = tileData.code;
                    }
                }

                if (gengNewTile == null)
                {
                    ReportActionError("碰后杠错误", "无牌可杠", handWind.ToString());
                    yield break;
                }

                // The peng group is swapped for a shown gang that adds the one extra hand tile.
                tiles = gangHand.ReplaceGroup(found[0], new[]{ gengNewTile }, GroupType.GangShown);
            }
            else // 暗杠
            {
                // No tile is claimed here; four tiles of the code are made as a hidden group.
                tiles = gangHand.AddGroup(new[]{ tileData.code, tileData.code, tileData.code, tileData.code }, GroupType.GangHidden);
            }
            _frameTilesFxArgs.Tiles.AddRange(tiles);
            SetTilesWithSameContext(tiles, tileData);
            // Drawn markers are cleared because a gang uses the hand's tiles.
            gangHand.ClearDrawnTiles();
            LockInteractionDuringAnim(handWind, true);
            yield return gangHand.SortAndArrangeCo(!isHistory, TileManager.Instance.moveToHandDuration);
            LockInteractionDuringAnim(handWind, false);
            
            if (!isHistory)
            {
                App.AudioManager.PlayOneShot(
                    Components.ResourceDatabase.AudioTag.SoundEffectPutTogether);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Straightens the seat's discard pile, then sorts its hand. It reports arrangeHandDuration
        /// even for history models.
        /// </summary>
        float PlayArrangeWind(ArrangeWindArgs data, bool isHistory)
        {
            var arrangeHandDuration = TileManager.Instance.arrangeHandDuration;
            RearrangeDiscared(data.handWind, !isHistory);
            TileManager.Instance.Hands[data.handWind]
                .SortAndArrange(!isHistory, arrangeHandDuration, null, false);

            return arrangeHandDuration;
        }

        /// <summary>
        /// Rearranges the pile only when TileManager says it is out of order.
        /// </summary>
        protected void RearrangeDiscared(WindDirection wind, bool isAnim)
        {
            if (TileManager.Instance.Discards.IsArrangeNeeded(wind))
            {
                TileManager.Instance.Discards.Arrange(wind, isAnim: isAnim, duration: 0.3f);
            }
        }
        #region Win

        /// <summary>
        /// Starts the win coroutine; only live models report winTime.
        /// </summary>
        private float PlayWin(WinArgs data, bool isHistory)
        {
            StartCoroutine( WinCo(data.winnerWind, data.loserWind, data.winTileDataList, isHistory ) );
            if (!isHistory)
            {
                return winTime;
            }
            return 0f;
        }

        /// <summary>
        /// Runs straight away rather than in a coroutine and always reports zero time.
        /// </summary>
        private float PlayShowHand(ShowHandArgs data, bool isHistory)
        {
            DoShowHand(data.handWind, data.winnerWind, data.tileDataListWithoutWinTiles, isHistory);
            return 0;
        }

        /// <summary>
        /// Takes each win tile from the discards, checks its code, sets its context and removes it
        /// from the pile. A missing tile is reported and skipped, so winTiles can end up shorter
        /// than the list.
        /// </summary>
        void GetWinTilesIfNotZimo(List<Tile> winTiles, TileDataList winTileDataList)
        {
            for( int i = 0; i < winTileDataList.Count; ++i )
            {
                Tile tile = null;

                // 三弟麻将的规则是胡的牌一定是LastDiscardedTile，为了兼容这个规则暂时通过GameSign判断
                // 三弟麻将的协议是点炮的人一个牌面，
                // 血麻的协议是点炮的人依次为index排序的多个牌面，但是点炮的人的牌可能超过两张，同牌号会优先找靠近LastDiscardedTile的，跳过没胡的同牌
                if (AppController.GameSign == "3DZZMJ")
                {
                    tile = TileManager.Instance.GetRecentDiscardedTile(0);
                }
                else
                {
                    // Passing the tiles collected so far lets a repeated code pick a different
                    // discard each time.
                    tile = TileManager.Instance.GetRecentDiscardedTile(winTileDataList[i].code, winTiles);
                }

                if (tile == null)
                {
                    DebugWrapper.LogErrorFormat("胡到的第{0}张点炮牌，请检查TileManager.Instance._discardedTiles", i+1);
                    ReportActionError("胡牌错误","无牌可胡", winTileDataList[i]?.code.ToString());
                    continue;
                }
                if(tile.Code != winTileDataList[i].code)
                {
                    DebugWrapper.LogErrorFormat("胡的牌和收到的点炮牌面不一样！桌面牌：{0}，消息牌：{1}", tile.Code, winTileDataList[i].code);
                    ReportActionError("胡牌错误","胡牌不对", $"{tile.Code} != {winTileDataList[i].code}");
                }

                winTiles.Add(tile);
                _frameTilesFxArgs.Tiles.Add(tile);
                SetTileContext(tile, winTileDataList[i]);
                TileManager.Instance.RemoveDiscardedTile(tile);
            }
        }

        /// <summary>
        /// For South, the win tiles are looked up among the drawn tiles by code and missing ones
        /// are dropped. For other seats, tiles are taken from the end of the hand and given the
        /// announced codes, stopping at the first gap.
        /// </summary>
        void GetWinTilesIfZimo(List<Tile> winTiles, TileDataList winTileDataList, WindDirection winnerWind)
        {
            TileHand winHand = TileManager.Instance.Hands[winnerWind];
            if (winnerWind == WindDirection.South)
            {
                //就地查找
                var tiles = winHand.FindInDrawnTiles( winTileDataList.TileCodes );
                //排除空牌
                var realTiles = tiles.Where(t => t != null).ToArray();
                if (AppController.GameSign != "3DZZMJ") // 如果三弟麻将缺牌，那么不会走到这里面来的。
                {
                    if (tiles.Length != realTiles.Length)
                    {
                        DebugWrapper.LogErrorFormat("FindInDrawnTiles [{0}] but [{1}]", 
                            GameBase.SysImport.printArray(winTileDataList.TileCodes), 
                            GameBase.SysImport.printArray(tiles));
                        ReportActionError("自摸胡牌错误","手牌数量缺少", $"{winnerWind}");
                    }
                }
                winTiles.AddRange(realTiles);
                _frameTilesFxArgs.Tiles.AddRange(realTiles);
                // Contexts pair by index between the found tiles and the data list.
                SetTileContexts(realTiles, winTileDataList);
            }
            else
            {
                for (int i = 0; i < winTileDataList.Count; ++i)
                {
                    // i counts from the last tile backwards, so two codes use the last and
                    // second-last tiles.
                    var tile = winHand.GetLastTile(i);
                    if (tile == null)
                    {
                        DebugWrapper.LogErrorFormat("winHand.GetLastTile = null, {0} in {1}", winTileDataList.Count, winHand.UngroupedTiles.Count());
                        ReportActionError("自摸胡牌错误","手牌数量缺少", $"{winnerWind}");
                        return;
                    }
                    tile.Code = winTileDataList[i].code;
                    winTiles.Add(tile);
                    _frameTilesFxArgs.Tiles.Add(tile);
                    SetTileContext(tile, winTileDataList[i]);
                }
            }
        }

        /// <summary>
        /// Handles both win kinds. For a discard win, the tiles move from the pile into the
        /// winner's hand laid flat. For a self-draw, the winner's tiles are laid where they are.
        /// Either way, win effects, sounds and the result bubble follow.
        /// </summary>
        protected IEnumerator WinCo(WindDirection winnerWind, WindDirection loserWind, TileDataList winTileDataList, bool isHistory)
        {
            List<Tile> winTiles = new List<Tile>(winTileDataList.Count);

            //出牌动画
            if (winnerWind != loserWind)
            {
                // This bubble on the loser is not awaited, so tile collection starts in the same
                // frame.
                _bubblesView.UpdateModel(new TileBubbleModel(){
                    wind = loserWind, 
                    id = "pao",
                });
                GetWinTilesIfNotZimo(winTiles, winTileDataList);

                if (winTiles.Count == 0)
                {
                    DebugWrapper.LogError("胡到的点炮牌为空，请检查TileManager.Instance._discardedTiles");
                }
                else
                {
                    TileManager.Instance.Hands[(winnerWind)].SetDrawnTiles(winTiles.ToArray());
                    yield return TileManager.Instance.Hands.MoveToCo(winnerWind, winTiles,TileStatus.Laid, needArrange:true, isAnim:!isHistory
                                         , TileManager.Instance.moveToHandDuration, TileManager.Instance.arrangeHandDuration);
                    yield return new WaitForSeconds(TileManager.Instance.arrangeHandDuration);
                }
            }
            else if( winTileDataList.All(data => data.code > 0) )
            {
                TileHand winHand = TileManager.Instance.Hands[(winnerWind)];
                GetWinTilesIfZimo(winTiles, winTileDataList, winnerWind);
                if (winTiles.Count > 0)
                {
                    foreach (var tile in winTiles)
                    {
                        tile.Status = TileStatus.Laid;
                    }

                    winHand.ArrangeTiles(isAnim: !isHistory, 
                        animDuration: TileManager.Instance.arrangeHandDuration);
                    yield return new WaitForSeconds(TileManager.Instance.arrangeHandDuration);
                }
            }
            
            // One effect per win tile; afterwards the loser's discard pile is straightened.
            if (winTiles.Count > 0)
            {
                Action winTileFxAction = () => {
                    foreach (var tile in winTiles)
                    {
                        var item = Instantiate(_winTileFxPrefab);
                        item.Show(tile, winnerWind);
                        _winTileFxList.Add(item);
                    }
                    RearrangeDiscared(loserWind, isHistory);
                };

                // Only a single win tile with an available avatar animation waits for that
                // animation; the effects fire from its callback.
                if (winTiles.Count == 1 &&
                    AvatarBuiltInAnim.Current != null)
                {
                    // Avatars are indexed by the wind's integer value.
                    var player = RoomPlayerAvatar.GetInstance(false).Avatars[(int)winnerWind];
                    if (player != null && player.isValid)
                    {
                        yield return AvatarBuiltInAnim.Current.PaiMJ(winnerWind, player, winTiles[0],
                            winTiles[0].transform.position, () =>
                            {
                                winTileFxAction();
                                MahjongAudioSourceManager.Instance.PlayWinPutTileSfx();
                            });
                    }
                    else
                    {
                        winTileFxAction();
                    }
                }
                else
                {
                    winTileFxAction();
                }
            }

            // Played whenever the winner is not South, including in history replay.
            if (winnerWind != WindDirection.South)
            {
                MahjongAudioSourceManager.Instance.PlayLoseSfx();
            }

            //动作音效显示
            if (!isHistory)
            {
                MahjongAudioSourceManager.Instance.PlayActionVocal(winnerWind == loserWind
                    ? MahjongActionVocalType.Zimo : MahjongActionVocalType.Hu, winnerWind);
                // The bubble lists the win codes, or an empty array when there are none.
                var bubbleModel = new TileBubbleModel() {
                    wind = winnerWind, 
                    id = "hupao",
                    tileCodes = winTileDataList != null && winTileDataList.Count > 0 ? winTileDataList.TileCodes : new int[0],
                };
                yield return _bubblesView.UpdateModelCo(bubbleModel);

                App.AudioManager.PlayOneShot(
                    Components.ResourceDatabase.AudioTag.SoundEffectFallDown);
            }
        }

        /// <summary>
        /// Hides and destroys every win effect, then empties the list so Reset can run again
        /// without leftovers.
        /// </summary>
        void ClearAllWinTileFxs()
        {
            for (int i = 0; i < _winTileFxList.Count; ++i)
            {
                var item = _winTileFxList[i];
                item.Hide();
                Destroy(item.gameObject);
            }
            _winTileFxList.Clear();
        }
        

        #endregion

        #region 亮牌
        /// <summary>
        /// Reveals a seat's hand: unknown tiles of other seats get real codes, then every tile with
        /// a known code is laid down. For the winner in live play this happens through an avatar
        /// animation.
        /// </summary>
        private void DoShowHand(WindDirection wind, WindDirection winnerWind, TileDataList notWinTileDataList, bool isHistory)
        {
            TileHand hand = TileManager.Instance.Hands[wind];

            if (wind != WindDirection.South)
            {
                // A deferred query that is evaluated again at each of its three uses below. The
                // two uses before the loop see every code-0 tile, and the loop assigns codes in
                // order.
                var unknownTiles = hand.UngroupedTiles.Where(t => t.Code == 0);
                SetTileContexts(unknownTiles.ToArray(), notWinTileDataList);
                _frameTilesFxArgs.Tiles.AddRange(unknownTiles);
                var index = 0;
                foreach (var tile in unknownTiles)
                {
                    // When there are more unknown tiles than codes, the extra tiles keep code 0
                    // and stay standing in buildGroup.
                    if (index >= notWinTileDataList.Count)
                    {
                        break;
                    }
                    tile.Code = notWinTileDataList[index].code;
                    index++;
                }
            }

            // Lays only tiles with a positive code; tiles still at 0 keep their status.
            Action buildGroup = () => {
                    hand.ClearDrawnTiles();
                    hand.UngroupedTiles.ForEach((tile) => {
                        tile.Status = tile.Code > 0? TileStatus.Laid : tile.Status;
                    });
                    hand.ArrangeTiles(isAnim: !isHistory, 0.1f);
                };
            if(!isHistory && wind == winnerWind && AvatarBuiltInAnim.Current != null)
            {
                var player = RoomPlayerAvatar.GetInstance(false).Avatars[(int)wind];
                if (player != null && player.isValid)
                {
                    StartCoroutine(AvatarBuiltInAnim.Current.TuiMJ(player, buildGroup,
                        wind == WindDirection.South, endAction: buildGroup));
                }
                else
                {
                    buildGroup();
                }
            }
            else
            {
                buildGroup();
            }

            // Trash talk is disabled once hands are shown, matching its enabling after the deal.
            if (TrashTalkManager.Instance != null)
            {
                TrashTalkManager.Instance.Available = false;
            }

            // Stops interaction on the bottom seat's avatar IK when one is present.
            Common.RoomPlayerAvatar.Instance[TSeatType.stBottom].AvatarIk?.StopAllInteraction();
        }
        #endregion

        /// <summary>
        /// 播放人声
        /// </summary>
        /// <param name="tiles"></param>
        /// <returns></returns>
        IEnumerator PlayTileListVoiceCo(IEnumerable<Tile> tiles,WindDirection wind)
        {
            foreach (var t in tiles)
            {
                var durationTask = MahjongAudioSourceManager.Instance.PlayTileVocal(t, wind);

                yield return new WaitForValue<bool>(() => durationTask.IsCompleted, true);
                yield return new WaitForSeconds(durationTask.Result);
            }
        }
        
        #region LockInteraction
        
        /// <summary>
        /// Only South's input is locked, and only when input is not in touch mode; in touch mode
        /// this does nothing.
        /// </summary>
        protected void LockInteractionDuringAnim(WindDirection wind, bool isLocked)
        {
            if (TileInputManager.Instance.inputMode == TileInputManager.InputMode.Touch)
            {
                return;
            }
            
            if( wind != WindDirection.South )
            {
                return;
            }
            TileInputManager.Instance.canInteract = !isLocked;
        }

        #endregion

        /// <summary>
        /// 前端牌局异常发送
        /// </summary>
        /// <param name="action"></param>
        /// <param name="error"></param>
        /// <param name="message"></param>
        private void ReportActionError(string action, string error, string message)
        {
            App.uniReport.ReportStatisticsEvent("麻将", action, error, AppController.GameSign, message);
            DebugWrapper.LogError($"麻将异常上报！{action},{error},{message}");
        }
    }
}
