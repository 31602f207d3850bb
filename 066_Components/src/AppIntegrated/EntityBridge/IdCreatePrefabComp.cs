/*
 * Builds a syncer that instantiates the prefab whose name equals a keyword's name read from entity
 * data. The instance goes under the component's transform.
 */
using System.Linq;
using Common;
using static AppIntegrated.RenderContext;
using Nornerio.ClojureTool;
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
    public class IdCreatePrefabComp : MonoBehaviour
    {
        [Header("预设名称对应id的keyword的name")]
        public GameObject[] prefabs;
        
        /// <summary>
        /// Example: data with idKey set to :prop/lamp picks the prefab named "lamp". Each call
        /// creates a fresh instance, and its returned action destroys only that instance. With no
        /// match, the action does nothing.
        /// </summary>
        public static Syncer MakeSyncer(object idKey)
        {
            return (renderer, data) =>
            {
                var comp = renderer.GetComponent<IdCreatePrefabComp>();
                var id = ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(data, idKey));
                var prefabName = id?.Name;
                var prefab = comp.prefabs.FirstOrDefault(p => p.name == prefabName);
                GameObject ins = null;
                if (prefab)
                {
                    ins = Instantiate(prefab, comp.transform);
                }

                return () =>
                {
                    if (ins != null)
                        Destroy(ins);
                };
            };
        }
    }
}
