/*
 * Plays a fly-in level-up show with its own AvatarHonorLevelView. It publishes the model, shows
 * the old signs, flies in, switches to the new signs so their change animates, waits, and flies
 * out. When the user is in game, it then emphasizes the first panel's user name. Positions depend
 * on whether the user is in game, and the root's original scale is captured in Awake so every
 * fly-in can restore it.
 */
using System.Collections;
using Common.GameModel.View;
using Components.EditorExtension;
using DG.Tweening;
using UnityEngine;

namespace Components.HonorLevel
{
    public class HonorLevelUpView: MonoBehaviour
    {
        public class Model
        {
            public HonorLevelModel oldLevel;
            public HonorLevelModel newLevel;
        }

        [SerializeField] private AvatarHonorLevelView avatarHonorLevelView;
        [SerializeField] private Transform root;
        [SerializeField] private GameObject spawnFx;

        [SerializeField, ShowAs("飞入时长")] private float flyInDuration = 1f;
        [SerializeField, ShowAs("飞入位置-游戏中")] private Vector3 flyInEndPositionInGame;
        [SerializeField, ShowAs("飞入位置-游戏外")] private Vector3 flyInEndPositionNotInGame;

        // 星星动画时长
        [SerializeField, ShowAs("星星动画时长")] private float honorLevelAnimDuration = 3f;

        [SerializeField, ShowAs("飞出时长")] private float flyOutDuration = 1f;
        [SerializeField, ShowAs("飞出终点位置-游戏中")] private Vector3 flyOutEndPositionInGame;
        [SerializeField, ShowAs("飞出终点位置-游戏外")] private Vector3 flyOutEndPositionNotInGame;

        private Vector3 rootScale;

        private void Awake()
        {
            rootScale = root.localScale;
        }

        public IEnumerator UpdateView(Model model)
        {
            if (model.oldLevel == null)
            {
                // Without an old level there is nothing to animate from, so the show is skipped.
                yield break;
            }

            App.Topics.Publish(model);

            // The nested view's UpdateAvatarHonorLevel is called directly, skipping its
            // UpdateView, so it never starts another level-up show.
            avatarHonorLevelView.UpdateAvatarHonorLevel(model.oldLevel, root);

            yield return FlyIn();

            // Same user and a new model, so the nested view runs its exp-gain and sign-appear
            // animations here.
            avatarHonorLevelView.UpdateAvatarHonorLevel(model.newLevel, root);

            yield return new WaitForSeconds(honorLevelAnimDuration);

            yield return FlyOut();

            if (App.database.NowUserScene.IsInGame)
            {
                var panel = PlayerViewHub.Instance.GetPanel(0);
                if (panel)
                {
                    panel.EmphasizeUserName();
                }
            }
        }

        private IEnumerator FlyIn()
        {
            // Turned off first so it is re-enabled even if it was already active.
            spawnFx.SetActive(false);
            spawnFx.SetActive(true);

            // 在IsInGame == false的情况下, root有被UnAttachToPlayer方法设置过scale=0的风险，这里需要对scale进行还原
            root.localScale = rootScale;
            
            
            var flyInEndPosition = App.database.NowUserScene.IsInGame ? flyInEndPositionInGame : flyInEndPositionNotInGame;
            root.localPosition = flyInEndPosition;
            // From() makes the root grow from zero up to its restored scale.
            root.DOScale(0, flyInDuration).From();
            yield return new WaitForSeconds(flyInDuration);
        }

        private IEnumerator FlyOut()
        {
            var flyOutEndPosition = App.database.NowUserScene.IsInGame ? flyOutEndPositionInGame : flyOutEndPositionNotInGame;
            // Move and shrink run at the same time over flyOutDuration.
            root.DOLocalMove(flyOutEndPosition, flyOutDuration);
            root.DOScale(0, flyOutDuration);
            yield return new WaitForSeconds(flyOutDuration);
        }

        private void OnDestroy()
        {
            // Removing the nested view also triggers its OnDestroy, which removes the sign effect
            // root it built under root.
            Destroy(avatarHonorLevelView.gameObject);
        }
    }
}
