/*
 * On Awake, reads the running app's type and delivery channel from GameConfig and invokes the
 * UnityEvent of each inspector-configured entry whose pair matches both.
 */
using UnityEngine;
using Common;
using UnityEngine.Events;

/// <summary>
/// 用于Mono组件，非业务
/// </summary>
namespace Components
{
    /// <summary>
    /// 不同包版本不同的初始化逻辑，完成不同的期望
    /// 包版本，渠道
    /// </summary>
    public class ActionByAppTypeAndChannel : MonoBehaviour
    {

        [System.Serializable]
        class AppTypeAndChannelAction
        {
            public AppType appType;
            public AppDeliveryChannel channel;
            public UnityEvent action;
        }

        [SerializeField]
        AppTypeAndChannelAction[] actions;
        void Awake()
        {
            var app = GameConfig.Instance().App;
            foreach (var act in actions)
            {
                // Both fields must match. Several matching entries all fire, in array order.
                if (act.appType == app.AppType && act.channel == app.AppDeliveryChannel)
                {
                    act.action.Invoke();
                }
            }
        }
    }
}
