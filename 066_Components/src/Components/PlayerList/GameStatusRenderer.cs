using Components.Attributes;
using Components.UI.PlayerList;
using Components.User;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Components.PlayerList
{
    /// <summary>
    /// Shows the icon of the game the player is in, or hides the status image.
    /// </summary>
    public class GameStatusRenderer : MonoBehaviour,IDecorationRenderer
    {
        [SerializeField]
        private Image _statusImg;

        [SerializeField]
        private SpriteAtlas _gameIcons;

        public void Show(IUserInfoAdapter userInfoAdapter)
        {
            UserActivity userActivity = userInfoAdapter.LatestActivity;
            // Being in a game needs both an in-game activity type and a game link whose game type
            // is not Unknown. If either is missing, the icon is hidden.
            bool inGame = userActivity is
                { Type: UserActivityType.EnterServer or UserActivityType.ReplayReceived }
                && userActivity.Location is GameHyperlink { gameType: not Nornerio.CoreData.Games.ServerGameType.Unknown };
            var gameIcon = !inGame ? null
                : _gameIcons.GetSprite(Common.GameSigns.GetGameSign((userActivity.Location as GameHyperlink).gameType));
            // A game with no sprite in the atlas also hides the image, so the image never keeps an
            // icon from an earlier player.
            if (inGame && gameIcon!=null)
            {
                _statusImg.sprite = gameIcon;
                _statusImg.gameObject.SetActive(true);
                return;
            }
            _statusImg.gameObject.SetActive(false);
        }

        public void Destroy()
        {
        }
    }
}
