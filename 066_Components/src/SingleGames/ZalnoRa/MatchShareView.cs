/*
 * Controls the share button for the match-three result, on non-PC builds only. A game start hides
 * the button and the share panel. A game over fills the challenge text with the app's game name
 * and the user's name, and shows the button only if at least one share platform is configured. A
 * click reports analytics, hides the prop panel and asks the global scene for a screenshot, with
 * callbacks that switch which objects are visible.
 */
using System.Threading.Tasks;
using Common;
using Components;
using Components.Config;
using Components.EventHubSystem;
using Components.Game.MatchThree.LevelData;
using Components.GlobalScene;
using static Components.Prop.View.PropPanel;
using Components.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SingleGames.ZalnoRa
{
    public class MatchShareView:MonoBehaviour, IEventListenerInScene
    {
        
        [SerializeField]
        private FlagView btnShare;

        [SerializeField]
        private GameObject[] hideWhenShare;

        [SerializeField]
        private Camera targetCamera;

        [SerializeField]
        private GameObject matchThreeShare;

        [SerializeField]
        private Text shareText;

        /// <summary>
        /// Looks up the controller on every access. The as cast gives null if the controller is not
        /// a GlobalSceneController.
        /// </summary>
        private GlobalSceneController globalScene => App.controllerHub.GetOrCreateSceneController(SceneType.GlobalDefault) as GlobalSceneController;

        public void RegisterEventHub(IEventHubForScene hub)
        {
            // On PC no handler or click listener is attached, so the button is never shown or
            // wired.
            if (FeatureConfig.IsPC)
            {
                return;
            }
            hub.Register<GameStart>(OnGameStart);
            hub.Register<GameOver>(OnGameOver);
            RegisterScreenShotAndShare();
        }

        private Task OnGameOver(GameOver arg)
        {
            shareText.text =
                $"您的{GameConfig.Instance().App.GameName}好友<color=#00E5FF>{App.database.UserInfo.userName}</color>在<color=#FF9C8D>黄金岛消消乐</color>向你发起挑战！";
            btnShare.gameObject.SetActive(GameConfig.Instance().App.AppDeliveryConfig.CanShareToAtLeastOnePlatform);
            return Task.CompletedTask;
        }

        private Task OnGameStart(GameStart arg)
        {
            btnShare.gameObject.SetActive(false);
            matchThreeShare.SetActive(false);
            return Task.CompletedTask;
        }

        private void RegisterScreenShotAndShare()
        {
            btnShare.btn.onClick.AddListener(() =>
            {
                GA.Report(GADesigns.Match3ShareBtn);
                App.viewModelPubsub.Publish(new Components.Prop.View.PropPanel.Model { isShow = false, passEffectTypeCompare = true });
                // One callback shows matchThreeShare and hides every object in hideWhenShare; the
                // other puts both back.
                globalScene.ShareScreenShotCtrler.CreateShareScreenShot(50, targetCamera, () =>
                {
                    hideWhenShare.ForEach(g => g.SetActive(true));
                    matchThreeShare.SetActive(false);
                }, () =>
                {
                    matchThreeShare.SetActive(true);
                    hideWhenShare.ForEach(g => g.SetActive(false));
                });
            });
        }
    }
}
