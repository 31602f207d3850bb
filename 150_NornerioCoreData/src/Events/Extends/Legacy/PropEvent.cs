/*
 * Describes one operation on a prop by its op type, time, id, name and generation origin. It can
 * also hold a Property built from its own propId and propName.
 */
using System.Diagnostics.CodeAnalysis;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.Events.Extends.Legacy
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class PropEvent : ServerEvent
    {
        [CommField("prop/op")]
        public PropOpType propOp;

        [CommField("prop/op-at")]
        public long propOpAt;


        // prop property use to fill
        public Property Prop { get; private set; }


        [CommField("prop/id")]
        public string propId;

        [CommField("prop/name")]
        public string propName;

        [CommField("generate/origin")]
        public IGenerateOrigin GenerateOrigin;

        public override string ToString()
        {
            return string.Format("{0}-[propOp:{1}, propOpAt:{2}, {3}]", base.ToString(), propOp, propOpAt,
                Prop == null ? string.Format("propName:{0}, propId:{1}", propName, propId) : string.Format("prop:{0}", Prop));
        }

        public PropEvent SetProperty(Property property)
        {
            Prop = property;
            return this;
        }

        /// <summary>
        /// use prop data fill this data
        /// </summary>
        /// <returns></returns>
        public PropEvent FillProperty()
        {
            // An existing Prop is kept, including one given through SetProperty, and only a null
            // Prop is replaced. For example, propId p and propName n give a new Property with
            // propId p and name n. Both methods return this so calls can be chained.
            var property = Prop;
            if (property == null)
            {
                property = new Property();
                property.propId = propId;
                property.name = propName;
            }

            Prop = property;
            return this;
        }
    }
}
