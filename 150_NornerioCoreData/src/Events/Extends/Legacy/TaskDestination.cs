/*
 * Pairs an appearance with a hyperlink for a task destination. The non-legacy TaskDestination uses
 * the same two keys but has no canOpenHyperlink.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.Events.Extends.Legacy
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class TaskDestination
    {
        [CommField("destination/appearance")]
        public PropertyAppearance appearance;

        [CommField("destination/hyperlink")]
        public IHyperlink hyperlink;
            
        /// <summary>
        /// Has no CommField key and starts true on every new instance.
        /// </summary>
        public bool canOpenHyperlink = true;
    }
}
