using System;
using GameBase;
using WELBENO.Comm;

namespace WELBENO.View
{
    /// <summary>
    /// The show-hands menu at one stage; callback gets that stage and the button pressed.
    /// </summary>
    [Serializable]
    [EventQueueMessage("", "game", Channel = "game")]
    public struct LiangPaiModel
    {
        public ShowHandCardType Stage;
        public bool isSelfAction;
        public float actionTimeMs;
        public bool isReset;
        public Action<ShowHandCardType, bool> callback;
    }
}
