/*
 * Tree node pairing one task progress event with its child nodes, which start as an empty list.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Events.Extends.Legacy;

namespace Components.ServerEvent
{
    public class TaskProgressEventNode
    {
        public TaskProgressEvent data;
        public List<TaskProgressEventNode> children = new List<TaskProgressEventNode>();
    }
}
