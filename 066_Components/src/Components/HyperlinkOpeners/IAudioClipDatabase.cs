/*
 * Resolves an audio hyperlink to a Unity AudioClip.
 */
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
    public interface IAudioClipDatabase
    {
        AudioClip GetAudioClip(AudioHyperlink hyperlink);
    }
}
