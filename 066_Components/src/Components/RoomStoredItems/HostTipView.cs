/*
 * Shows the host player's name on a TextMesh, inserted into a configurable format string.
 */
using System;
using UnityEngine;

namespace Components.RoomStoredItems
{
    public class HostTipView : MonoBehaviour
    {
        [SerializeField]
        private string _tipFormat = "「{0}」的主场";
        [SerializeField]
        private TextMesh _tipText;

        public void UpdateView(string hostUserName)
        {
            _tipText.text = String.Format(_tipFormat, hostUserName);
        }
    }
}
