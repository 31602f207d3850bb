/*
 * Writes a property appearance's description, passed through a format string, into every assigned
 * TextMesh, skipping null entries.
 */
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Prop.View
{
    public class DescriptionRenderer : MonoBehaviour, IApprRenderer
    {
        [Header("自定义描述")]
        [SerializeField] public TextMesh[] descriptions;
        [SerializeField] public string descriptionFormat = "{0}";

        void IApprRenderer.UpdateAppr(PropertyAppearance appr)
        {
            SetDescription(appr.Description);
        }

        void SetDescription(string text)
        {
            if (descriptions.Length == 0)
            {
                return;
            }
            // A null description clears the text instead of being formatted; otherwise it fills
            // {0}, so a format of "x{0}" with text "3" gives "x3".
            text = text == null ? string.Empty : string.Format(descriptionFormat, text);
            foreach (var description in descriptions)
            {
                if (description == null) continue;
                
                description.text = text;
            }
        }
    }
}
