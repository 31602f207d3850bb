/*
 * Shows the desk-mate choice by passing its model on to a serialized SelectPlayerModelingView;
 * this Model adds nothing, so it is accepted wherever that view's model is.
 */
using System.Threading.Tasks;
using Components.UI.PlayerList;
namespace Components.Friends
{
    public class DeskMateSelectView: ModelingView<DeskMateSelectView.Model>
    {
        public class Model: SelectPlayerModelingView.Model
        {
        }

        [UnityEngine.SerializeField]
        private SelectPlayerModelingView view;
        public override Task UpdateView(Model model)
        {
            // The returned task is the inner view's own, so a caller that awaits this waits for
            // the inner view to finish.
            return view.UpdateView(model);
        }
    }
}
