/*
 * Turns a GameQASelectModel into a two-tab button drawer, with questions on the first tab and
 * answers on the second. Each button is labelled from the title arrays and uses its enum name as
 * the press tip. A click reports the choice through the model's onSelect and hides the drawers.
 */
using System;
using UnityEngine;
using Components;
using WELBENO.Comm;
using Components.UI;

namespace Common.GameModel.Chat.View.WELBENO
{
    public class GameQASelectView : ModelingViewInTime<GameQASelectModel>
    {
        [SerializeField] string questionTab = "问";
        [ArrayLabel(typeof(PopQuestionType))]
        [SerializeField] string[] questionTitle = new[] { "我出", "你出", "下分", "2", "王", "单", "对子", "三张", "别出", "要牌" };
        [SerializeField] string answerTab = "答";
        [ArrayLabel(typeof(PopAnswerType))]
        [SerializeField] string[] answerTitle = new[] { "0", "1", "2", "3", "4", "5", "6", "好的", "不行", "一般", "很多" };

        [SerializeField] ButtonDrawerHub buttons;

        protected override void UpdateModel(GameQASelectModel model, ref float timeTaken)
        {
            // The drawer is hidden only when both lists are null or empty. If either list has
            // entries, both arrays must be non-null, since ConvertAll is applied to each.
            if (model.questionIds.IsNullOrEmpty() && model.answerIds.IsNullOrEmpty())
            {
                buttons.show = false;
                return;
            }

            string[] qTips = Array.ConvertAll(model.questionIds, id => ((PopQuestionType)id).ToString());
            string[] aTips = Array.ConvertAll(model.answerIds, id => ((PopAnswerType)id).ToString());
            // Ids index straight into the title arrays, so with the default titles a question id
            // must be 0 to 9 and an answer id 0 to 10.
            string[] qTitles = Array.ConvertAll(model.questionIds, id => questionTitle[id]);
            string[] aTitles = Array.ConvertAll(model.answerIds, id => answerTitle[id]);

            buttons.buttonTabs = new[] { questionTab, answerTab };
            buttons.pressTips = new[] { qTips, aTips };
            buttons.buttons = new[] { qTitles, aTitles };
            buttons.onClick = (groupIdx, idx) =>
            {
                // Tab 0 means questions and any other tab means answers. Example: group 1, idx 2
                // passes (false, answerIds[2]) to onSelect.
                bool isAsk = groupIdx == 0;
                int id = isAsk ? model.questionIds[idx] : model.answerIds[idx];
                model.onSelect(isAsk, id);
                buttons.HideDrawers();
            };
            buttons.show = true;
        }
    }
}
