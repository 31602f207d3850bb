/*
 * Places from which a store or rank board detail view is loaded; None is the zero default and the
 * rest follow by position.
 */
namespace Components.GamePropsStore.Scripts.View 
{
    public enum LoadingViewType
    {
        None,
        StoreEntryInPackage,
        StoreEntryToAddWuxing,
        StoreEntryToAddGem,
        StoreEntryInGameWuxing,
        StoreEntryInTrashTalk,
        StoreEntryInGameGem,
        StoreEntryForTaskEntry,
        StoreEntryForTaskMore,
        RankBoardDetail,
    }
}
