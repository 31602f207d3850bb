/*
 * Fades a phase title in or out through a FadeInOutEffect. When AutoDelayHide is positive, it also
 * schedules a fade-out after that many seconds. Each update kills any pending auto-hide, keyed by
 * this component, before acting.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Threading.Tasks;
using Components.Effects;

namespace PokerGames.GD
{
    public class GameTextPhaseViewModel
    {
        public bool Show;

        public string PhaseName;

        public float AutoDelayHide;
    }

    public class GameTextPhaseView : Components.ModelingView<GameTextPhaseViewModel>
    {
        public Text text;

        public FadeInOutEffect inOutFx;

        public override Task UpdateView(GameTextPhaseViewModel model)
        {
            DOTween.Kill(this);
            if (model.Show)
            {
                text.text = model.PhaseName;
                inOutFx.FadeIn();
                // With zero or a negative delay, the text stays until a later update with Show
                // false.
                if (model.AutoDelayHide > 0)
                {
                    DOTween.Sequence()
                        .SetId(this)
                        .AppendInterval(model.AutoDelayHide)
                        .AppendCallback(() => inOutFx.FadeOut());
                }
            }
            else
            {
                inOutFx.FadeOut();
            }

            return Task.CompletedTask;
        }
    }
}
