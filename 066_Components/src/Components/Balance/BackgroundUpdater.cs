/*
 * Switches a result screen between its win and lose backgrounds. An optional win effect follows
 * the win state and is switched off again by Reset.
 */
using Components.Attributes;
using UnityEngine;

namespace Components.Balance
{   
    public class BackgroundUpdater : MonoBehaviour
    {
        [SerializeField]
        GameObject WinBG;
        [SerializeField]
        GameObject LoseBG;

        [SerializeField, AllowNone] GameObject winFX = null;

        public void UpdateBackground(bool isWiner)
        {
            WinBG.SetActive(isWiner);
            LoseBG.SetActive(!isWiner);
            // winFX may be left unassigned, so each use is null-checked.
            if (winFX != null)
            {
                winFX.SetActive(isWiner);
            }
        }

        public void Reset()
        {
            if(winFX != null)
            {
                winFX.SetActive(false);
            }
        }
    }
}
