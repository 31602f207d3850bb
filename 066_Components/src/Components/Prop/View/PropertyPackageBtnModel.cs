/*
 * Button state for the prop package: visibility, click handler, status and an optional prop name.
 * The list constructor derives the status from the props' states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;

namespace Components.Prop.View
{
    [Serializable]
    public class PropertyPackageBtnModel
    {
        public bool isShow;
        public Action onClick;
        public PropertyPackageBtnStatus status;
        public string propName;

        /// <summary>
        ///  设置是否开启
        /// </summary>
        public PropertyPackageBtnModel(bool isShow)
        {
            // Only visibility is set, and status keeps its default enum value.
            this.isShow = isShow;
        }

        /// <summary>
        /// 根据道具包的道具状态设置特效
        /// </summary>
        public PropertyPackageBtnModel(IEnumerable<Property> props)
        {
            this.isShow = true;
            status    = PropertyPackageBtnStatus.None;
            // Checks run in priority order: empty gives EmptyPackage, any prop expiring soon wins
            // over any ok prop, and otherwise status stays None. props may be enumerated up to
            // three times.
            if (props == null || !props.Any())
            {
                status = PropertyPackageBtnStatus.EmptyPackage;
                return;
            }

            if (props.Any(p => p.WillBeExpiredQuickly(Components.App.database.DeltaMsWithPropSvr,
                                                      EpochTime.ToEpochTime(DateTime.Now))))
            {
                status = PropertyPackageBtnStatus.PropWillBeExpiredQuickly;
                return;
            }

            if (props.Any(p => p.status == PropertyStatus.ok))
            {
                status = PropertyPackageBtnStatus.HasAvailableProp;
                return;
            }
        }

        public PropertyPackageBtnModel(Property newProp)
        {
            // newProp must be non-null, since its name is read.
            isShow     = true;
            status     = PropertyPackageBtnStatus.NewPropEnter;
            this.propName = newProp.name;
        }
    }
}
