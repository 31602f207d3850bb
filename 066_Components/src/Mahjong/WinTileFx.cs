/*
 * Places a particle effect under a winning tile and toggles it. Show records the tile and wind and
 * starts every child particle system found; Hide clears them and stops the systems.
 */
using GameBase;
using UnityEngine;

namespace Mahjong
{
    public class WinTileFx:MonoBehaviour
    {
        [Components.Attributes.AllowNone] public Tile tile;
        public WindDirection wind;

        public void Show(Tile winTile, WindDirection atWind)
        {
            tile = winTile;
            wind = atWind;

            ToggleWinTileFx(true);
        }

        public void Hide()
        {
            tile = null;
            // COUNT marks that no wind is set.
            wind = WindDirection.COUNT;
            ToggleWinTileFx(false);
        }

        void ToggleWinTileFx(bool isOn)
        {
            Vector3 tilePos;

            if (isOn && tile != null)
            {
                tilePos = tile.transform.position;
            }
            else
            {
                tilePos = Vector3.zero;
            }

            var y = transform.position.y;
            // Only x and z follow the tile, while the effect keeps its own height. When switched
            // off, it moves to x and z of 0.
            var pos = new Vector3(tilePos.x, y, tilePos.z);

            transform.position = pos;

            var systems = GetComponentsInChildren<ParticleSystem>();

            foreach (var system in systems)
            {
                if (isOn)
                {
                    system.Play();
                }
                else
                {
                    system.Stop();
                }
            }

            // The object stays active only when switched on with a tile; Show with a null tile
            // ends up hidden.
            gameObject.SetActive(isOn && tile != null);
        }
    }
}
