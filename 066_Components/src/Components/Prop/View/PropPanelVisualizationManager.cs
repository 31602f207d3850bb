/*
 * Chooses which visualization worker restyles the prop panel, based on the prop's show tags.
 * UpdateView acts only when the model is shown. It passes the tags, or an empty array, to
 * ChangeVisualizationWithShowTags. That method takes the first config whose tag is in the list,
 * falls back to the default worker when none matches, and runs the chosen worker on the shared
 * visualization parts.
 */
using System.Linq;
using System.Threading.Tasks;
using Components.Prop;
using ViewComponents.Runtime.Script.Ext;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Components.Prop.View
{
    public class PropPanelVisualizationManager: MonoBehaviour
    {
        /// <summary>
        /// Used only when no config matches. It is stored as a plain Object and turned into the
        /// worker interface when needed.
        /// </summary>
        [SerializeField] private Object defaultWorker;
        [SerializeField] private ConfigItem[] configs;
        [SerializeField] private PropPanelVisualizationParts visualizationParts;

        [System.Serializable]
        private class ConfigItem
        {
            [SerializeField] private PropertyShowTag showTag;
            [SerializeField] private Object worker;

            public bool IsSuitable(PropertyShowTag[] tags)
            {
                return tags.Contains(showTag);
            }

            public IPropPanelVisualizationWorker Worker => worker.ParseComponent<IPropPanelVisualizationWorker>();
        }

        public Task UpdateView(PropPanel.Model model)
        {
            if (model.isShow)
            {
                // A null tag list becomes empty, which matches no config and so selects the
                // default worker.
                ChangeVisualizationWithShowTags(model.Prop.Appearance.ShowTags ?? System.Array.Empty<PropertyShowTag>());
            }

            return Task.CompletedTask;
        }

        public void ChangeVisualizationWithShowTags(PropertyShowTag[] showTags)
        {
            // Configs are checked in array order, so the earliest match wins. For example, tags
            // [A, B] with configs [B, A] select B's worker.
            var cfg = configs.FirstOrDefault(c => c.IsSuitable(showTags));
            IPropPanelVisualizationWorker worker = null;
            if (cfg == null)
            {
                worker = defaultWorker.ParseComponent<IPropPanelVisualizationWorker>();
            }
            else
            {
                worker = cfg.Worker;
            }

            if (worker != null)
            {
                worker.Work(visualizationParts);
            }
            else
            {
                // Reached when the selected Object parses to null. No worker runs, so the panel
                // keeps its previous look.
                DebugWrapper.LogError($"{Tag} parse worker failed!");
            }
        }
        
        private string Tag => "PropPanelVisualizationManager";
    }
}
