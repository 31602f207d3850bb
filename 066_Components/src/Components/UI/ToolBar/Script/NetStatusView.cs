/*
 * On each slow update, reflects the websocket watcher's state with an OK or not-OK icon. The tip
 * shows the latency in whole milliseconds when connected, or the reconnect count when not.
 */
using Components;
using Components.ServerEvent.WebSocket;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI.ToolBar.Script
{
    public class NetStatusView: SlowUpdateBehaviour
    {
        [SerializeField] private GameObject goOK;
        [SerializeField] private GameObject goNOK;
        [SerializeField] private Text txtTip;
        protected override void OnUpdate()
        {
            ConnWatcher wsWatcher =  App.WsWatcher;
            goOK.SetActive(wsWatcher.IsConnected);
            goNOK.SetActive(!wsWatcher.IsConnected);
            // F0 rounds the latency, so 87.6 becomes "88ms".
            txtTip.text = wsWatcher.IsConnected? $"{wsWatcher.LatencyMs:F0}ms": wsWatcher.ReconnectTimes.ToString();
        }
    }
}
