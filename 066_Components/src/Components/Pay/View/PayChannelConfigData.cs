/*
 * Asset with extra channel configs, loaded by PayChannelSelectView and merged over its inspector
 * list.
 */
using Nornerio.CoreData.Pay;
using UnityEngine;

namespace Components.Pay.View {
    [CreateAssetMenu(menuName = "NORNERIO/支付渠道资源表", fileName = "PayChannelConfig")]
    public class PayChannelConfigData : ScriptableObject {
        [SerializeField]
        public PayChannelSelectView.PayChannelConfig[] items;
    }
}
