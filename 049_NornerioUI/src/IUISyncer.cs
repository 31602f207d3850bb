/*
 * Syncers keyed by SupportType apply data to a view; PostSync does nothing unless implemented.
 */
namespace Nornerio.UI
{
    public interface IUISyncer
    {
        string SupportType { get; }
        void Sync(object data, IUIEntity ui);

        // 后置同步, 回调引发的一部分相关栈会使用该方法
        public void PostSync(object data, IUIEntity ui) { }
    }
}
