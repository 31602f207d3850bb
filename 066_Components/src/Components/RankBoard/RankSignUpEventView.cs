/*
 * Pop-up announcing a rank event sign-up. UpdateView shows the pop-up and binds the detail button
 * to hide it and then run the model's callback. It also splits the rank name into a base name and
 * a period number when RankBoardUtil can parse one. The close button only hides the pop-up.
 */
using System;
using System.Threading.Tasks;
using Components.UI;
using Components.UIAnimation;
using UnityEngine;
using UnityEngine.UI;

namespace Components.RankBoard
{
    public class RankSignUpEventView : ModelingView<RankSignUpEventView.Model>
    {
        [Serializable]
        public class Model
        {
            public string rankName;
            public Action onClick;
        }

        [SerializeField] private FlagView closeBtn;
        [SerializeField] private FlagView detailBtn;
        [SerializeField] private Text rankNameText;
        [SerializeField] private Text periodNumText;
        [SerializeField] private GameObject periodGO;
        [SerializeField] private UIAnimationPlaylist uiAnimationPlaylist;

        private void OnEnable()
        {
            // This runs on every activation, including the one UpdateView causes when the pop-up
            // was hidden.
            uiAnimationPlaylist.Play();
        }
        
        private void Start()
        {
            closeBtn.SetSingleListener(() => { gameObject.SetActive(false); });
        }

        public override Task UpdateView(Model model)
        {
            gameObject.SetActive(true);
            detailBtn.SetSingleListener(() =>
            {
                // The pop-up is hidden before onClick is invoked, so the callback runs with it
                // already closed.
                gameObject.SetActive(false);
                model.onClick?.Invoke();
            });
            
            if (RankBoardUtil.ParsePeriodRankName(model.rankName, out var realRankName, out var periodNum))
            {
                rankNameText.text = realRankName;
                // The parsed period number goes into the period label; without a parsed period,
                // the label's container is hidden instead.
                periodNumText.text = $"第{periodNum}期";
                periodGO.SetActive(true);
            }
            else
            {
                rankNameText.text = model.rankName;
                periodGO.SetActive(false);
            }
            
            return Task.CompletedTask;
        }
    }
}
