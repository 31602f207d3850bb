/*
 * Stores task progress events by ID and rebuilds a forest from all of them on every Add. An event
 * becomes the child of whichever event lists its app name in taskSubAppNames; events with no such
 * parent hang under a virtual root. After each rebuild, nodes reached from the root get a
 * NestedLevel equal to their depth. GetSortedProgressTaskModel walks that forest depth-first, so
 * each parent comes right before its descendants.
 */
using System.Collections.Generic;
using Nornerio.CoreData.Events.Extends.Legacy;

namespace Components.ServerEvent
{
	public class TaskProgressEventTreeModel
	{
		/// <summary>
		/// Counts distinct IDs, so adding an event again with the same ID does not raise it.
		/// </summary>
		public int EventCount => treeNodes.Values.Count;


		Dictionary<TaskProgressEventID/*eventName*/, TaskProgressEventNode> treeNodes =
			new Dictionary<TaskProgressEventID, TaskProgressEventNode>();

		// 根节点是一个特殊的节点，实际上是一颗森林的虚根，以免添加节点的逻辑需要额外判断 add root 导致形成环状数据
		TaskProgressEventNode root = new TaskProgressEventNode();


		public void Clear()
		{
			treeNodes.Clear();
			root.children.Clear();
		}


		public TaskProgressEvent Add(TaskProgressEvent eventData)
		{
			// For a known ID the node object is kept and only its data is replaced.
			if (treeNodes.ContainsKey(eventData.ID))
				treeNodes[eventData.ID].data = eventData;
			else
				treeNodes[eventData.ID] = new TaskProgressEventNode() { data = eventData };

			// The whole tree is rebuilt on each Add, so the data returned already carries its
			// recomputed NestedLevel.
			CalculateTree();
			return treeNodes[eventData.ID].data;
		}


		void CalculateTree()
		{
			// 格式：当前节点AppName和它的父节点AppName
			var parentMap = new Dictionary<string, TaskProgressEventNode>();

			// 构建父节点映射
			foreach (var node in treeNodes.Values)
			{
				node.children.Clear();
				node.data.NestedLevel = 0;
				if (node.data.taskSubAppNames != null)
				{
					foreach (var childName in node.data.taskSubAppNames)
					{
						// If two events list the same child name, the one enumerated later becomes
						// the parent.
						parentMap[childName] = node;
					}
				}
			}

			// 构建树结构
			root.children.Clear();
			foreach (var node in treeNodes.Values)
			{
				// The parent is matched by eventAppName alone, so events sharing an app name
				// attach to the same parent.
				if (parentMap.ContainsKey(node.data.ID.eventAppName))
				{
					parentMap[node.data.ID.eventAppName].children.Add(node);
				}
				else
				{
					root.children.Add(node);
				}
			}

			// 设置节点的层级
			foreach (var node in root.children)
			{
				SetNestedLevel(node, 0);
			}
		}


		void SetNestedLevel(TaskProgressEventNode node, int level)
		{
			node.data.NestedLevel = level;
			foreach (var child in node.children)
			{
				SetNestedLevel(child, level + 1);
			}
		}


		public List<TaskProgressEvent> GetSortedProgressTaskModel()
		{
			var sortedTaskProgressEvents = new List<TaskProgressEvent>();

			foreach (var node in root.children)
			{
				DepthFirstSort(node, sortedTaskProgressEvents);
			}

			return sortedTaskProgressEvents;
		}


		/// <summary>
		/// Preorder walk: if the root's children are A and B, and C is a child of A, the output is
		/// A, C, B.
		/// </summary>
		void DepthFirstSort(TaskProgressEventNode treeNode, List<TaskProgressEvent> sortedTaskProgressEvents)
		{
			sortedTaskProgressEvents.Add(treeNode.data);

			foreach (var node in treeNode.children)
			{
				DepthFirstSort(node, sortedTaskProgressEvents);
			}
		}
	}
}
