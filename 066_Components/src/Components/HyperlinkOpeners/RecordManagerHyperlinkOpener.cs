/*
 * Maps a record-manager hyperlink onto the record controller. A Close id hides the manage view, an
 * id that Parse recognises shows the view with the matching record list type, and any other id is
 * logged as an error. The hyperlink is always returned as an already-completed task.
 */
using System.Threading.Tasks;
using Components.GameRecord;
using Components.HomeScene;
using Components.Prop;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Home;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
    public class RecordManagerHyperlinkOpener : AHyperlinkOpener<RecordManagerHyperlink>
    {
        private readonly GameRecordCtrler _ctrl;

        public RecordManagerHyperlinkOpener(GameRecordCtrler ctrl)
        {
            _ctrl = ctrl;
        }

        public override Task<RecordManagerHyperlink> OpenAsync(RecordManagerHyperlink hyperlink)
        {
            if (hyperlink.viewId == RecordManagerHyperlink.ViewId.Close)
            {
                _ctrl.HideGameRecordManageView();
            }
            else if (Parse(hyperlink.viewId) is { } type)
            {
                _ctrl.ShowGameRecordManageView(type);
            }
            else
            {
                DebugWrapper.LogError($"unknown viewId: {hyperlink.viewId}");
            }

            return Task.FromResult(hyperlink);
        }

        /// <summary>
        /// Default shares NotCollected with UserLocalNotCollect. Ids without a case yield null,
        /// which OpenAsync logs as unknown.
        /// </summary>
        private GameRecordManageView.GameRecordType? Parse(RecordManagerHyperlink.ViewId viewId)
        {
            return viewId switch
            {
                RecordManagerHyperlink.ViewId.UserLocalNotCollect => GameRecordManageView.GameRecordType.NotCollected,
                RecordManagerHyperlink.ViewId.UserLocalFavorite => GameRecordManageView.GameRecordType.Collected,
                RecordManagerHyperlink.ViewId.UserPublish => GameRecordManageView.GameRecordType.PlayerShare,
                RecordManagerHyperlink.ViewId.Default => GameRecordManageView.GameRecordType.NotCollected,
                _ => null,
            };
        }
    }
}
