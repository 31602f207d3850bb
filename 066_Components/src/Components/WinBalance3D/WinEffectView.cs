/*
 * Plays win effects. Each play call enables an effect at once and its delayed companion after
 * delayFXTime seconds through a coroutine. Clear stops pending delays and hides everything. Normal
 * wins are per seat, so the seat index must be valid for both lists.
 */
using System.Collections.Generic;
using UnityEngine;
using GameBase.EngineImport;

namespace Components.WinBalance3D
{
    public class WinEffectView : MonoBehaviour
    {
        public float delayFXTime = 0.5f;

        public List<GameObject> normalWinFXs;
        public List<GameObject> normalWinFXsDelays;

        public GameObject bigWinFX;
        public GameObject bigWinFXDelay;

        public void PlayNormalWinFX(int seatType)
        {
            normalWinFXs[seatType].SetActive(true);
        
            StartCoroutine(PureCoroutine.Delay(() =>
            {
                normalWinFXsDelays[seatType].SetActive(true);
            }, this.delayFXTime));
        
            // Sound plays only when the audio manager exists; the effects still show without it.
            if (global::AudioSourceMgr.instance() != null)
            {
                global::AudioSourceMgr.instance().playBattleEpicWin();
            }
        }

        [Cheers.ClickMe]
        public void PlayBigWinFX()
        {
            bigWinFX.SetActive(true);
        
            StartCoroutine(PureCoroutine.Delay(() =>
            {
                bigWinFXDelay.SetActive(true);
            }, this.delayFXTime));
        }

        [Cheers.ClickMe]
        public void Clear()
        {
            // Coroutines are stopped first so that a pending delay cannot re-enable a delayed
            // effect after Clear hides it.
            StopAllCoroutines();
        
            normalWinFXs.ForEach(x =>
            {
                x.SetActive(false);
            });
        
            normalWinFXsDelays.ForEach(x =>
            {
                x.SetActive(false);
            });
        
            bigWinFX.SetActive(false);
            bigWinFXDelay.SetActive(false);
        }
    }
}
