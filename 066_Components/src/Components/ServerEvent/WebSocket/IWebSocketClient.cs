/*
 * WebSocket client contract with async connect, disconnect and send. Its callback properties are
 * write-only, so callers can assign a handler but cannot read it or combine handlers with +=
 * through this interface.
 */
using System;
using System.Threading.Tasks;
using Nornerio.Bamboo.Debug;

namespace Components.ServerEvent.WebSocket
{
    public interface IWebSocketClient : IDisposable
    {
        // 发起 WebSocket 連接
        Task ConnectAsync();
        Task DisconnectAsync();
        Task SendAsync(string message);

        Logger Logger { get; set; }

        /// <summary>
        /// 接收消息（字符串形式）
        /// </summary>
        Action<string> OnMessage { set; }

        /// <summary>
        /// 連接出問題
        /// </summary>
        Action<Exception> OnError { set; }

        /// <summary>
        /// 连接成功
        /// </summary>
        Action OnConnected { set; }
        
        Action<string> OnDisconnected { set; }
        
        // 标识是否可用
        bool IsValidForComm { get; } 
    }
}
