/*
 * Plays audio for hyperlinks in two ways. The instance opener looks up a clip for a typed
 * AudioHyperlink in the injected database, plays it once and waits as long as PlayOneShot reports
 * before completing. The static TryOpenHyperlink reads a Clojure-style map instead. A voice entry
 * selects a player-voice clip by gender, region and description; otherwise tags pick a random
 * audio id, or an audio-id keyword names one directly. Loading and playback start without being
 * awaited, so it returns as soon as a source is found.
 */
using System.Linq;
using Nornerio.ClojureTool;
using clojure.lang;
using Clj = Nornerio.ClojureTool.Clj;
using System.Threading.Tasks;
using Components.Audio;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Common;
using AppIntegrated;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
    public class AudioHyperlinkOpener : AHyperlinkOpener<AudioHyperlink>
    {
        private readonly IAudioPlayer _player;
        private readonly IAudioClipDatabase _database;

        public AudioHyperlinkOpener(IAudioPlayer audioPlayer, IAudioClipDatabase database)
        {
            _player = audioPlayer;
            _database = database;
        }

        public override async Task<AudioHyperlink> OpenAsync(AudioHyperlink hyperlink)
        {
            var audioClip = _database.GetAudioClip(hyperlink);
            // PlayOneShot's result is multiplied by 1000 for Task.Delay's milliseconds; e.g. 2.5
            // gives 2500 ms, and any fraction of a millisecond is cut off by the int cast.
            await Task.Delay((int) (1000f * (float) _player.PlayOneShot(audioClip)));
            return hyperlink;
        }

        private static readonly Keyword KeyTags = Clj.Keyword("tags");
        private static readonly Keyword KeyAudioId = Clj.Keyword("audio-id");
        private static readonly Keyword KeyVoice = Clj.Keyword("voice");
        private static readonly Keyword KeyRegion = Clj.Keyword("region");
        private static readonly Keyword KeyGender = Clj.Keyword("gender");

        public static bool TryOpenHyperlink(object hyperlink)
        {
            // The voice key takes precedence over tags and audio-id; when it is present, its value
            // and the region are cast to string.
            var voiceDescription = hyperlink.Get(KeyVoice);
            if (voiceDescription != null)
            {
                string description = (string)voiceDescription;
                string region = (string)hyperlink.Get(KeyRegion);
                LoadAndPlayPlayerVoice((string)hyperlink.Get(KeyGender), region, description);
                return true;
            }

            string audioId = null;
            var tags = hyperlink.Get(KeyTags);
            // Tags take precedence over audio-id, and only the keyword's name part is used as the
            // id.
            if (tags != null)
            {
                audioId = VoiceResourceManager.ChooseRandom(
                    VoiceResourceManager.GetAudioIds(tags.CastEnumerable().Cast<string>(), FeatureConfig.IsInEditor));
            }
            else
            {
                var aud = hyperlink.Get(KeyAudioId);
                if (aud != null)
                    audioId = aud.CastKeyword()?.Name;
            }

            if (audioId != null)
            {
                LoadAndPlayAudio(audioId);
                return true;
            }
            // False means none of the three keys produced something to play.
            return false;
        }

        private static async Task LoadAndPlayPlayerVoice(string gender, string region, string description)
        {
            AudioClip clip = await VoiceResourceManager.GetAudioClip(gender, region, description);
            // Unity's implicit bool check skips playback when the clip is null or has been
            // destroyed.
            if (clip)
                App.audioPlayer.PlayOneShot(clip, AudioSourceType.Player);
        }

        private static async Task LoadAndPlayAudio(string audioId)
        {
            AudioClip clip = await VoiceResourceManager.LoadAudioClipById(audioId);
            App.audioPlayer.PlayOneShot(clip, AudioSourceType.Player);
        }
    }
}
