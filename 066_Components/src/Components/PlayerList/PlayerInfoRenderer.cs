/*
 * Shows an info box for a selected player: the display name, a game status text, and a panel color
 * from statusColorConfig. The public Show hides the box when the player is not selected and
 * otherwise fills it through the private Show.
 */
using System.Linq;
using Components.Attributes;
using Components.UI.PlayerList;
using Components.User;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PlayerList
{
    public class PlayerInfoRenderer : MonoBehaviour, ISelectionStatusRenderer
    {
        [SerializeField]
        Text txtName;

        [SerializeField]
        Text txtStatus;

        [SerializeField]
        Image imgStatusPanel;

        /// <summary>
        /// Index 0 is used while in a game and index 1 otherwise, so the array needs at least two
        /// entries.
        /// </summary>
        [SerializeField]
        [ArrayLabel("游戏中","非游戏中")]
        private Color[] statusColorConfig;

        void Show(IUserInfoAdapter userInfoAdapter)
        {
            string userName = userInfoAdapter.PropInfo.nickName;
            // Falls back to the account name when the nickname is null or empty.
            if (string.IsNullOrEmpty(userName))
                userName = userInfoAdapter.PropInfo.userName;

            txtName.text = userName;
            string gameName = "不在游戏中";
            Color bgColor = statusColorConfig[1];
            UserActivity userActivity = userInfoAdapter.LatestActivity;
            // A null activity fails the pattern, which keeps the not-in-game text and color.
            if (userActivity is { Type: UserActivityType.EnterServer or UserActivityType.ReplayReceived })
            {
                GameHyperlink gameLocation = userActivity.Location as GameHyperlink;
                // The status is the game's short name followed by the server name. With no game
                // config, ShortGameName is null, which Concat treats as empty, so only the server
                // name shows.
                gameName = string.Concat(Configs.GetGameConfig(Common.GameSigns.GetGameSign(gameLocation.gameType))?.ShortGameName,
                    gameLocation.serverName);
                bgColor = statusColorConfig[0];
            }

            txtStatus.text = gameName;
            imgStatusPanel.color = bgColor;
            gameObject.SetActive(true);
        }

        /// <param name="isSelected">处于被选择状态时，显示此头像信息框</param>
        public void Show(IUserInfoAdapter info, bool isSelected)
        {
            if (isSelected)
            {
                Show(info);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void Destroy()
        {
        }
    }
}
