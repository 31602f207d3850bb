using System;
using System.Linq;
using Components.DataCenter;
using Components.EntityHub.ExtendUnity.Entities;
using Components.ExceptionUtils;
using Components.GlobalScene;
using Components.Parsers.Json;
using Components.Prop;
using Components.PropSystem;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.Prop;
using UniRx;

namespace Components.HyperlinkOpeners
{
/// <summary>
/// Opens the prop store from a store link, pulling fresh seed data first when the link asks for it.
/// </summary>
public class SeedStoreHyperlinkOpener : AHyperlinkOpener<StoreHyperlink>
{
    private readonly PropStoreCtrler _propStoreCtrler;
    private readonly DataBaseUpdater _dataBaseUpdater;

    public SeedStoreHyperlinkOpener(
        PropStoreCtrler propStoreCtrler,
        DataBaseUpdater dataBaseUpdater)
    {
        _propStoreCtrler = propStoreCtrler;
        _dataBaseUpdater = dataBaseUpdater;
    }

    public override System.Threading.Tasks.Task<StoreHyperlink> OpenAsync(StoreHyperlink hyperlink)
    {
        if (hyperlink.delayShowWhenGaming)
        {
            // When the link wants to wait for a running game, opening is handed to the helper with
            // OpenInternal as the callback.
            return HyperlinkOpenHelper.OpenAfterGameFinish(hyperlink, OpenInternal);
        }

        return OpenInternal(hyperlink);
    }

    private async System.Threading.Tasks.Task<StoreHyperlink> OpenInternal(StoreHyperlink hyperlink)
    {
        // A null pullData is treated as empty, so no sync runs.
        var pullTasks = hyperlink.pullData ?? Array.Empty<string>();
        if (pullTasks.Length > 0)
        {
            // 因为 更新的道具信息 是推荐的道具信息 , 跟页面可能不一样
            var allTask = new System.Collections.Generic.List<System.Threading.Tasks.Task>(pullTasks.Length);
            foreach (var task in pullTasks)
            {
                // Entries that do not parse as a PropServiceId are skipped without error.
                if (JsonSmartParser.TryStringToEnum(task, out PropServiceId id))
                    allTask.Add(ExceptionHelper.SafeInvokeAsync<PropertySeed[]>(() =>
                    {
                        // For the Local service the prop system and its cached seeds are wiped
                        // before the sync, so the store only shows what the sync returns.
                        if (id == PropServiceId.Local)
                        {
                            ExtendProp.ResetSystem();
                            var database = App.database.PropServices.Get(id)?.Database;
                            if (database != null)
                            {
                                database.Seeds.Clear();
                                database.SeedsForSale = Array.Empty<PropertySeed>();
                            }
                        }

                        return PropServiceDataSyncer.SyncSeedsForSale(App.database.PropServices.Get(id));
                    }));
            }

            // Every sync is wrapped, so one failing service neither stops the others nor prevents
            // the store from opening.
            await ExceptionHelper.SafeInvokeAsync(() => System.Threading.Tasks.Task.WhenAll(allTask), null);
        }

        // Checked after the pulls above, so a pull that already brought in the linked data skips
        // this forced sync.
        if (_dataBaseUpdater.HitInDatabase(hyperlink)is false)
        {
            // 如果这个时候 服务器道具数据没有下载下来, 那么这个链接就会打开失败.
            // 所以强制下载一次
            await ExceptionHelper.SafeInvokeAsync<IHyperlink>(() => _dataBaseUpdater.SyncHyperlinkData(hyperlink).ToTask());
        }

        var option = new PropStoreCtrler.Option();
        option.SelectedSeedId = hyperlink.seedId;
        option.LocatingTypePath = hyperlink.locateSeedType;
        // An explicit locateSeedType path wins; seedType alone becomes a single top-level path
        // entry.
        if (option.LocatingTypePath == null && hyperlink.seedType != null)
        {
            option.LocatingTypePath = new[] { new PropType { typeName = hyperlink.seedType, typeLevel = 1 } };
        }

        if (hyperlink.theme == "prop-store.theme/booth")
        {
            // 道具摆摊
            option.SeedShowcaseType = SeedShowcaseType.Booth;
        }

        // 设置页面道具列表
        if (hyperlink.showSeeds.IsNullOrEmpty() is false)
        {
            PropServiceId? target = null;
            // A targetServiceId that fails to parse leaves target null and is passed on that way.
            if (JsonSmartParser.TryStringToEnum<PropServiceId>(hyperlink.targetServiceId, out var v))
            {
                target = v;
            }

            // Merge emits seeds as each lookup finishes, so ForceShowSeeds follows completion
            // order, not the order in showSeeds.
            var seeds = await Observable.Merge(hyperlink.showSeeds.Select(id => _dataBaseUpdater.GetOrSyncSeed(id, target)))
                .ToArray()
                .ToTask();
            option.ForceShowSeeds = seeds;

            // A booth showcase puts all forced seeds under one page name.
            if (option.SeedShowcaseType == SeedShowcaseType.Booth)
            {
                option.GetSeedPageNames = i => new[]
                {
                    "其他",
                };
            }
        }

        var reward = hyperlink.seedRewardFilter;
        // NoReward means no filter; any other value keeps only seeds that have a reward of that
        // type.
        if (reward != PropertyRewardType.NoReward)
        {
            // 过滤道具数据
            option.Filter = seed => seed
                .AnyReward(r => r.type == reward);
        }

        if (hyperlink.finishBuyAction == StoreHyperlink.FinishBuyAction.Close)
        {
            option.OnBuySeed += (seed, a) => { _propStoreCtrler.Close(); };
        }

        // 设置抬头
        option.CustomTitle = hyperlink.text;
        var result = await _propStoreCtrler.Show(option).ToTask();
        // Null tells the caller the store did not open.
        return result ? hyperlink : null;
    }
}
}
