/*
 * Shows a floor tile's background. It instantiates, under BackgroundRoot, the prefab that
 * BackgroundPrefabConfig gives for the floor's BackgroundType, replacing the previous instance.
 */
using Components.Game.MatchThree.LevelData;
using Components.Game.MatchThree.View.Config;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class FloorView : MonoBehaviour
    {
        [SerializeField] private Transform BackgroundRoot = default;

        public BackgroundPrefabConfig Config;

        /// <summary>
        /// Last type built; each update compares against it.
        /// </summary>
        private BackgroundType _backgroundType;

        private BackgroundView _backgroundView;

        public void UpdateData(Floor floor)
        {
            // Skip rebuilding the view when the background type has not changed.
            if (_backgroundType == floor.BackgroundType) return;
            _backgroundType = floor.BackgroundType;

            if (_backgroundView != null)
            {
                Destroy(_backgroundView.gameObject);
            }
            
            var prefab = Config.GetPrefab(floor.BackgroundType);
            // The instance keeps the prefab's local transform under BackgroundRoot.
            _backgroundView = Instantiate(prefab, BackgroundRoot, false);
        }
    }
}
