/*
 * Shows or hides the spring effect object according to GameInfoModel.isSpring, and plays the
 * spring sound when the effect turns on. It reports _defaultTimeTaken as the time taken only when
 * the effect is shown, and zero otherwise. Start pushes a fresh model so the effect starts out in
 * the model's default state.
 */
using UnityEngine;

namespace DDZ.Model.View
{
    /// <summary>
    /// 负责显示春天信息的视图
    /// </summary>
    public class ChunTianView : Components.ModelingViewInTime<GameInfoModel>
    {     
        [SerializeField]
        private GameObject _springFx;

        private void Start()
        {
            UpdateModel(new GameInfoModel());
        }

        protected override void UpdateModel(GameInfoModel model, ref float timeTaken)
        {

            if (model.isSpring)
            {
                _springFx.SetActive(true);
                DDZ.View.DDZAudioSourceMgr.Instance.PlaySpringSfx();
            }
            else
            {
                _springFx.SetActive(false);
            }

            timeTaken = model.isSpring ? _defaultTimeTaken : 0;
        }
    }
}
