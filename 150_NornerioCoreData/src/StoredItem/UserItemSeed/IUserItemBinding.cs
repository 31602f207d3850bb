namespace Nornerio.CoreData.StoredItem.UserItemSeed
{
    /// <summary>
    /// 绑定服务器 UserItem 的虚基类
    /// </summary>
    public interface IUserItemBinding
    {
        /// <summary> 绑定关系 </summary>
        StoreBinding Binding { get; }
    }
}
