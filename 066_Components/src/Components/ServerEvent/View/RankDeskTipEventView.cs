/*
 * Adapts a rank tip event model to a shared DirectEventView3D: it installs an extra initialisation
 * hook and then delegates the update to that view. The hook wires the main-body click into a
 * multiple-actions delegate. It also configures an avatar delegate to show a single avatar, or,
 * for team rankings, the team members together with the team rank key.
 */
using System;
using System.Threading.Tasks;
using Components.Avatar;
using Components.RankBoard;
using UnityEngine;
using Components.User;
using Components.UI;
using Nornerio.CoreData.Prop;

namespace Components.ServerEvent.View
{
    public class RankDeskTipEventView : ModelingView<RankDeskTipEventView.Model>
    {
        public class Model : DirectEventViewModel
        {
            public Action<UnityEngine.Object> OnClickMainBody;
            public long PeriodNum;
            public RankBoardUtil.RankTipType RankTipType;
            public RankType RankType;
            public UserData[] TeamUserDatas;
            public string TeamRankKey;
            public bool AutoClickMainBody;
        }

        [SerializeField]
        DirectEventView3D _view;

        public override Task UpdateView(Model model)
        {
            // The hook is replaced on every call, so it always captures the latest model; it runs
            // whenever the inner view invokes it with its action and view delegates.
            _view.IniterExtraInit = (action, view) =>
            {
                if (action is DirectEventMultipleActionsDelegate multipleActionsDelegate)
                    multipleActionsDelegate.InitMainBodyClick(model.OnClickMainBody, model.AutoClickMainBody);
                if (view is AvatarEventViewDelegate avatarEventViewDelegate)
                {
                    // Non-team rankings turn off the multi-avatar display and clear any handler
                    // left by an earlier team model.
                    if (model.RankType != RankType.Team)
                    {
                        avatarEventViewDelegate.showMultiAvatar = false;
                        avatarEventViewDelegate.InitMultiAvatar = null;
                    }
                    else
                    {
                        avatarEventViewDelegate.showMultiAvatar = true;
                        avatarEventViewDelegate.InitMultiAvatar = (players, playersNameText) =>
                        {
                            // Every player slot is cleared first, so slots without a team member
                            // stay empty; the loop indexes players by team member, so there must
                            // be at least as many slots as TeamUserDatas entries.
                            players.ForEach(p => p.Clear());
                            for (var i = 0;
                                i < model.TeamUserDatas.Length;
                                i++)
                            {
                                players[i].Refresh(model.TeamUserDatas[i].UserInfo);
                            }

                            playersNameText.Show(model.TeamRankKey, true);
                        };
                    }
                }
            };
            return _view.UpdateView(model);
        }
    }
}
