/*
 * Plays the pass voice for the model's seat and holds the view for waitDuration seconds. History
 * models are skipped without sound, and timeTaken is left unchanged for them.
 */
using Components.Game.View;
using UnityEngine;

namespace DDZ.Model.View
{
    /// <summary>
    /// 过牌视图
    /// </summary>
    public class PassView : Components.ModelingViewInTime<PassModel>
    {
        [SerializeField]
        private float waitDuration = 0.3f;

        protected override void UpdateModel(PassModel model, ref float timeTaken)
        {
            if (model.isHistory)
                return;
            
            DDZ.View.DDZAudioSourceMgr.Instance.PlayBuYao(model.seat);
            timeTaken = waitDuration;
        }
    }
}
