/*
 * Shows a win firework: the main effect turns on at once, the delayed effect after delayFXTime
 * seconds, and the win sound plays when the audio manager exists; Clear hides both.
 */
using Cheers;
using GameBase.EngineImport;
using UnityEngine;

namespace Components.PerspectiveBalance {
    public class FireworksView : MonoBehaviour {
        public GameObject normalWinFX;
        public GameObject normalWinDelayFX;
        public float delayFXTime = 0.8f;

        [ClickMe]    
        public void show() {
            normalWinFX.SetActive(true);
            StartCoroutine(PureCoroutine.Delay(() => {
                normalWinDelayFX.SetActive(true);
            }, delayFXTime));
            if (AudioSourceMgr.instance() != null)
            {
                AudioSourceMgr.instance().playBattleEpicWin();
            }
        }

        [ClickMe]
        public void Clear() {
            // Stopping coroutines cancels a pending delayed effect, so it cannot reappear after
            // the clear.
            StopAllCoroutines();
            normalWinFX.SetActive(false);
            normalWinDelayFX.SetActive(false);
        }
    }
}
