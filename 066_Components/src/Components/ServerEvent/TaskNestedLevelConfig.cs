/*
 * Asset of task-name background materials, picked by nesting level and cycling through the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Components.ServerEvent
{
    [CreateAssetMenu(menuName = "NORNERIO/嵌套任务层次配置", fileName = "TaskNestedLevelConfig")]
    public class TaskNestedLevelConfig : ScriptableObject
    {
        public List<Material> taskNameBGMaterials = new List<Material>();

        public Material GetMaterial(int taskNestedLevel)
        {
            // Wraps around: with three materials, level 4 uses index 1. The list must not be empty
            // and the level must not be negative.
            int matIndex = taskNestedLevel % taskNameBGMaterials.Count;
            return taskNameBGMaterials[matIndex];
        }
    }
}
