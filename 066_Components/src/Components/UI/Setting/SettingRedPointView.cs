/*
 * Shows or hides a red-point marker from the model's isShow flag and returns an already completed
 * task, since there is no asynchronous work.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace Components.UI.Setting
{
    public class SettingRedPointView : ModelingView<SettingRedPointView.Model>
    {
        [SerializeField] FlagView redPoint;


        public override Task UpdateView(Model model)
        {
            redPoint.Show(model.isShow);

            return Task.CompletedTask;
        }

        public class Model
        {
            public bool isShow;
        }
    }
}
