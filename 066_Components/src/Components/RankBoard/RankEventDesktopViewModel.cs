/*
 * Plain data passed to a desktop rank-event view: display type, server message, scene,
 * neighbouring ranks, paging with previous and next rank ids, navigation and show callbacks, and a
 * failure flag that starts false.
 */
using System;
using Cheers;
using Components.ServerEvent;

namespace Components.RankBoard
{
    public class RankEventDesktopViewModel : RankEventViewModel
    {
        public RankEventDesktopViewType viewType;

        public RankDesktopMessageView.Model serverEvent;

        public SceneType scene;
        /// <summary>
        /// Each neighbour entry carries an optional rank index, a rank value and a username.
        /// </summary>
        public (int? rankIndex, long rank, string username)[] neighboursData;
        public Action OnPrevious;
        public Action OnNext;
        public Action OnDoubleClick;
        public Action OnShow;
        public Action OnShowEnd;

        public int TotalPage;
        public int CurrentPage;
        
        public string PrevRankId;
        public string NextRankId;
        
        public bool hasFailed = false;
    }
}
