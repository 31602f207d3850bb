/*
 * Holds inspector references to three flag objects of one player panel, so other code can reach
 * them directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Components;
using Components.PlayerInfo;

namespace Components.UI.PlayerInfo.Common
{
    public class PlayerPanelIndex : MonoBehaviour
    {
        public GameObject playerStatusFlagViewItem;
        public GameObject flagDunViewItem;
        public GameObject flagLiangPaiViewItem;
    }
}
