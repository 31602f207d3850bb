/*
 * Holds the Button, text and image parts that ButtonSyncer updates.
 */
using UnityEngine.UI;

namespace Nornerio.UI.Unity.BasicViews
{
    public class ButtonView:APrefabView
    {
        public Button button;
        public TextView text;
        public ImageView image;
    }
}
