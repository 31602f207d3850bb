/*
 * Builds a syncer that activates only the listed objects whose name equals a keyword name from
 * entity data.
 */
using Common;
using static AppIntegrated.RenderContext;
using Nornerio.ClojureTool;
using UnityEngine;

namespace AppIntegrated.EntityBridge
{
    public class IdToActiveComp : MonoBehaviour
    {
        [Header("物体名称对应id的keyword的name")]
        public GameObject[] gos;
        
        /// <summary>
        /// Every object whose name differs is deactivated, so a missing id hides them all. Null
        /// entries are skipped. The syncer returns no cleanup action.
        /// </summary>
        public static Syncer MakeSyncer(object idKey)
        {
            return (renderer, data) =>
            {
                var comp = renderer.GetComponent<IdToActiveComp>();
                var id = ClojureObjectConverter.CastKeyword(ClojureObjectConverter.Get(data, idKey));
                var name = id?.Name;
                foreach (var go in comp.gos)
                {
                    if (go) go.SetActive(go.name == name);
                }
                
                return null;
            };
        }
    }
}
