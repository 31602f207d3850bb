/*
 * Spawns an explosion or refresh effect at a board position and destroys it after one second. The
 * returned tasks finish when the effect is gone, so callers can await its end.
 */
using System.Threading.Tasks;
using UnityEngine;
using ViewComponents.Async;

namespace Components.Game.MatchThree.View
{
    public class FxViewCreator : MonoBehaviour
    {
        [SerializeField] private GameObject ExplosionFx = default;
        [SerializeField] private GameObject RefreshPieceFx = default;

        public async Task ShowExplosionFx(Vector3 position)
        {
            await ShowFx(ExplosionFx, position, 1);
        }
        public async Task ShowRefreshFx(Vector3 position)
        {
            await ShowFx(RefreshPieceFx, position, 1);
        }


        private async Task ShowFx(GameObject fxPrefab, Vector3 position, float duration)
        {
            // Only x and z come from the caller; height and rotation come from the prefab.
            var fx = Instantiate(fxPrefab, new Vector3(position.x, fxPrefab.transform.position.y, position.z), fxPrefab.transform.rotation);

            await new WaitForSeconds(duration);

            Destroy(fx);
        }
    }
}
