/*
 * Rebuilds a mahjong hand view from a player's grouped and loose tiles. It sizes the hand to all
 * tiles, clears and recreates it, adds each group, gives the remaining ungrouped tiles the loose
 * codes in order, then sorts the hand.
 */
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Mahjong;
using UnityEngine;

namespace Components.Share
{
    public class MahjongHandTileAdapter : ModelingViewInTime<MahjongHandTileAdapterModel>
    {
        public TileHand tileHand;
        protected override void UpdateModel(MahjongHandTileAdapterModel model, ref float timeTaken)
        {
            // Total hand size, e.g. 7 loose codes plus two groups of 3 tiles gives 13.
            var handTileLength = model.handTileCodes.Length + 
                                 model.handGroups.Sum(g => g.tileCodes.Length);

            tileHand.Clear();
            tileHand.tileCount = handTileLength;
            tileHand.CreateHand(false);
            foreach (var group in model.handGroups)
            {
                tileHand.AddGroup(group.tileCodes, group.type);
            }

            // Relies on UngroupedTiles matching handTileCodes in count after the groups are added;
            // the codes are assigned in order.
            var index = 0;
            foreach (var tile in tileHand.UngroupedTiles)
            {
                tile.Code = model.handTileCodes[index];
                ++index;
            }
            tileHand.SortAndArrange(false);
        }
    }

    public class MahjongHandTileAdapterModel
    {
        public List<HandGroupInfo> handGroups;
        public int[] handTileCodes;

        public MahjongHandTileAdapterModel(MahjongRoomCharacter user)
        {
            // Stores references to the character's collections, so later changes to them show up
            // in this model.
            this.handGroups = user.handGroups;
            this.handTileCodes = user.handTileCodes;
        }
    }
}
