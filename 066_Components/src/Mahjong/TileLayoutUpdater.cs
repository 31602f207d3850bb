/*
 * View that applies a published layout size by finding its preset in the serialized
 * TileLayoutConfig and handing it to TileManager.
 */
using System.Threading.Tasks;

namespace Mahjong
{
    public class TileLayoutUpdater : Components.ModelingView<TileLayoutUpdater.Model>
    {
        public class Model
        {
            public TileLayoutSize size;
        }

        /// <summary>
        /// Applies the layout at once and always returns a completed task, including when the
        /// update fails.
        /// </summary>
        public override Task UpdateView(Model model)
        {
            UpdateLayout(model.size);
            return Task.CompletedTask;
        }

        private void UpdateLayout(TileLayoutSize size)
        {
            var tileManager = TileManager.Instance;

            // A missing TileManager or a size with no preset both end in the error log below
            // instead of throwing.
            if (tileManager != null)
            {
                var layoutSetting = _layoutConfig.Get(size);
                if (layoutSetting != null)
                {
                    tileManager.ApplyLayout(layoutSetting);
                    return;
                }
            }
            DebugWrapper.LogError($"update tile layout failed, tileManager is {TileManager.Instance}, layout size is {size}");
        }

        [UnityEngine.SerializeField] private TileLayoutConfig _layoutConfig;
    }
}
