/*
 * Plain holder for the input parts; HasEdited starts false and is set by listeners that
 * InputSyncer attaches.
 */
using TMPro;
using UnityEngine;

namespace Nornerio.UI.Unity.BasicViews
{
    public class InputView : APrefabView
    {
        public TMP_InputField inputField;
        public ImageView image;
        public TextView placeholder;
        public TextView text;
        public bool HasEdited { get; set; } = false;
    }
}
