/*
 * Checks a tile before it is discarded. A tile marked shang jing by the NCMJ tile context needs a
 * Yes/No confirmation; any other tile, or a tile with a context of another type, passes at once.
 */
using Components;
using Mahjong;
using Mahjong.Model.View;
using System;
using UnityEngine;

namespace NCMJ.Model.View
{
    /// <summary>
    /// 打出精牌不能听牌
    /// </summary>
    public class JingDiscardValidator : MonoBehaviour, ITileSelectValidator
    {
        public void Validate(Tile tile, Action onSucceed, Action onFail)
        {
            var context = tile.context as NCMJTileContext;
            if (context != null && context.checkShangJing(tile.Code))
            {
                // Yes calls onSucceed and No calls onFail; a null callback for the chosen answer
                // is simply skipped.
                ConfirmationBox.ShowMessage("您真的要打出精牌吗？", (isOk, ctx) =>
                {
                    if (isOk && onSucceed != null)
                    {
                        onSucceed();
                    }
                    else if (!isOk && onFail != null)
                    {
                        onFail();
                    }
                }, ConfirmationBoxButtons.YesNo);
            }
            else
            {
                if (onSucceed != null)
                    onSucceed();
            }
        }
    }
}
