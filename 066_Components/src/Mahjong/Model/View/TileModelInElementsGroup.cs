/*
 * A delegate that yields tiles, and a validator that reports its result through success or failure
 * callbacks.
 */
using System;
using System.Collections.Generic;

namespace Mahjong.Model.View
{
    public delegate IEnumerable<Tile> GetTilesDelegate();

    public interface ITileSelectValidator
    {
        void Validate(Tile tile, Action onSucceed, Action onFail);
    }
}
