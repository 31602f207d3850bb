/*
 * Previews a trash-talk prop by writing its appearance description into a text label.
 */
using Components.Prop;
using UnityEngine;
using UnityEngine.UI;

namespace Components.GamePropsStore.Scripts.View {
    public class TrashTalkPreview : PropAndRewardObject
    {
        public Text description;

        private static readonly string DefaultDescription = "";

        protected override void UpdateAppr(Nornerio.CoreData.Prop.PropertyAppearance appr)
        {
            // A null appearance or a missing description shows the empty default, which also
            // clears any previous text.
            description.text = appr?.Description ?? DefaultDescription;
        }
    }
}
