/*
 * Narration scene link carrying a scene id and an audio string, compared by value on both.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Hyperlink.Extends.Types 
{
    /// <summary>
    /// 旁白场景
    /// </summary>
    public class EmotionAtmosphereHyperlink : AHyperlink {
        public EmotionAtmosphereHyperlink() 
        {
            Type = HyperlinkType.EmotionAtmosphere;
        }

        /// <summary>
        /// When the data has no id, the binding default is Undefined.
        /// </summary>
        [CommField("emotion-atmosphere/id", EmotionAtmosphereId.Undefined)]
        public EmotionAtmosphereId EmotionAtmosphereId;

        [CommField("hyperlink/audio")]
        public string audio;


        protected bool Equals(EmotionAtmosphereHyperlink other)
        {
            return EmotionAtmosphereId == other.EmotionAtmosphereId && audio == other.audio;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so subclass instances never compare equal.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((EmotionAtmosphereHyperlink) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash is the id's numeric value times 397, XORed with the audio hash, or with
                // 0 when audio is null.
                return ((int) EmotionAtmosphereId * 397) ^ (audio != null ? audio.GetHashCode() : 0);
            }
        }
    }
}
