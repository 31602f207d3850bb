/*
 * A prefab view with nothing beyond APrefabView.
 */
using UnityEngine;

namespace Nornerio.UI.Unity.BasicViews
{
    public class ShadowUIView : APrefabView
    {
        
    }
}
