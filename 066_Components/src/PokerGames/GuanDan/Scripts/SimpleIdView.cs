/*
 * Updates one view from a Clojure data map, but only when the model's view id equals this
 * component's viewId. The map keys read are priority, state-control?, active, on-click,
 * interactable and text.
 */
using System.Threading.Tasks;
using AppIntegrated;
using Components;
using Components.Attributes;
using Components.UI;
using Nornerio.ClojureTool;

namespace PokerGames.GuanDan.Scripts
{
    public class SimpleIdViewModel
    {
        public string ViewId;
        public object Data;
    }

    public class SimpleIdView : ModelingView<SimpleIdViewModel>
    {
        public string viewId;
        [AllowNone]
        public FlagView flagView;
        
        public override Task UpdateView(SimpleIdViewModel model)
        {
            if (model.ViewId != viewId)
            {
                return Task.CompletedTask;
            }
            
            var data = model.Data;
            
            var priority = ClojureObjectConverter.CastInt(ClojureObjectConverter.Get(data, Clj.Keyword("priority")));
            // state-control? defaults to true; when it is false, the active state and
            // interactability are left untouched.
            var stateControl = ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("state-control?")), true);

            if (stateControl)
            {
                // A missing active key leaves the object active, since the default is true.
                gameObject.SetActive(ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("active")), true));
            }
            
            if (flagView != null)
            {
                
                // The handler reads on-click from the data captured for this update when clicked,
                // and replaces any earlier handler.
                flagView.SetSingleListener(() =>
                {
                    HyperlinkContext.OpenHyperlinks(ClojureObjectConverter.Get(data, Clj.Keyword("on-click")));
                }, priority);
            
                if (stateControl)
                {
                    flagView.SetInteractable(ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, Clj.Keyword("interactable")), true));
                }

                var text = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(data, Clj.Keyword("text")));
                // With no text key, the flag keeps the text it already shows.
                if (text != null)
                {
                    flagView.Show(text, false);
                }

            }

            return Task.CompletedTask;
        }
    }
}
