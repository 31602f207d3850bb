/*
 * Shows a question or answer bubble above one seat. When an audio manager instance exists, it
 * plays the matching clip and returns a Task<float> for the display time; otherwise the task is
 * completed with the bubble's default show time. That task goes to the bubble. When a portrait is
 * shown, the task also goes to the portrait act, and the bubble appears only from the act's onPlay
 * callback. Init rebuilds the bubble array from each player child's viewPath node.
 */
using Unity;
using UnityEngine;
using Components;
using Components.PlayerInfo;
using WELBENO.Comm;
using Components.UI;
using GameBase;
using Cheers;

namespace Common.GameModel.Chat.View.WELBENO
{
    public class GameQAView : ModelingViewInTime<GameQAModel>, IPlayerInfoSubView
    {
        [Header("人物信息归一化的初始化：")]
        [SerializeField] string viewPath = "QuestionBubble";
        [SerializeField] BubbleViewHub bubbles;
        [SerializeField] Common.GameModel.View.PortraitsView portraitsView;
        [TestModel("")]
        [SerializeField] GameQAModel testModel;

        protected override void UpdateModel(GameQAModel model, ref float timeTaken)
        {
            // Without bubbles, no audio plays and nothing is shown.
            if (bubbles == null)
            {
                return;
            }

            float displayTime = bubbles.DefaultShowTime;
            System.Threading.Tasks.Task<float> popTime;
            if (PokerAudioManager<global::WELBENO.WELBENOAudioManager>.Instance != null)
            {
                if (model.isAsk)
                {
                    popTime = PokerAudioManager<global::WELBENO.WELBENOAudioManager>.Instance.PlayPopQuestion(
                        (TSeatType)model.index, model.qaId, displayTime);
                }
                else
                {
                    popTime = PokerAudioManager<global::WELBENO.WELBENOAudioManager>.Instance.PlayPopAnswer(
                        (TSeatType)model.index, model.qaId, displayTime);
                }
            }
            else
            {
                popTime = System.Threading.Tasks.Task.FromResult(displayTime);
            }

            // The bubble text is the enum member name of qaId; an id with no matching member shows
            // as its number.
            string info = model.isAsk
                ? ((PopQuestionType)model.qaId).ToString()
                : ((PopAnswerType)model.qaId).ToString();

            // The same popTime task is passed to both the portrait act and the deferred bubble.
            if (portraitsView != null && model.showPortrait)
            {
                portraitsView.ShowPortrait(new PortraitsModel.Act()
                {
                    seat = (TSeatType)model.index,
                    onPlay = () =>
                    {
                        bubbles.ShowBubble(model.index, info, 0f, timeTask: popTime);
                    },
                    playTimeTask = popTime
                });
            }
            else
            {
                bubbles.ShowBubble(model.index, info, 0f, timeTask: popTime);
            }
        }

        public virtual void Init(Transform trans, int playerCount)
        {
            // Replaces the hub's bubble array. Child i of trans must have a BubbleView at
            // viewPath; otherwise Find returns null and the GetComponent call throws.
            bubbles.bubbles = new BubbleView[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                bubbles.bubbles[i] = trans.GetChild(i).Find(viewPath).GetComponent<BubbleView>();
            }
        }

        [ClickMe]
        void TestShowAll()
        {
            // Shows testModel's entry at seats 0 through 3 at once, keeping its portrait setting.
            for (int i = 0; i < 4; i++)
            {
                UpdateModel(new GameQAModel
                {
                    index = i,
                    qaId = testModel.qaId,
                    isAsk = testModel.isAsk,
                    showPortrait = testModel.showPortrait
                });
            }
        }
    }
}
