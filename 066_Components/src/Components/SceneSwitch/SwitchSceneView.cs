/*
 * Runs cleanup on a scene switch: when the switch matches the configured source and destination,
 * each listed object that resolves to an ICleaner has Clean called on it.
 */
using System.Threading.Tasks;
using Components;
using Components.SceneSwitch;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;

public interface ICleaner
{
    public void Clean();
}

namespace Components.SceneSwitch
{
    public class SwitchSceneView : ModelingView<SwitchSceneViewModel>
    {
        [SerializeField] SwitchEvent  applyOn;
        /// <summary>
        /// These are kept as plain Objects and resolved through ParseComponent; an entry that
        /// yields no ICleaner is skipped by the null-conditional call.
        /// </summary>
        [SerializeField] Object[]     cleaners;

        public override Task UpdateView(SwitchSceneViewModel model)
        {
            if (!applyOn.Match(model.Source, model.Destination)) {
                return Task.CompletedTask;
            }

            cleaners.ForEach(r => {
                r.ParseComponent<ICleaner>()?.Clean();
            });

            return Task.CompletedTask;
        }

        [System.Serializable]
        struct SwitchEvent
        {
            public SceneType Source;
            public SceneType Destination;

            public bool Match(SceneType source, SceneType dest)
            {
                return (IsMatch(Source, source) && IsMatch(Destination, dest));
            }

            /// <summary>
            /// SceneType.Null acts as a wildcard, so a filter with Source Null and a set
            /// Destination matches every switch into that destination.
            /// </summary>
            static bool IsMatch(SceneType source, SceneType dest)
            {
                return source == SceneType.Null || source == dest;
            }
        }
    }
}
