/*
 * Handles record hyperlinks in two steps: it resolves a record, then dispatches on the hyperlink's
 * action to the record controller, the shared data updater or the view publisher. OpenInternal
 * awaits Prepare before HandleAction, so every action receives whatever Prepare produced, which
 * may be null. The task completes with the same hyperlink once the chosen action's task, if there
 * is one, has finished.
 */
using System.Threading.Tasks;
using Components.GameRecord;
using Components.HomeScene;
using Components.Prop;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
    public class RecordHyperlinkOpener : AHyperlinkOpener<RecordHyperlink>
    {
        private GameRecordCtrler _gameRecordCtrler;
        private IPub _viewOpener;

        public RecordHyperlinkOpener(GameRecordCtrler gameRecordCtrler, IPub viewOpener)
        {
            _gameRecordCtrler = gameRecordCtrler;
            _viewOpener = viewOpener;
        }

        public override Task<RecordHyperlink> OpenAsync(RecordHyperlink hyperlink)
        {
            return OpenInternal(hyperlink);
        }

        private async Task<RecordHyperlink> OpenInternal(RecordHyperlink hyperlink)
        {
            var record = await Prepare(hyperlink);
            await HandleAction(hyperlink, record);
            return hyperlink;
        }

        /// <summary>
        /// Downloads the record by its code when the target is a server record or when any record
        /// code is present. In every other case, including a local-record target, the result is
        /// null.
        /// </summary>
        private async Task<GameRecordData> Prepare(RecordHyperlink hyperlink)
        {
            if (hyperlink.target == RecordHyperlink.Target.ServerRecord || hyperlink.recordCode != null)
            {
                return await App.dataUpdater.DownloadRecord(hyperlink.recordCode);
            }

            return hyperlink.target switch
            {
                RecordHyperlink.Target.LocalRecord => null,
                _ => null,
            };
        }

        private Task HandleAction(RecordHyperlink hyperlink, GameRecordData record)
        {
            // Actions that return a task let OpenInternal await that work. Cases that break end at
            // an already-completed task, so OpenInternal does not wait for their side effects.
            switch (hyperlink.action)
            {
                case RecordHyperlink.Action.Play:
                    // Publishes the text view only when a record with a non-null ID was obtained;
                    // otherwise Play does nothing.
                    if (record?.ID != null)
                    {
                        return _viewOpener.Publish(new TextHyperlinkView.Model("精彩牌局已收藏到录像的", "观看别人牌局"));
                    }
                    break;
                case RecordHyperlink.Action.PlayGalleryInline:
                    _gameRecordCtrler.TryPlayRecord(record);
                    break;
                case RecordHyperlink.Action.Delete:
                    App.dataUpdater.DeleteRecord(record);
                    break;
                case RecordHyperlink.Action.UpdateOwnersFavorite:
                    // The favorite and label cases differ only in the boolean flag, and both pass
                    // the hyperlink's label.
                    return App.dataUpdater.UpdateLabel(record, Home.RecordLabelType.Unknown, true, hyperlink.label);
                case RecordHyperlink.Action.UpdateOwnersLabel:
                    return App.dataUpdater.UpdateLabel(record, Home.RecordLabelType.Unknown, false, hyperlink.label);
                case RecordHyperlink.Action.Upload:
                    return App.dataUpdater.UploadRecord(record);
                case RecordHyperlink.Action.Share:
                    _gameRecordCtrler.ShareGameRecord(record, (err, rec) =>
                    {
                        // Builds a success text when err is null and a failure text that includes
                        // err otherwise, then shows it through a new text hyperlink.
                        var infoText = err == null ? "分享完成" : $"分享失败：{err}";
                        _ = App.openerHub.OpenAsync(new TextHyperlink() { text = infoText });
                    });
                    break;

            }

            return Task.CompletedTask;
        }

    }
}
