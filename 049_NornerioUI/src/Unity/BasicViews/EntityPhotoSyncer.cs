/*
 * Shows a rendered view of a scene object inside a UI raw image. Sync first releases whatever the
 * view held and hides the image. When the entity config has an entity type, Sync registers the
 * entity through a shared, reference-counted hyperlink wrapper, creating a temporary id if none is
 * given. It then polls the entity indexer every 100 ms. When the indexer returns a new Transform,
 * a camera is created once, parented under the follow target, configured from the camera config
 * and pointed at a RenderTexture that the image displays. The view stores the cancellation source,
 * close action, camera and texture, so its DisposeRes tears all of them down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Nornerio.UI.Unity.BasicViews
{
    public class EntityPhotoSyncer : AUISyncer<EntityPhotoView>
    {
        /// <summary>
        /// Read from entity configs and written into the closer hyperlink, so both sides use the
        /// same key.
        /// </summary>
        private static readonly Keyword KwEntityId = Clj.Keyword("entity-id");
        /// <summary>
        /// Static and bumped with Interlocked.Increment, so the suffix keeps rising across all
        /// syncer instances and threads.
        /// </summary>
        private static long _tmpEntityIdCounter;
        /// <summary>
        /// Resolves an entity id to its scene Transform; a null result means not found yet, and the
        /// tracking loop asks again.
        /// </summary>
        private readonly Func<object, Transform> _entityIndexer;
        /// <summary>
        /// Picks the Transform the camera is parented to, from the follow value and the entity;
        /// when this delegate is null or returns null, the entity itself is used.
        /// </summary>
        private readonly Func<object, Transform, Transform> _entitySubIndexer;
        /// <summary>
        /// One wrapper per syncer, so open counts are shared by every view this instance syncs.
        /// </summary>
        private readonly EntityHyperlinkWrapper _entityHyperlinkWrapper;

        public override string SupportType => "entity-photo";

        public EntityPhotoSyncer(
            Func<object, Transform> entityIndexer,
            Func<object, Transform, Transform> entitySubIndexer,
            Action<object> hyperlinkOpener)
        {
            _entityIndexer = entityIndexer;
            _entitySubIndexer = entitySubIndexer;
            _entityHyperlinkWrapper = new EntityHyperlinkWrapper(hyperlinkOpener);
        }

        /// <summary>
        /// DisposeRes runs first, so a resync cancels the previous loop, closes the previous
        /// hyperlink and drops the old camera and texture before anything new is opened. An
        /// inactive view returns right after, holding nothing. ResetGraphic hides the image until
        /// SyncGraphic shows it after a successful track.
        /// </summary>
        public override async void Sync(object data, EntityPhotoView ui)
        {
            ui.DisposeRes();
            if (!ui.gameObject.activeInHierarchy)
                return;
            ResetGraphic(ui);

            var entityConfig = ClojureObjectConverter.Get(data, UIField.Entity);
            // Only the presence of an entity-type value marks an entity; without it no hyperlink
            // is opened, and the loop still runs with whatever id was read, possibly null.
            var isEntity = ClojureObjectConverter.Get(entityConfig, Clj.Keyword("entity-type")) != null;

            var entityId = ClojureObjectConverter.Get(entityConfig, KwEntityId);
            if (isEntity)
            {
                if (entityId == null)
                {
                    // Tick- and counter-based ids give each photo without an id its own key, so its
                    // open and close counts never mix with another view's.
                    entityId = Clj.Keyword("tmp-entity-id", $"entity-photo-{DateTime.UtcNow.Ticks}-{Interlocked.Increment(ref _tmpEntityIdCounter)}");
                    // assoc yields a new map carrying the id, so Open can read it back and the
                    // opener receives it with the config.
                    entityConfig = ClojureObjectConverter.CastMap(entityConfig).assoc(KwEntityId, entityId);
                }

                _entityHyperlinkWrapper.Open(entityConfig);
                // The close closure captures this id, so disposing the view decrements exactly the
                // count this Open added.
                ui.EntityDisposeAction = () => _entityHyperlinkWrapper.Close(entityId);
            }

            var cts = new CancellationTokenSource();
            // Stored on the view before awaiting, so a later DisposeRes on this view can stop the
            // loop.
            ui.EntityIndexTask = cts;
            await TrackingEntityAsync(entityId, data, ui, cts.Token);
        }

        /// <summary>
        /// Returns when the token is cancelled, when play mode stops, or, without continuous
        /// tracking, right after the first entity is tracked. currentEntity makes it retrack only
        /// when the indexer returns a different Transform: with continuous tracking and results
        /// null, A, A, B, it tracks A once and then B. If tracking throws, DisposeRes cancels the
        /// view's token source, so the loop ends at its next check.
        /// </summary>
        private async Task TrackingEntityAsync(object entityId, object data, EntityPhotoView ui, CancellationToken cancellationToken)
        {
            Transform currentEntity = null;
            while (!cancellationToken.IsCancellationRequested && Application.isPlaying)
            {
                var entity = _entityIndexer(entityId);
                if (entity != null && entity != currentEntity)
                {
                    currentEntity = entity;
                    try
                    {
                        if (!ui.Camera)
                            ui.Camera = CreateCamera();
                        Track(currentEntity, ui.Camera, ClojureObjectConverter.Get(data, UIField.Camera), ui);
                        SyncGraphic(ui, data);
                    }
                    catch (Exception e)
                    {
                        ui.DisposeRes();
                        Debug.LogError($"Failed to track entity {entityId} with data {data}: {e}");
                    }

                    // Checked only after a tracking attempt, so a missing entity keeps the loop
                    // polling even when continuous tracking is off.
                    if (!ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(data, UIField.ContinuousTracking), false))
                        break;
                }

                // Runs on every pass, found or not, so the indexer is queried at most about ten
                // times per second.
                await Task.Delay(100);
            }
        }

        /// <summary>
        /// The camera is parented with worldPositionStays false before SetupCamera, because the
        /// forward branch there measures from the new parent, and local position and angles are
        /// applied relative to it.
        /// </summary>
        private void Track(Transform entity, Camera camera, object cameraConfig, EntityPhotoView ui)
        {
            if (entity == null)
                return;

            var followType = ClojureObjectConverter.Get(cameraConfig, UIField.CameraConfig.Follow);
            var followTransform = _entitySubIndexer?.Invoke(followType, entity) ?? entity;
            camera.transform.SetParent(followTransform, false);

            SetupCamera(camera, cameraConfig);
            TakePhoto(camera, ui, cameraConfig);
        }

        /// <summary>
        /// Created at scene root and stored on the view, which destroys its GameObject in
        /// DisposeRes.
        /// </summary>
        private Camera CreateCamera()
        {
            return new GameObject("photo-camera").AddComponent<Camera>();
        }

        /// <summary>
        /// Orthographic only when the projection equals the orthographic keyword; any other or
        /// missing value gives a perspective camera. Missing values fall back to size 5, field of
        /// view 60, clip planes 0.1 and 100, and a clear background. Depth, culling mask and
        /// position are left untouched when absent.
        /// </summary>
        private void SetupCamera(Camera camera, object config)
        {
            var isOrthographic = UIField.CameraConfig.OrthographicProjection
                .Equals(ClojureObjectConverter.Get(config, UIField.CameraConfig.Projection));
            camera.orthographic = isOrthographic;
            if (isOrthographic)
            {
                camera.orthographicSize = ClojureObjectConverter.CastFloat(ClojureObjectConverter.Get(config, UIField.Size), 5f);
            }
            else
            {
                camera.fieldOfView = ClojureObjectConverter.CastFloat(ClojureObjectConverter.Get(config, UIField.CameraConfig.Fov), 60f);
            }
            camera.nearClipPlane = ClojureObjectConverter.CastFloat(ClojureObjectConverter.Get(config, UIField.CameraConfig.ClipNear), 0.1f);
            camera.farClipPlane = ClojureObjectConverter.CastFloat(ClojureObjectConverter.Get(config, UIField.CameraConfig.ClipFar), 100f);
            camera.clearFlags = CameraClearFlags.SolidColor;
            camera.backgroundColor = ColorFormatter.ToColor(ClojureObjectConverter.CastString(ClojureObjectConverter.Get(config, UIField.CameraConfig.BackgroundColor)), Color.clear);

            var depth = ClojureObjectConverter.Get(config, UIField.CameraConfig.Depth);
            if (depth != null)
                camera.depth = ClojureObjectConverter.CastInt(depth, 0);

            var cullingMaskData = ClojureObjectConverter.Get(config, UIField.CameraConfig.CullingMask);
            var cullingMask = cullingMaskData != null 
                ? DataConverter.CastHashSet(cullingMaskData, obj => ClojureObjectConverter.CastString(obj)) 
                : null;
            if (cullingMask != null)
                camera.cullingMask = LayerMask.GetMask(cullingMask.ToArray());

            var transform = camera.transform;
            var position = ClojureObjectConverter.Get(config, UIField.Position);
            if (position != null)
                transform.localPosition = DataConverter.CastVector3(position);
            
            // An explicit rotation wins, and the forward rule below is skipped.
            var rotation = ClojureObjectConverter.Get(config, UIField.Rotation);
            if (rotation != null)
            {
                transform.localEulerAngles = DataConverter.CastVector3(rotation);
                return;
            }

            // forward gives Euler angles applied to the direction from the camera to its parent.
            // Example: a camera at local (0,0,-5) under an unrotated parent at the origin gives
            // toParent (0,0,1) after normalizing; forward (0,90,0) turns it to (1,0,0), so the
            // camera looks along +x.
            var forward = ClojureObjectConverter.Get(config, Clj.Keyword("forward"));
            if (forward != null)
            {
                var toParent = transform.parent.position - transform.position;
                if (ClojureObjectConverter.CastBool(ClojureObjectConverter.Get(config, Clj.Keyword("forward-horizontal?")), false))
                {
                    // Dropping y keeps the base direction level before the rotation is applied.
                    toParent.y = 0;
                }

                var forwardRot = Quaternion.Euler(DataConverter.CastVector3(forward));
                var forwardDir = forwardRot * toParent.normalized;
                transform.forward = forwardDir;
            }
        }

        /// <summary>
        /// Color defaults to white and raycast targeting to off; enabling the image undoes
        /// ResetGraphic.
        /// </summary>
        private void SyncGraphic(EntityPhotoView view, object data)
        {
            var color = ClojureObjectConverter.CastString(ClojureObjectConverter.Get(data, UIField.Color));
            view.image.color = ColorFormatter.ToColor(color, Color.white);
            var raycastTarget = ClojureObjectConverter.Get(data, UIField.RaycastTarget);
            view.image.raycastTarget = ClojureObjectConverter.CastBool(raycastTarget, false);
            view.image.enabled = true;
        }

        private void ResetGraphic(EntityPhotoView view)
        {
            view.image.enabled = false;
        }

        /// <summary>
        /// An existing RenderTexture on the image is reused. Otherwise a temporary one is taken
        /// from PhotoSize or the image rect, truncated to whole pixels (120.7 by 80.4 gives 120 by
        /// 80), with a 16-bit depth buffer.
        /// </summary>
        private void TakePhoto(Camera camera, EntityPhotoView view, object config)
        {
            var rt = view.image.texture as RenderTexture;
            if (rt == null)
            {
                var photoSize = ClojureObjectConverter.Get(config, UIField.CameraConfig.PhotoSize);
                var rect = photoSize != null
                    ? DataConverter.CastVector2(photoSize)
                    : view.image.rectTransform.rect.size;
                rt = RenderTexture.GetTemporary((int)rect.x, (int)rect.y, 16, RenderTextureFormat.ARGB32);
                view.image.texture = rt;
            }
            camera.targetTexture = rt;
            
            var mode = ClojureObjectConverter.Get(config, UIField.CameraConfig.Mode);
            // In photo mode the camera renders once and is detached, and DisposeRes(false) stops
            // tracking, closes the hyperlink and destroys the camera while keeping the texture as
            // a still image. In any other mode the camera stays bound to the texture and keeps
            // rendering into it.
            if (UIField.CameraConfig.PhotoMode.Equals(mode))
            {
                camera.Render();
                camera.targetTexture = null;
                view.DisposeRes(false);
            }
        }

        /// <summary>
        /// Reference-counts opens per entity id: the opener gets an entity hyperlink on every Open,
        /// but a closer hyperlink only when the count falls to zero. Example: Open(x) twice sends
        /// two entity links and leaves count 2; the first Close(x) only lowers it to 1, and the
        /// second removes x and sends the closer.
        /// </summary>
        private class EntityHyperlinkWrapper
        {
            private Action<object> _opener;
            private Dictionary<object, int> _refCount = new Dictionary<object, int>();
        
            private static readonly Keyword KwHyperlinkType = Clj.Keyword("hyperlink", "type");
            
            public EntityHyperlinkWrapper(Action<object> hyperlinkOpener)
            {
                _opener = hyperlinkOpener;
            }

            public void Open(object entity)
            {
                var entityId = ClojureObjectConverter.Get(entity, KwEntityId);
                // The id comes from the config itself; Sync puts one there for every entity before
                // calling Open.
                if (_refCount.TryGetValue(entityId, out var count))
                    _refCount[entityId] = count + 1;
                else
                    _refCount[entityId] = 1;
                _opener(WrapEntityHyperlink(entity));
            }

            public void Close(object entityId)
            {
                if (_refCount.TryGetValue(entityId, out var count))
                {
                    if (count > 1)
                    {
                        _refCount[entityId] = count - 1;
                    }
                    else
                    {
                        _refCount.Remove(entityId);
                        _opener(WrapEntityCloserHyperlink(entityId));
                    }
                }
                else
                {
                    // An unmatched close only logs; nothing is sent to the opener.
                    Debug.LogWarning($"Attempted to close entity {entityId} that was not opened.");
                }
            }

            /// <summary>
            /// The entity link carries the whole config, while the closer below carries only the
            /// id.
            /// </summary>
            private object WrapEntityHyperlink(object entity)
            {
                return Clj.Map(
                    KwHyperlinkType, Clj.Keyword("hyperlink.type", "entity"),
                    UIField.Entity, entity
                );
            }

            private object WrapEntityCloserHyperlink(object entityId)
            {
                return Clj.Map(
                    KwHyperlinkType, Clj.Keyword("hyperlink.type", "entity-closer"),
                    KwEntityId, entityId
                );
            }
        }
    }
}
