/*
 * Activates its own GameObject in Awake, with no platform check.
 */
using UnityEngine;
using Components;
using Common;
using GameBase;
using Debug = UnityEngine.Debug;

namespace Home2
{
    public class DisableActivityBtnOnIos : MonoBehaviour
    {
        private void Awake()
        {
            this.gameObject.SetActive(true);
        }
    }
}
