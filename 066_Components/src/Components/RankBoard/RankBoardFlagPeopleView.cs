/*
 * Shows one participant in a rank-start banner's multi-player row: the avatar item view gets the
 * user data and the name label gets the username, all synchronously.
 */
using System.Threading.Tasks;
using Components.UI.PlayerList;
using Components.User;
using UnityEngine;
using UnityEngine.UI;

namespace Components.RankBoard
{
    public class RankBoardFlagPeopleView : ModelingView<RankBoardFlagPeopleView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public UserData userInfo;
        }

        [SerializeField] private PlayerListItemView ourSideSinglePlayerView;
        [SerializeField] private Text ourSideSingleUsernameText;

        public override Task UpdateView(Model model)
        {
            ourSideSinglePlayerView.UpdateView(model.userInfo);
            ourSideSingleUsernameText.text = model.userInfo?.Username;
            return Task.CompletedTask;
        }
    }
}
