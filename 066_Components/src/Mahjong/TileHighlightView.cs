/*
 * Turns the per-tile laizi effect on tile roots on or off, and plays a wider laizi effect with a
 * sound. A tile counts as laizi when its context is a MahjongContext with isLaizi set. IsLaizi
 * reads that flag and SetLaiziFx applies it, and both instance methods use the pair for every tile
 * in their arguments.
 */
using UnityEngine;
using Components;
using Components.UI;
using GameBase;
using Mahjong.Model;
using Mahjong.Model.View;
using DG.Tweening;
using ZZMJ;

namespace Mahjong
{
    [EventQueueMessage(channel: "Mahjong.View")]
    public struct TileHighlightModel
    {
        public TileHighlightType type;
        public WindDirection wind;

        public TileHighlightModel(TileHighlightType type, WindDirection wind = WindDirection.South)
        {
            this.type = type;
            this.wind = wind;
        }
    }

    public class TileHighlightView : ModelingViewInTime<TileHighlightModel>
    {
        public FlagView goLaiziFx;
        public FlagView goLaiziFxWhenDeal;

        public float tFxAnimBlock = 0.5f;
        public float tFxAnimHold = 1.5f;
        public float tLaiziTileFxDelay = 0.3f;
        public float tLaiziFxWhenDeal = 1.5f;

        /// <summary>
        /// Reads no model fields. Each update shows goLaiziFx for tFxAnimHold, plays the sound and
        /// reports tFxAnimBlock through timeTaken.
        /// </summary>
        protected override void UpdateModel(TileHighlightModel model, ref float timeTaken)
        {
            goLaiziFx.Show(true, tFxAnimHold);
            MahjongAudioSourceManagerGeneric<ZZMJAudioSourceManager>.Instance.PlayGetHZSfx();
            timeTaken = tFxAnimBlock;
        }

        public void HighlightTiles(TilesEffectArgs args)
        {
            if (args.Tiles == null)
            {
                return;
            }

            // Effects stay on only for laizi tiles of a Draw action; for any other action, every
            // listed tile's effect is switched off.
            bool ignoreFxWhenDeal = args.action == TileAction.Draw;
            foreach (var e in args.Tiles)
            {
                SetLaiziFx(e, ignoreFxWhenDeal && IsLaizi(e));
            }
        }

        public void ShowFxWhenDeal(TilesEffectArgs args)
        {
            if (args.Tiles == null) { return; }

            bool laizi = false;
            foreach (var e in args.Tiles)
            {
                bool l = IsLaizi(e);
                laizi |= l;
                SetLaiziFx(e, l);
            }

            // The shared effect and sound play once per call, however many laizi tiles are dealt.
            if (laizi)
            {
                goLaiziFxWhenDeal.Show(show: true, time: tLaiziFxWhenDeal);

                MahjongAudioSourceManagerGeneric<ZZMJAudioSourceManager>.Instance.PlayGetHZSfx();
            }
        }

        public static bool IsLaizi(Tile tile)
        {
            if (tile != null)
            {
                var ctx = tile.context as MahjongContext;
                if (ctx != null)
                {
                    return ctx.isLaizi;
                }
            }
            return false;
        }

        public static bool SetLaiziFx(Tile tile, bool isLaizi)
        {
            if (tile != null)
            {
                GameObject fxLaizi = tile.RootFx;

                // Returns true only when the state changed. A null tile, a missing RootFx or a
                // state that already matches each return false.
                if (fxLaizi != null && fxLaizi.activeSelf != isLaizi)
                {
                    fxLaizi.SetActive(isLaizi);
                    return true;
                }
            }
            return false;
        }
    }
}
