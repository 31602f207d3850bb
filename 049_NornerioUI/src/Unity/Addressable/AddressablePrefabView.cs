/*
 * Loads prefabs through a resource provider and clones them into Unity views.
 * AddressablePrefabProvider reads prefab catalogues written as Clojure data during Initialize, and
 * GetPrefabInfo hands out an entry per id whose Prefab is an AddressablePrefabView. That view
 * loads its prefab resource on the first Instantiate, counts the clones it makes, and releases the
 * resource once Dispose has brought the count back to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.ClojureTool;
using Nornerio.ResourceManager;
using UnityEngine;
using Keyword = clojure.lang.Keyword;

namespace Nornerio.UI.Unity.Addressable {
    internal class AddressablePrefabView : UnityView, IDisposable {
        private readonly IResourceProvider _provider;
        private readonly string _prefabId;

        private IResource _prefabRes;
        private int _instantiateCount;

        public AddressablePrefabView(IResourceProvider provider, string prefabId) {
            _provider = provider;
            _prefabId = prefabId;
        }

        public UnityView Instantiate(UnityView parentView) {
            // The resource is loaded lazily, and loaded again after a release has nulled both
            // fields; a prefab without an APrefabView gets an UnknownView added.
            if (_prefabRes == null || Comp == null) {
                _prefabRes = _provider.GetResource("prefab", _prefabId);
                var obj = _prefabRes.Resource<GameObject>();
                Comp = obj.GetComponent<APrefabView>() ?? obj.AddComponent<Unity.BasicViews.UnknownView>();
                _instantiateCount = 0;
            }
            var ret = UnityEngine.Object.Instantiate(Comp, parentView != null ? parentView.Comp.transform : null);
            // Each clone keeps a reference back to this view through DisposeOnDestroy.
            ret.DisposeOnDestroy = this;
            _instantiateCount++;
            return new UnityView { Comp = ret };
        }

        public void Dispose() {
            _instantiateCount--;
            // Two clones need two Dispose calls; only the call that brings the count to zero
            // releases the resource and clears Comp.
            if (_instantiateCount == 0) {
                _prefabRes.Dispose();
                _prefabRes = null;
                Comp = null;
            }
        }
    }
    public class AddressablePrefabProvider : IPrefabProvider {
        private IResourceProvider _resourceProvider;
        private Dictionary<string, PrefabInfo> _dict;

        private static readonly Keyword KeyUI = Clj.Keyword("ui");
        private static readonly Keyword KeyOpaque = Clj.Keyword("opaque-3d");
        private static readonly Keyword KeyTransparent = Clj.Keyword("transparent-3d");

        private class PrefabInfo : IPrefabInfo {
            public string Id { get; internal set; }
            public IUIEntity Prefab { get; internal set; }
            public PrefabType PrefabType { get; internal set; }
            public float SafetyRadius { get; internal set; }
        }

        public async Task Initialize(IResourceProvider resourceProvider, params string[] prefabInfoIds) {
            _resourceProvider = resourceProvider;
            _dict = new Dictionary<string, PrefabInfo>();
            foreach (var id in prefabInfoIds) {
                // Each id names a text resource read as Clojure data, e.g. {:ui {0 #{:button}}
                // :opaque-3d {1.5 #{:tree :rock}}} yields button as UI with radius 0, and tree and
                // rock as Opaque3D with radius 1.5.
                var map = Clj.Read((await resourceProvider.GetResource(null, id).ResourceAsync<TextAsset>()).text);
                var prefabInfos = ToPrefabs(map, KeyUI, PrefabType.UI)
                    .Concat(ToPrefabs(map, KeyOpaque, PrefabType.Opaque3D))
                    .Concat(ToPrefabs(map, KeyTransparent, PrefabType.Transparent3D));
                // Entries overwrite earlier ones with the same id, so a later file wins and,
                // within one file, transparent beats opaque, which beats UI.
                foreach (var prefabInfo in prefabInfos) {
                    _dict[prefabInfo.Id] = prefabInfo;
                }
            }
        }

        private IEnumerable<PrefabInfo> ToPrefabs(object map, Keyword typeStr, PrefabType type) {
            var data = map.Get(typeStr).CastMap();
            // A missing category key gives a null map and so no entries; each map key is read as
            // the radius, with 0 as the fallback passed to CastFloat.
            foreach (clojure.lang.IMapEntry rows in (System.Collections.IEnumerable)data ?? Enumerable.Empty<clojure.lang.IMapEntry>()) {
                var radius = rows.key().CastFloat(0f);
                var ids = ClojureObjectConverter.ToEnumerator(rows.val().CastSet().seq());
                while (ids.MoveNext()) {
                    var id = ids.Current.CastKeyword().Name;
                    yield return new PrefabInfo { Id = id, PrefabType = type, SafetyRadius = radius };
                }
            }
        }

        public IPrefabInfo GetPrefabInfo(string id) {
            // Initialize must have run first, since _dict is null before it; an unknown id is
            // cached as a UI entry with radius 0.
            if (!_dict.TryGetValue(id, out var info)) {
                info = new PrefabInfo { Id = id, PrefabType = PrefabType.UI, SafetyRadius = 0 };
                _dict[id] = info;
            }

            // The prefab view is created once per id and then reused, so all clones of that id
            // share one resource count.
            if (info.Prefab == null) {
                info.Prefab = new AddressablePrefabView(_resourceProvider, id);
            }
            return info;
        }
    }
}
