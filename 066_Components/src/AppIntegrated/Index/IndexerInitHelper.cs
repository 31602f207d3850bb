/*
 * Loads the resource-index text asset through Addressables, then parses it on a background task
 * and dispatches the result to App.CljSystem as an inner-index->db event.
 */
using System.Threading.Tasks;
using Components;
using Components.Extend;
using UnityEngine.AddressableAssets;
using static Nornerio.ClojureTool.Clj;

namespace AppIntegrated.Index {
public static class IndexerInitHelper {
    internal static async Task InitIndexer() {
        var indexHandle = Addressables.LoadAssetAsync<UnityEngine.TextAsset>("resource-index");
        var indexData = await indexHandle.Task;
        var indexContent = indexData.text;
        // Not awaited, so InitIndexer returns before parsing and dispatch; a null parse is logged
        // yet still dispatched.
        Task.Run(() => {
            var innerIndex = Nornerio.ClojureTool.Clj.Read(indexContent);
            if (innerIndex == null) {
                DebugWrapper.LogException(new System.Exception($"资源索引数据缺失, indexContentLength: {indexContent.Length}"));
            }

            App.CljSystem.Dispatch(Map(Keyword("event-id"), Keyword("event-id", "inner-index->db"),
                Keyword("inner-index"),
                innerIndex));
        }).Ignore("InitIndexer");
        // The parse works from the string read above, so the handle is released without waiting
        // for it.
        Addressables.Release(indexHandle);
    }
}
}
