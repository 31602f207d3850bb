/*
 * A prefab view with nothing beyond APrefabView, used by NodeSyncer.
 */
using clojure.lang;
using UnityEngine;

namespace Nornerio.UI.Unity.BasicViews
{
    public class NodeView : APrefabView
    {
        
    }
}
