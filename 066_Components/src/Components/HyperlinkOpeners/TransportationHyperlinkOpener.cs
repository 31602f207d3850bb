/*
 * Shows a moving transportation for a transportation hyperlink and ties a delivered prop to the
 * entity that carried it. OpenAsync publishes a move config; its path callback fills in the view
 * model and publishes it. Clicking the transportation opens the link's CompleteOpen links. A
 * NewPropEvent subscription picks the delivered seed entity, preferring one the current user
 * clicked, and publishes a pickup animation for the receiving user. An app status change hides the
 * transport content and resets the click and flying state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Avatar;
using Components.DataCenter;
using Components.EntityHub;
using Components.EntityHub.ExtendUnity.Entities;
using Components.Timeline;
using Components.Transportation.Scripts;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using static Components.EntityHub.ExtendEntity;
using Common;

namespace Components.HyperlinkOpeners
{
    public class TransportationHyperlinkOpener : AHyperlinkOpener<TransportationHyperlink>, IDisposable
    {
        private readonly PubSub _pubSub;
        /// <summary>
        /// Ids of transported entities the user clicked. NewPropEvent handling consumes them, and
        /// an app status change clears them.
        /// </summary>
        private readonly List<Guid> _clickedSeedIds = new List<Guid>();
        private readonly TimelineId _receiveTimelineId = TimelineId.Grab;
        /// <summary>
        /// Set by a plane open and cleared only by ClearDeskEntities. Until then, SeedInBox keeps
        /// reporting the seed id.
        /// </summary>
        private bool _isFlyingSeed = false;
        private IDisposable newPropEventSubscription;

        public TransportationHyperlinkOpener(PubSub pubsub)
        {
            _pubSub = pubsub;
            App.database.OnAppStatusChanged += gs => { ClearDeskEntities(); };
            newPropEventSubscription = App.Topics.Subscribe<NewPropEvent>(topic =>
            {
                // Props created by the server are ignored here.
                if (topic.IsFromServer)
                {
                    return;
                }

                var seedId = topic.Prop.propSeed.seedId;
                var seedEntities = ExtendSeedEntity.FindSeedEntity(App.database.EntityHub, seedId);
                // Only seed entities carrying the transport context count, so a seed without a
                // delivering transport produces no pickup.
                var seedEntityArray = seedEntities.Where(e => e.ContainsContext(TransportContent.EntityContext)).ToArray();
                if (seedEntityArray.Length == 0)
                {
                    return; //没有飞出的飞机，就不处理后续流程
                }

                var seedEntity = seedEntityArray[0];
                // For the current user, a clicked entity among the matches is used first. For
                // example, with matches {A, B} and clicked list [C, B], index 1 is found, so B is
                // used and removed and a later event cannot pick it again. Other users get the
                // first match.
                if (topic.Username == App.database.CurrentUsername)
                {
                    var entityIds = new HashSet<Guid>(seedEntityArray.Select(e => e.Id));
                    var index = _clickedSeedIds.FindIndex(id => entityIds.Contains(id));
                    if (index >= 0)
                    {
                        seedEntity = App.database.EntityHub.Find(_clickedSeedIds[index]);
                        _clickedSeedIds.RemoveAt(index);
                    }
                }

                _pubSub.Publish(new AvatarPickUpEntityView.Model()
                {
                    Entity = seedEntity,
                    UserName = topic.Username,
                    AutoDestroy = true,
                    TimelineId = _receiveTimelineId,
                });
            });
        }

        public override async Task<TransportationHyperlink> OpenAsync(TransportationHyperlink hyperlink)
        {
            TransportationView.Model mTransportationView = new TransportationView.Model()
            {
                ShowDurationInS = hyperlink.ShowDuration / 1000f,
                ClickTransportation = _ =>
                {
                    GA.Report(GADesigns.TransportationClick);
                    if (hyperlink.CompleteOpen is { } completeOpen)
                    {
                        // Each CompleteOpen link is started without being awaited, so the click
                        // handler returns at once.
                        completeOpen.ForEach(h => { App.openerHub.OpenAsync(h); });
                    }
                },
                MainAppearanceBody = hyperlink.AppearanceBody,
                GiftBoxType = hyperlink.GiftBoxType,
                EnableClickWhenMoving = true,
            };
            TransportationMoveConfig.Model mMoveModel = new TransportationMoveConfig.Model()
            {
                TableType = TableType.Unknown,
                SeatIndex = -1,
                GetPathsCallback = (pathPoint, type) =>
                {
                    // The view model is published only from this callback, after the move config
                    // supplies the path points and type.
                    GA.Report(GADesigns.TransportationAppear);
                    mTransportationView.PathPoints = pathPoint;
                    mTransportationView.Type = type;
                    _pubSub.Publish(mTransportationView);
                },
            };
            
            // With no position, or with the None type, the defaults stay in place: unknown table,
            // seat -1, and clicks allowed while moving.
            if (hyperlink.Position?.PosType is { } posType &&
                posType != PositionHyperlink.PositionType.None)
            {
                if (posType == PositionHyperlink.PositionType.Plane)
                {
                    // The box's seed comes from the first SeedHyperlink in CompleteOpen. If there
                    // is none, seedId is null.
                    var sh = hyperlink.CompleteOpen?.FirstOrDefault(h => h is SeedHyperlink) as SeedHyperlink;

                    var seedId = sh?.seedId;
                    _isFlyingSeed = true;
                    // Once ClearDeskEntities resets the flag, the box reports an empty string
                    // instead of the seed id.
                    mTransportationView.SeedInBox = () => _isFlyingSeed ? seedId : string.Empty;
                    mTransportationView.EnableClickWhenMoving = false;

                    // This is appended to ClickTransportation, so a click both records the entity
                    // and still reports and opens the links.
                    mTransportationView.ClickTransportation += (entity) =>
                    {
                        if (entity != null)
                        {
                            _clickedSeedIds.Add(entity.Id);
                        }
                    };

                    int seatIndex = (int)hyperlink.Position.SeatIndex;
                    mMoveModel.SeatIndex = RoomDataAdapter.GetViewSeatIndex(seatIndex);
                    // The raw seat index is converted to a view seat index, and an unknown current
                    // table falls back to Square.
                    mMoveModel.TableType = TableUtils.CurTableType == TableType.Unknown ? TableType.Square : TableUtils.CurTableType;
                }
            }
            
            // OpenAsync finishes after the move config is published, not when the transportation
            // is clicked.
            await _pubSub.Publish(mMoveModel);

            return hyperlink;
        }
        
        private void ClearDeskEntities()
        {
            _pubSub.Publish(new TransportContent.Model { IsShow = false });
            _clickedSeedIds.Clear();
            _isFlyingSeed = false;
        }

        public void Dispose()
        {
            // Dispose ends only the NewPropEvent subscription.
            newPropEventSubscription.Dispose();
        }


    }
}
