/*
 * Holds display data for a prop or reward: shell and body content, colours, level, honor level,
 * effect duration and tags, each mapped to a CommField key. ShowTags wraps _showTags so readers
 * get an empty array instead of null; unlike the lazy getters in Property, the empty array is not
 * stored back.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class PropertyAppearance
    {
        [CommField("appearance/shell-custom-content")] public string ShellCustomContent;
        [CommField("appearance/shell-color")] public string ShellColor;
        [CommField("appearance/body-image-url")] public string BodyImageUrl;

        [CommField("appearance/description")] public string Description;
        [CommField("appearance/sub-body")] public string SubBody;
        [CommField("appearance/body")] public string Body { get; set; }
        [CommField("appearance/shell")] public string Shell { get; set; }
        [CommField("appearance/level")] public long Level { get; set; }

        /// <summary>
        /// Raw tag storage, which may be null, whereas ShowTags never returns null.
        /// </summary>
        [CommField("appearance/show-tags")] public PropertyShowTag[] _showTags;
        [CommField("appearance/color")] public string Color { get; set; }

        [CommField("appearance/honor-level")] public long HonorLevel { get; set; }

        [CommField("appearance/effect-duration")] public long EffectDuration { get; set; }

        public PropertyShowTag[] ShowTags
        {
            get => _showTags ?? Array.Empty<PropertyShowTag>();

            set => _showTags = value;
        }

    }
}
