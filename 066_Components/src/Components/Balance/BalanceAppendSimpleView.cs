/*
 * Shows a short-lived panel that adds a value to the mahjong balance screen. Each update that is
 * shown clones a hidden info-view template under a root. A timed tween later destroys the clones
 * and hides the panel.
 */
using Components.UI.VersusScreen;
using DG.Tweening;
using Nornerio.CoreData.User;
using System.Threading.Tasks;
using UnityEngine;

namespace Components.Balance
{
    /// <summary>
    /// 麻将结算界面-追加简单数值
    /// </summary>
    public class BalanceAppendSimpleView : ModelingView<BalanceAppendSimpleView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public UserPropInfo user;
            public long wuxing;
            public bool isShow;
        }
        [SerializeField] private float _duration;
        [SerializeField] private Transform _root;
        [SerializeField] private BalanceAppendInfoView _balanceInfo;
        private void Awake()
        {
            _balanceInfo.gameObject.SetActive(false);
        }
        public override Task UpdateView(Model model)
        {
            // Cancels any pending auto-hide, so each new update restarts the countdown.
            DOTween.Kill(this);
            if(!model.isShow)
            {
                Hide();
                return Task.CompletedTask;
            }
            DOTween.Sequence()
                .AppendCallback(Hide)
                .SetDelay(_duration)
                .SetId(this);
            gameObject.SetActive(true);
            // Each update adds another clone, and earlier ones stay until Hide clears them all.
            var balance = Instantiate(_balanceInfo, _root);
            balance.gameObject.SetActive(true);
            balance.UpdateView(model);
            return Task.CompletedTask;
        }

        void Hide()
        {
            // Only active children are found, so an inactive template is not destroyed here.
            _root.GetComponentsInChildren<BalanceAppendInfoView>(false).ForEach(cmp=>{
                Destroy(cmp.gameObject);
            });
            gameObject.SetActive(false);
        }
    }
}
