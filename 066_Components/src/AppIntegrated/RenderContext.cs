/*
 * Connects a Clojure-side render system to Unity scene objects. BuildContext gives the Clojure
 * context renderer functions built from Create and Sync, wrapped first in FunctionRenderer and
 * then in OpenParentRenderer. Create instantiates a prefab named by the entity's :entity-type
 * keyword, or an empty GameObject, and pairs it with a type-specific Syncer. Sync reparents the
 * object, runs MoveSyncer and that Syncer, and then SyncClick stores the entity's data on its
 * collider. OnClick and the drag entry points read that stored data to open the :on-click and
 * :on-drag hyperlinks. EntityIndexer maps entity ids back to Transforms.
 */
using System;
using System.Collections.Generic;
using AppIntegrated.EntityBridge;
using Common;
using Components;
using Components.Avatar;
using clojure.lang;
using static Components.App;
using Components.Cam;
using Components.WorldInput;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Games;
using Nornerio.Render;
using Nornerio.ResourceManager;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Nornerio.ResourceManager.Unity;
using Nornerio.UI;
using Nornerio.UI.Unity.Components;
using static Nornerio.ClojureTool.Clj;

namespace AppIntegrated
{
    public static class RenderContext
    {
        private static readonly object KeyEntityType = Keyword("entity-type");
        private static readonly object KeyRendererMap = Keyword("render", "renderer-map");
        private static readonly object KeyClickArea = Keyword("click-area");
        private static readonly object KeyOnClick = Keyword("on-click");
        private static readonly object KeyNoPreOnClick = Keyword("no-pre-on-click?");
        private static readonly object KeyOnDrag = Keyword("on-drag");
        private static readonly object KeyDragThresh = Keyword("drag-threshold");
        private static readonly object KeyOnStartDrag = Keyword("on-start-drag");
        private static readonly object KeyOnDragging = Keyword("on-dragging"); 
        private static readonly object KeyOnStopDrag = Keyword("on-stop-drag");
        private static readonly object KeyDragStop = Keyword("drag","stop?");
        private static readonly object KeyDraggingRaycast = Keyword("dragging-raycast?");
        private static readonly object KeyDragRaycastHit = Keyword("drag","raycast-hit");
        /// <summary>
        /// The drag/ keywords are the keys OnDragAction adds to the :on-drag hyperlink, giving
        /// start and current positions in screen, world and local space.
        /// </summary>
        private static readonly object DragScrPoiSt = Keyword("drag", "screen-point-start");
        private static readonly object DragWorPosSt = Keyword("drag", "world-position-start");
        private static readonly object DragLocPosSt = Keyword("drag", "local-position-start");
        private static readonly object DragScrPoiNow = Keyword("drag", "screen-point-now");
        private static readonly object DragWorPosNow = Keyword("drag", "world-position-now");
        private static readonly object DragLocPosNow = Keyword("drag", "local-position-now");
        
        /// <summary>
        /// Prefabs and the curve library are loaded through this cached provider. Create keeps each
        /// prefab handle so the entity's disposer can release it.
        /// </summary>
        private static readonly IResourceProvider ResourceProvider =
            new CachedResourceProvider(new UnityAddressableProvider());
        /// <summary>
        /// The same map instance is returned by every BuildRenderEvent call.
        /// </summary>
        private static readonly object RenderEvent = Map(Keyword("event-id"), Keyword("event-id", "render"));
        /// <summary>
        /// Caches parsed avatar-entity names so that AvatarEntityIndexer splits and parses each
        /// name only once. Entries are only ever added.
        /// </summary>
        private static readonly Dictionary<string, (string, int, AvatarPoi.Interest)> AvatarEntityIds 
            = new Dictionary<string, (string, int, AvatarPoi.Interest)>();
        /// <summary>
        /// This is assigned in BuildContext and passed to MoveSyncer.Sync, so BuildContext must run
        /// before any Sync.
        /// </summary>
        private static CurveLib _curveLib;

        public static object BuildContext()
        {
            _curveLib = ResourceProvider.GetResource(null, "curve-lib").Resource<CurveLib>();
            // One renderer instance backs :mk-renderer, :re-renderer, :rm-renderer and
            // :renderer-parent. EntityIndexer unwraps OpenParentRenderer.InnerRenderer and then
            // FunctionRenderer.InnerRenderer to reach the RendererNode, so this nesting order must
            // stay the same for lookups to work.
            var render = new OpenParentRenderer(new FunctionRenderer(Create, Sync));

            return Map(Keyword("effect-fns"), Map(
                    Keyword("render"), Fn(new FFunc<object, object, object>(FEffect))), Keyword("mk-renderer"), Fn(new FFunc<object, object, object>(render.CreateRenderer)),
                    Keyword("re-renderer"), Fn(new FFunc<object, object, object, object>(render.RefreshRenderer)),
                    Keyword("rm-renderer"), Fn(new FFunc<object, object>(render.DestroyRenderer)),
                    Keyword("renderer-parent"), Fn(new FFunc<object, object>(render.GetParent)),
                    Keyword("f-new-entity-id"), Fn(new FFunc<object>(Id.NewId))
                );

            object FEffect(object _, object effect)
            {
                foreach (var d in effect.CastEnumerable()) 
                { 
                    
                }
                return null;
            }
        }

        #region 增强渲染Render

        /// <summary>
        /// Returns the avatar POI transform when data has a string :poi that parses as an
        /// AvatarPoi.Interest and the entity has an AvatarPlayer. In every other case it returns
        /// the entity unchanged.
        /// </summary>
        public static Transform FindSubEntity(object data, Transform entity)
        {
            if (data.Get(Keyword("poi")) is string pName
                && Enum.TryParse(pName, out AvatarPoi.Interest interest)
                && entity.GetComponent<AvatarPlayer>() is {} player)
            {
                entity = player.poi[interest];
            }
            
            return entity;
        }
        
        /// <summary>
        /// Keywords in the avatar-entity namespace are resolved by AvatarEntityIndexer, and any
        /// parse exception there is logged and gives null. All other ids are looked up in the
        /// context's renderer map, where the entry is expected to be a vector with the renderer at
        /// index 1. A missing entry or an unexpected type at any step gives null. This method is
        /// also handed to MoveSyncer.Sync as its id resolver.
        /// </summary>
        public static Transform EntityIndexer(object id)
        {
            if (id is Keyword keyword)
            {
                try
                {
                    
                    if (keyword.Namespace == "avatar-entity")
                    {
                        return AvatarEntityIndexer(keyword.Name);
                    }
                }
                catch (Exception e)
                {
                    DebugWrapper.LogError(string.Format("Invalid {0}. {1}", id, e));
                    return null;
                }
            }

            return ((((Components.App.CljSystem.Context.Get(KeyRendererMap).Get(id) as IPersistentVector)
                    ?.nth(1, null) as OpenParentRenderer.InnerRenderer)?.CreatedRenderer as FunctionRenderer.InnerRenderer)
                ?.CreatedRenderer as RendererNode)?.Transform;
        }

        public static object BuildRenderEvent() => RenderEvent;

        /// <summary>
        /// The prefab address is only the name part of :entity-type. If loading or instantiating
        /// fails, the failure is logged and an empty GameObject is used instead. Its name is
        /// "default-entity", or the data's printed form in the editor. ownerResource is set before
        /// Resource&lt;GameObject&gt;() is called, so the handle is still released when that typed
        /// access throws.
        /// </summary>
        private static (object, Action) Create(object parent, object data)
        {
            var parentTransform = ((RendererNode) parent)?.Transform;

            var entityType = data.Get(KeyEntityType);
            Transform instance = null;
            IDisposable ownerResource = null;
            string path = entityType != null ? entityType.CastKeyword().Name : null;
            if (path != null)
            {
                GameObject prefab = null;
                try
                {
                    var resource =  ResourceProvider.GetResource("prefab", path);
                    ownerResource = resource;
                    prefab = resource.Resource<GameObject>();
                } 
                catch (Exception e)
                {
                    LogException(e, data);
                }

                if (prefab != null)
                {
                    // Instantiating directly under the parent places the prefab using its local
                    // transform relative to that parent.
                    instance = UnityEngine.Object.Instantiate(prefab, parentTransform).transform;
                }
            }

            if (instance == null)
            {
                var name = "default-entity";
                if (FeatureConfig.IsInEditor)
                {
                    name = data?.ToString();
                }
                instance = new GameObject(name).transform;
                instance.SetParent(parentTransform);
            }

            Syncer syncer;
            // The syncer lookup uses the whole namespaced keyword, while the prefab path uses only
            // its name. For :entity-type/poker-card, the prefab is loaded from "poker-card" and
            // CardSyncer.SyncPokerCard is selected. Types with no registered syncer get null, and
            // Sync then skips them.
            if (entityType is null || !Syncers.TryGetValue(entityType, out syncer))
            {
                syncer = null;
            }

            var renderer = new RendererNode
            {
                Syncer = syncer,
                Transform = instance,
            };

            // The MoveSyncer animation is cleared before the object is destroyed. A failure while
            // releasing the resource is logged rather than thrown to the renderer that called the
            // disposer.
            void Dispose()
            {
                if (instance != null)
                {
                    MoveSyncer.ClearAnim(instance);
                    if (instance.gameObject != null)
                    {
                        UnityEngine.Object.Destroy(instance.gameObject);
                    }
                }

                try
                {
                    ownerResource?.Dispose();
                }
                catch (Exception e)
                {
                    LogException(e, data);
                }
                
            }

            return (renderer, Dispose);
        }

        /// <summary>
        /// Ids are numbered 1, 2, 3 and so on from a shared static counter. ToString gives only
        /// that number. Equals is not overridden, so two Ids with the same number are still
        /// different keys. NewId is exposed as :f-new-entity-id.
        /// </summary>
        private class Id
        {
            private long _id;
            private static long _count = 0;

            public override string ToString() => _id.ToString();

            public static Id NewId()
            {
                _count++;
                return new Id {_id = _count};
            }
        }

        /// <summary>
        /// This node is the renderer object passed from Create to Sync. ToString falls back to an
        /// empty string once Unity reports the Transform as null.
        /// </summary>
        private class RendererNode
        {
            public Transform Transform;
            public Syncer Syncer;

            public override string ToString() => Transform == null ? string.Empty : Transform.name;
        }
        
        /// <summary>
        /// Applies type-specific data to the entity. The Action it returns becomes Sync's result,
        /// and may be null.
        /// </summary>
        public delegate Action Syncer(Transform renderer, object data);


        private static readonly IDictionary<object, Syncer> Syncers =
            new Dictionary<object, Syncer>
            {
                {Keyword("entity-type", "prop"), PropSyncer.SyncProp},
                {Keyword("entity-type", "poker-card"), CardSyncer.SyncPokerCard},
                {Keyword("entity-type", "zipai-card"), CardSyncer.SyncZiPaiCard},
                {Keyword("entity-type", "mahjong-tile"), CardSyncer.SyncMahjongTile},
                {Keyword("entity-type", "firework"), IdToActiveComp.MakeSyncer(Keyword("firework-style"))},
                {Keyword("entity-type", "avatar"), AvatarSyncer.Sync},

            };

        /// <summary>
        /// A null node is logged and yields null. The entity is reparented with world position kept
        /// only when its parent differs, and MoveSyncer is told about the change through
        /// parentChanged. A Syncer exception is logged so that SyncClick still runs, and the
        /// disposer is then null.
        /// </summary>
        static Action Sync(object renderer, object parent, object data)
        {
            var rn = (RendererNode) renderer;
            if (rn == null)
            {
                Debug.LogError("RenderContext.Sync异常。Renderer为空。检查是否构造了相同实体id的重复实体，可能引发清理行为不可控。" + Clj.PrnStr(data)+ " ");
                return null;
            }
            var entity = rn.Transform;
            var parentTransform = ((RendererNode) parent)?.Transform;
            bool parentChanged = false;
            var parentEntity = entity.parent;
            if (parentEntity != parentTransform)
            {
                entity.SetParent(parentTransform, true);
                parentChanged = true;
            }

            MoveSyncer.Sync(entity, data, parentChanged, EntityIndexer, _curveLib);

            Action disposer = null;
            try
            {
                disposer = rn.Syncer?.Invoke(entity, data);
                
            }
            catch (Exception e)
            {
                LogException(e, data);
            }
            SyncClick(data, entity.gameObject);

            return disposer;
        }

        /// <summary>
        /// Tags the exception with the "render" domain and attaches the context's printed form, or
        /// "nil" when there is no context.
        /// </summary>
        private static void LogException(Exception e, object context)
        {
            DebugWrapper.LogException(DebugWrapper.WithExtraMessage(DebugWrapper.WithDomain(e, "render"), context?.ToString() ?? "nil"));
        }
        
        /// <summary>
        /// Together with ToSeq, this turns a Vector3 into a three-element Clojure seq (x y z) for
        /// the drag hyperlinks.
        /// </summary>
        private static IEnumerable<float> ToEnumerable(this Vector3 vec)
        {
            yield return vec.x;
            yield return vec.y;
            yield return vec.z;
        }
        
        private static object ToSeq(this IEnumerable<float> enumerable) => Seq(enumerable);
        
        /// <summary>
        /// The default collider is enabled only when :click-area is absent, and in that case it
        /// becomes the click target instead of any collider built from the area. The chosen
        /// collider gets a ContextDataComp holding the data, the DefaultColliderComp and the root
        /// GameObject, which OnClick and OnStartDrag read later.
        /// </summary>
        private static void SyncClick(object data, GameObject go)
        {
            var clickArea = data.Get(KeyClickArea);
            var newCollider = ColliderComponents.UpdateCollider(go, clickArea);
            var defaultColliderComp = go.GetComponent<DefaultColliderComp>();
            if (defaultColliderComp != null)
            {
                var defaultCollider = defaultColliderComp.defaultCollider;
                if (defaultCollider != null)
                {
                    var defaultColliderEnabled = clickArea == null;
                    defaultCollider.enabled = defaultColliderEnabled;
                    if (defaultColliderEnabled)
                    {
                        newCollider = defaultCollider;
                    }
                }
                
            }
            
            if (newCollider != null)
            {
                var contextDataComp = newCollider.GetOrAddComponent<ContextDataComp>();
                contextDataComp.ContextData = data;
                contextDataComp.DefaultColliderComp = defaultColliderComp;
                contextDataComp.EntityRoot = go;
            }
        }

        /// <summary>
        /// Opens the :on-click hyperlinks first and then runs the default click action, unless
        /// :no-pre-on-click? is truthy. A missing value counts as false. Returns true whenever the
        /// hit collider has a ContextDataComp, even if there is no :on-click.
        /// </summary>
        public static bool OnClick(RaycastHit raycastHit)
        {
            var contextDataComp = raycastHit.collider.GetComponent<ContextDataComp>();
            if (contextDataComp != null)
            {
                var data = contextDataComp.ContextData;
                var defaultColliderComp = contextDataComp.DefaultColliderComp;
                var hitEvent = data.Get(KeyOnClick);
                HyperlinkContext.OpenHyperlinks(hitEvent);
                if (defaultColliderComp != null)
                {
                    var noPreOnClick = ClojureObjectConverter.CastBool(data.Get(KeyNoPreOnClick), false);
                    if (!noPreOnClick)
                    {
                        defaultColliderComp.defaultClickAction.Invoke();
                    }
                }
                
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Holds drag state across start, dragging and stop. DragThreshold is stored already
        /// converted by DragStatus.CalPreDragPixelSqr, and CanStart compares it with the squared
        /// pixel distance. For example, with a threshold of 25, a pointer move of (3, 4) gives 9 +
        /// 16 = 25, so the drag starts.
        /// </summary>
        public class Drag
        {
            public ContextDataComp ContextComp;
            public float DragThreshold;
                
            public Vector3 ScreenPointStart;
            public Vector3 WorldPositionStart;
            public Vector3 ScreenPointNow;
            public Vector3 ScreenPointPrev;
            public bool IsStart;
            public bool IsStop;
            public bool CanStart => (ScreenPointNow - ScreenPointStart).sqrMagnitude >= DragThreshold;
        }
        
        /// <summary>
        /// :drag-threshold defaults to 5 before conversion. A converted threshold of 0 or less
        /// starts the drag at once and fires :on-start-drag. Returns null when the collider has no
        /// ContextDataComp, so callers must check for null before calling OnDragging.
        /// WorldPositionStart is taken from the collider's transform, not from the entity root.
        /// </summary>
        public static Drag OnStartDrag(RaycastHit raycastHit, Vector3 selectPos)
        {
            var collider = raycastHit.collider;
            var contextDataComp = collider.GetComponent<ContextDataComp>();
            if (contextDataComp != null)
            {
                var fixedDragThreshold = ClojureObjectConverter.CastFloat(contextDataComp.ContextData.Get(KeyDragThresh), 5);
                fixedDragThreshold = DragStatus.CalPreDragPixelSqr(fixedDragThreshold);
                var drag = new Drag
                {
                    ContextComp = contextDataComp,
                    ScreenPointStart = selectPos,
                    ScreenPointNow = selectPos,
                    ScreenPointPrev = selectPos,
                    WorldPositionStart = collider.transform.position,
                    IsStop = false,
                    DragThreshold = fixedDragThreshold
                };
                if (fixedDragThreshold <= 0)
                {
                    drag.IsStart = true;
                    OnDragAction(drag, KeyOnStartDrag);
                }

                return drag;
            }
            
            return null;
        }

        /// <summary>
        /// Before the drag starts, the move that first meets the threshold fires only
        /// :on-start-drag. Later moves fire :on-dragging.
        /// </summary>
        public static void OnDragging(Drag drag, Vector3 selectPos)
        {
            drag.ScreenPointNow = selectPos;
            if (drag.IsStart)
            {
                OnDragAction(drag, KeyOnDragging);
            }
            else if (drag.CanStart)
            {
                drag.IsStart = true;
                OnDragAction(drag, KeyOnStartDrag);
            }
        }

        /// <summary>
        /// Returns false, and fires nothing, if the drag never passed the threshold. IsStop is set
        /// before the action runs, so the hyperlink carries :drag/stop? true and the raycast scan
        /// is skipped.
        /// </summary>
        public static bool OnStopDrag(Drag drag, Vector3 selectPos)
        {
            drag.ScreenPointNow = selectPos;
            if (drag.IsStart)
            {
                drag.IsStop = true;
                OnDragAction(drag, KeyOnStopDrag);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens the :on-drag hyperlink with the positions added, and then the hyperlink stored
        /// under onActionKey. The second one opens even when :on-drag is absent.
        /// </summary>
        private static void OnDragAction(Drag drag, object onActionKey)
        {
            var contextDataComp = drag.ContextComp;
            if (contextDataComp == null)
            {
                DebugWrapper.LogError("Drag context comp is null");
                return ;
            }
                
            var contextData = contextDataComp.ContextData;
            var dragEvent = contextData.Get(KeyOnDrag);
            if (dragEvent != null)
            {
                var cam = CameraManager.ActiveCamera;
                 
                var pointStart = drag.ScreenPointStart;
                var worldStart = drag.WorldPositionStart;
                var wsPointStart = cam.WorldToScreenPoint(worldStart);
                var pointNow = drag.ScreenPointNow;
                // This keeps the grab offset. For example, if the object projects to (500, 300),
                // the press was at (510, 305) and the pointer is now at (610, 305), the result is
                // (600, 300). Its z stays at the object's screen depth while the pointer's z does
                // not change, so ScreenToWorldPoint stays on that depth.
                var pointMove = wsPointStart - pointStart + pointNow;
                var worldNow = cam.ScreenToWorldPoint(pointMove);

                // Local positions are relative to the entity root's parent, and are world
                // positions when the root has no parent.
                var localParent = contextDataComp.EntityRoot.transform.parent;
                var localStart = localParent != null ? localParent.InverseTransformPoint(worldStart) : worldStart;
                var localNow = localParent != null ? localParent.InverseTransformPoint(worldNow) : worldNow;
                
                var hyperlink = HyperlinkContext.MapHyperlink(dragEvent, m => m
                        .assoc(DragScrPoiSt, pointStart.ToEnumerable().ToSeq())
                        .assoc(DragScrPoiNow, pointNow.ToEnumerable().ToSeq())
                        .assoc(DragWorPosSt, worldStart.ToEnumerable().ToSeq())
                        .assoc(DragWorPosNow, worldNow.ToEnumerable().ToSeq())
                        .assoc(DragLocPosSt, localStart.ToEnumerable().ToSeq())
                        .assoc(DragLocPosNow, localNow.ToEnumerable().ToSeq())
                        .assoc(KeyDragStop, drag.IsStop)
                    );
                
                // The raycast switch is read from the :on-drag value itself, not from the entity
                // data.
                var raycastEnabled = ClojureObjectConverter.CastBool(dragEvent.Get(KeyDraggingRaycast), false);
                if (raycastEnabled && !drag.IsStop) //只有拖动过程会发生，正常drag以外的stop只调用一次
                {
                    // Only the layer of the collider's own object is tested, so the dragged object
                    // itself can be among the hits.
                    var mask = 1 << contextDataComp.gameObject.layer;
                    var sensitivity = 40f * Screen.width / 1920;

                    var pointDelta = drag.ScreenPointNow - drag.ScreenPointPrev;
                    // One sample is taken per 40 px of pointer movement on a 1920-wide screen,
                    // scaled by screen width. For example, a 100 px move at width 1920 gives
                    // ceil(2.5) = 3 samples, at t = 1/3, 2/3 and 1. The count is clamped to the
                    // range 1 to 64, so a zero move still samples the current point once.
                    var scanCount = Mathf.Clamp(Mathf.CeilToInt(pointDelta.magnitude / sensitivity), 1, 64);

                    ContextDataComp prevHitComp = null;
                    bool hitRaycast = false;
                    for (int i = 1; i <= scanCount; i++)
                    {
                        var t = (float)i / (float)scanCount;

                        var hitPoint = Vector3.Lerp(drag.ScreenPointPrev, drag.ScreenPointNow, t);
                    
                        var ray = cam.ScreenPointToRay(hitPoint);
                        if (Physics.Raycast(ray, out RaycastHit hitRes, float.PositiveInfinity, mask))
                        {
                            var hitComp = hitRes.collider.GetComponent<ContextDataComp>();
                            // A hyperlink is opened for each change of hit component. Repeated
                            // hits on the same component do not open it again, but A then B then A
                            // opens A twice.
                            if (hitComp != null && hitComp != prevHitComp)
                            {
                                prevHitComp = hitComp;
                                var raycastHyperlink = HyperlinkContext.MapHyperlink(hyperlink, m =>
                                    m.assoc(KeyDragRaycastHit, hitComp.ContextData));
                                HyperlinkContext.OpenHyperlinks(raycastHyperlink);

                                hitRaycast = true;
                            }
                        }
                    }

                    // ScreenPointPrev is advanced only in this branch, because only the scan uses
                    // it.
                    drag.ScreenPointPrev = drag.ScreenPointNow;

                    // When no sample hits a new component, the plain hyperlink is opened, so every
                    // step opens at least one :on-drag hyperlink.
                    if (!hitRaycast)
                    {
                        HyperlinkContext.OpenHyperlinks(hyperlink);
                    }
                }
                else
                {
                    HyperlinkContext.OpenHyperlinks(hyperlink);
                }
            }
            
            var hitMove = contextData.Get(onActionKey);
            if (hitMove != null)
            {
                HyperlinkContext.OpenHyperlinks(hitMove);
            }
        }

        /// <summary>
        /// Names have the form type-index-interest split on '-'. For example, "view-2-" followed by
        /// an interest name gives ("view", 2, that interest). Fewer than three parts, or a
        /// non-numeric index, throws, which EntityIndexer catches. A failed interest parse leaves
        /// the enum default, and that result is still cached. Only the "view" type resolves, and
        /// only while a RoomPlayerAvatar instance exists.
        /// </summary>
        private static Transform AvatarEntityIndexer(string name)
        {
            if (!AvatarEntityIds.TryGetValue(name, out var id))
            {
                var arr = name.Split('-');
                var type = arr[0];
                var playerInd = Int32.Parse(arr[1]);
                Enum.TryParse(arr[2], out AvatarPoi.Interest interest);
                id = (type, playerInd, interest);
                AvatarEntityIds[name] = id;
            }
            if (id.Item1 == "view"
                    && RoomPlayerAvatar.GetInstance(false) is {} rp
                    && rp.Avatars[id.Item2] is {} ap)
            {
                return ap.poi[id.Item3];
            }
            return null;
        }
        #endregion
    }
}
