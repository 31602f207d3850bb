/*
 * Serializable message that says whether the waiting overlay is shown; the constructor leaves
 * message null.
 */
using System;
using UnityEngine;

namespace Components.Model {
    [Serializable]
    [GameBase.EventQueueMessage("", "game.common.view")]
    public class WaitStartModel {
        public bool isOn;
        public string message;

        public WaitStartModel(bool isOn) {
            this.isOn = isOn;
        }
    }
}
