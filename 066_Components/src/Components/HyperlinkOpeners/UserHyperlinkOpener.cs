/*
 * Opens a user hyperlink by showing that user's home room. Without a username it returns the link
 * at once. Otherwise it closes an open friends view, shows a tip and waits two seconds, then
 * resets the picture-in-picture camera and fetches the user's info. With that info it shows the
 * friend messages and publishes a FriendRoomView model. The same hyperlink object is returned.
 */
using System.Threading.Tasks;
using Components.Friends;
using Components.GlobalScene;
using Components.Prop;
using static Components.Prop.TextHyperlinkView;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.User;
using Home3D;
using JetBrains.Annotations;
using ViewComponents.Async;
using UniRxTaskExtension = UniRx.TaskObservableExtensions;
using WaitForSeconds = UnityEngine.WaitForSeconds;

namespace Components.HyperlinkOpeners
{
    public class UserHyperlinkOpener : Nornerio.CoreData.Hyperlink.AHyperlinkOpener<UserHyperlink>
    {
        /// <summary>
        /// Publisher used for the tip, camera reset and room view messages.
        /// </summary>
        private readonly IPub _viewOpener;
        private readonly FriendsViewCtrler _friendsViewCtrler;

        public UserHyperlinkOpener(IPub viewOpener)
        {
            _viewOpener = viewOpener;
            // Resolved once at construction from the global default scene controller, so every
            // open uses that same instance.
            _friendsViewCtrler = (App.controllerHub.GetOrCreateSceneController(SceneType.GlobalDefault) as GlobalSceneController)?.FriendsViewCtrler;
        }

        public override async Task<UserHyperlink> OpenAsync(UserHyperlink hyperlink)
        {
            if (string.IsNullOrEmpty(hyperlink.username))
            {
                return hyperlink;
            }
            
            // 如果好友界面还开着，那么先关闭好友界面
            if (_friendsViewCtrler.NeedShow)
            {
                _friendsViewCtrler.Close(true);
                ShowTip(hyperlink.username);
                await new WaitForSeconds(2);
            }
            
            // 将相机归位
            ResetCamera();

            // Converts the UniRx observable into an awaitable Task; the result feeds both the
            // friend messages and the room model.
            var userPropInfo = await UniRxTaskExtension.ToTask(App.dataUpdater.GetOrSyncUserInfo(hyperlink.username)); 
            await _friendsViewCtrler.ShowFriendMessages(userPropInfo);
            // Example: in a game scene with status PlayingGame, miniWindow is true; in the same
            // scene with any other status, it is false.
            await _viewOpener.Publish(new FriendRoomView.Model
            {
                activeInWindow = true,
                miniWindow = (App.database.NowUserScene.IsInGame && (App.database.CurrentGameStatus == DataCenter.GameStatus.PlayingGame)),
                userPropInfo = userPropInfo
            });
            
            return hyperlink;
        }

        private void ShowTip(string username)
        {
            // Message text is a fixed prefix joined with the username.
            _viewOpener.Publish(new TextHyperlinkView.Model("正在进入" + username + "的家"));
        }
        
        private void ResetCamera()
        {
            _viewOpener.Publish(new ThemeCamRotateView.Model
            {
                context = ThemeCamRotateContext.Pip,
                isReset = true
            });
        }
    }
}
