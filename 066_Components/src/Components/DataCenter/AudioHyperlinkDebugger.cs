/*
 * A component whose TestAudio method, marked ClickMe, wraps the inspector-settable hyperlink value
 * (CustomChip by default) in an AudioHyperlink and passes it to App.openerHub.OpenAsync without
 * awaiting it.
 */
using Cheers;
using Common;
using Nornerio.CoreData.StoredItem.Extends.Audio;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Components.DataCenter
{
    public class AudioHyperlinkDebugger : MonoBehaviour
    {
        public HyperlinkAudio hyperlink = HyperlinkAudio.CustomChip;
        [ClickMe]
        public void TestAudio()
        {
            App.openerHub.OpenAsync(new AudioHyperlink() { audio = hyperlink });
        }
    }
}
