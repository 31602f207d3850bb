/*
 * Plays an avatar reaction for an effect-show hyperlink, but only on the client whose current user
 * started it. The avatar is looked up in the entity hub with a probe link that carries only the
 * effect type and position. A positive duration plays the accept effect; otherwise the deny effect
 * is played with the acceptor's and initiator's view seat indices. The link is returned unchanged
 * in every case.
 */
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components.Avatar;
using Components.DataCenter;
using Components.ServerEvent.Scripts.Handler;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.HyperlinkOpeners
{
    public class EffectShowHyperlinkOpener : AHyperlinkOpener<EffectShowHyperlink>, IHyperlink
    {
        private IPub _pub;

        public EffectShowHyperlinkOpener(IPub pub)
        {
            _pub = pub;
        }

        public override Task<EffectShowHyperlink> OpenAsync(EffectShowHyperlink hyperlink)
        {
            if (hyperlink.InitiatorName == App.database.CurrentUsername)
            {
                // The first match is used; if nothing matches, avatar stays null and no effect
                // plays.
                var avatar = App.database.EntityHub.Find(new EffectShowHyperlink()
                {
                    EffectShowType = hyperlink.EffectShowType,
                    PositionHyperlink = hyperlink.PositionHyperlink
                }).FirstOrDefault();
                if (avatar != null)
                {
                    if (hyperlink.Duration > 0)
                    {
                        ServerEventHandlerComm.GlobalScene.InteractiveCtrler.PlayAvatarAcceptEffect(hyperlink, avatar);
                    }
                    else
                    {
                        var dkIndex = RoomDataAdapter.GetViewSeatIndex(hyperlink.AcceptorName);
                        var commIndex = RoomDataAdapter.GetViewSeatIndex(hyperlink.InitiatorName);
                        ServerEventHandlerComm.GlobalScene.InteractiveCtrler.PlayAvatarDenyEffect(hyperlink, avatar, dkIndex, commIndex);
                    }
                }
            }

            return Task.FromResult(hyperlink);
        }
    }
}
