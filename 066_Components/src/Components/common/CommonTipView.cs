/*
 * Shows a tip popup for one tip type and binds its buttons to the model's callbacks. Each instance
 * reacts only to models whose tipType equals its own serialized value, so several tip views can
 * listen to the same model stream.
 */
using System;
using System.Threading.Tasks;
using Components.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Components.common
{
    public class CommonTipView : ModelingView<CommonTipView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool isShow;
            public TipType tipType;
            public Action onDontShowAgain;
            public Action onIKnow;
        }

        public enum TipType
        {
            Unknown = 0,
            MicroPhone = 1
        }

        [SerializeField] private TipType tipType;
        
        [SerializeField] private FlagView dontShowAgainBtn;

        [SerializeField] private FlagView iKnowBtn;
        
        [SerializeField] private FlagView[] closeBtns;
        
        public override Task UpdateView(Model model)
        {
            if (tipType != model.tipType)
            {
                // A non-matching model leaves visibility and listeners as they were.
                return Task.CompletedTask;
            }

            gameObject.SetActive(model.isShow);

            foreach (var flagView in closeBtns)
            {
                flagView.SetSingleListener(() =>
                {
                    gameObject.SetActive(false);
                });
            }
            
            // Listeners are bound again on every matching update, so they call the latest model's
            // callbacks; both buttons hide the tip after the callback, which may be null.
            dontShowAgainBtn.SetSingleListener(() =>
            {
                model.onDontShowAgain?.Invoke();
                gameObject.SetActive(false);
            });
            
            iKnowBtn.SetSingleListener(() =>
            {
                model.onIKnow?.Invoke();
                gameObject.SetActive(false);
            });

            return Task.CompletedTask;
        }
    }
}
