/*
 * Handles the node type with an empty Sync, so node data changes nothing on the view itself.
 */
using System;
using clojure.lang;
using Nornerio.ClojureTool;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Nornerio.UI.Unity.BasicViews
{
    public class NodeSyncer : AUISyncer<NodeView>
    {
        public override string SupportType => "node";
        public override void Sync(object data, NodeView ui)
        {
            
        }
    }
}
