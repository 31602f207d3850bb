/*
 * Audio link carrying an audio reference, an optional server region and a gender filter. It has
 * value equality over those three fields and a readable ToString.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Basic;
using Nornerio.CoreData.StoredItem.Extends.Audio;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Nornerio.CoreData.Hyperlink.Extends.Types
{
    /// <summary>
    /// 语音超链接，衍生需求//旁白等作用
    /// </summary>
	[Serializable]
    public class AudioHyperlink : AHyperlink
    {
        /// <summary>
        /// 语音超链接
        /// </summary>
        [CommField("hyperlink/audio")]
        public HyperlinkAudio audio;

        /// <summary>
        /// 语音的服务器分区，为了兼容复杂的需求要求语音对应不同的服务器分区
        /// </summary>
        [CommField("region/id")]
        public string regionId;

        /// <summary>
        /// 性别过滤
        /// </summary>
        [CommField("user/avatar-gender")]
        public StoredAvatarGenderType gender;

        public AudioHyperlink()
        {
            Type = HyperlinkType.Audio;
        }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Builds the audio first, then "-region" only when the region is non-empty, then
            // "-gender" only when gender is not Null. For audio a, region r1 and gender G the text
            // is a-r1-G; with no region and a Null gender it is just a.
            sb.Append(audio);
            if (!string.IsNullOrEmpty(regionId))
            {
                sb.Append('-');
                sb.Append(regionId);
            }
            if (StoredAvatarGenderType.Null != gender)
            {
                sb.Append('-');
                sb.Append(gender.ToString());
            }

            return sb.ToString();
        }

        protected bool Equals(AudioHyperlink other)
        {
            return audio == other.audio && regionId == other.regionId && gender == other.gender;
        }

        public override bool Equals(object obj)
        {
            if (obj is null) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Needs an exact type match, so an instance of a subclass never equals an
            // AudioHyperlink.
            if (obj.GetType() != this.GetType()) { return false; }
            return Equals((AudioHyperlink)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = audio.GetHashCode();
                // Each field is folded in by multiplying the running value by 397 and XORing.
                // Unchecked lets the product wrap instead of throwing, and a null region adds 0.
                hashCode = (hashCode * 397) ^ (regionId != null ? regionId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)gender;
                return hashCode;
            }
        }
    }
}
