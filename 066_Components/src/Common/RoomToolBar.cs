/*
 * Holds the room's return button so that RoomToolBarView can drive it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Components.SceneSwitch;
using GameBase;

namespace Common
{
    public class RoomToolBar : MonoBehaviour
    {
        public Button m_BtnReturn;
    }
}
