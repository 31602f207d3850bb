using System.Threading.Tasks;

namespace AppIntegrated.GameObjectBridge
{
    /// <summary>
    /// 小游戏内内嵌的 UT-> view 的接口规则
    /// </summary>
    public interface IGameObjectView
    {
        /// <summary>
        /// 界面里，对应 data 的数据需要更新
        /// </summary>
        /// <param name="data"></param>
        Task Refresh(object data);
    }
}
