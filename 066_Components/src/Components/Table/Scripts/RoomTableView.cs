/*
 * Turns the table object on or off from a Model. Show and Hide build a new Model on every access.
 */
using System.Threading.Tasks;

namespace Components.Table.Scripts
{
    public class RoomTableView : ModelingView<RoomTableView.Model>
    {
        public class Model
        {
            public bool IsShow;

            public static Model Show => new Model { IsShow = true };
            public static Model Hide => new Model { IsShow = false };
        }

        public override Task UpdateView(Model model)
        {
            gameObject.SetActive(model.IsShow);
            return Task.CompletedTask;
        }
    }
}
