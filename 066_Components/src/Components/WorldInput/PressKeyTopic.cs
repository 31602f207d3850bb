/*
 * Message published when a watched key is pressed, carrying that key.
 */
using UnityEngine;

namespace Components.WorldInput
{
    public class PressKeyTopic
    {
        public KeyCode KeyCode;
    }
}
