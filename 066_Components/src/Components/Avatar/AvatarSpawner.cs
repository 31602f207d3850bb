/*
 * Builds a player's avatar as one skinned mesh. A bone-skeleton prefab is instantiated under the
 * player. Each equipped item's mesh is then resolved by filling empty slots, correcting against
 * head bindings and substituting defaults, given a material, and merged with its blend shapes and
 * bones into one generated mesh on the skeleton's SkinnedMeshRenderer. Artifacts are then
 * instantiated onto named bones. Per-item data collects in static lists shared by all spawners and
 * is flushed by Combine; soft bones found on the skeleton can be switched on by name.
 */
using ViewComponents.Ext;
using ViewComponents;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System;
using UniRx;

namespace Components.Avatar
{
    [PrettyLog.Provider("Avatar","spawner","green","orange")]
    public class AvatarSpawner
    {
        const string AVATAR_GO_NAME = "character";
        private AvatarPlayer _player = null;
        /// <summary>
        /// Owns the mesh built by Combine; it is replaced on each spawn and disposed on Destroy.
        /// </summary>
        private DisposableResource<Mesh> generatedMesh = null;
        /// <summary>
        /// Holds the artifact instances of the last spawn so they can be released before the next
        /// one.
        /// </summary>
        private Components.Addressable.AddressableAssetLoaderGroup artifactsLoaderGroup = null;
        private GameObject gameObject
        {
            get { return _player.gameObject; }
        }

        private Transform transform
        {
            get { return _player.transform; }
        }
        public GameObject avatarGo
        {
            get;
            private set;
        }

        /// <summary>
        /// Filled by LoadAvatar and used for bone remapping, root-bone lookup, artifact attachment
        /// and GetBoneById.
        /// </summary>
        private Dictionary<string, Transform> _mapBoneTranforms = new Dictionary<string, Transform>();
        /// <summary>
        /// Skeleton bones that carry an EZSoftBone component, keyed by bone name.
        /// </summary>
        private Dictionary<string, EZhex1991.EZSoftBone.EZSoftBone> _mapSoftBones = new Dictionary<string, EZhex1991.EZSoftBone.EZSoftBone>();
        private Components.Addressable.AddressableResourcesLoader loader = new Components.Addressable.AddressableResourcesLoader();

        public AvatarSpawner(AvatarPlayer player)
        {
            _player = player;
        }

        /// <summary>
        /// Releases the loader, bone map, generated mesh, artifacts and skeleton object; LoadAvatar
        /// calls this before every rebuild.
        /// </summary>
        public void Destroy()
        {
            loader.Dispose();
            _mapBoneTranforms.Clear();
            DestroyGeneratedMesh();
            DestroyAttachedArtifacts();
            AvatarUtils.FreeObj(avatarGo, false);
            return;
        }

        /// <summary>
        /// The order matters. Old artifacts are dropped, then meshes are combined onto avatarGo's
        /// renderer, then artifacts attach to bones from the map, and only then is the player
        /// notified. Without forceRebuild, avatarGo and the bone map must already exist from an
        /// earlier rebuild.
        /// </summary>
        public void Spawn(AvatarRuntime runtime, AvatarItemSet itemSet, bool isAutoFillEmpty, bool forceRebuild)
        {
            if (forceRebuild)
                LoadAvatar(runtime);

            DestroyAttachedArtifacts();
            // combine meshes
            CombineMeshes(runtime, itemSet, isAutoFillEmpty);
            artifactsLoaderGroup = AttachArtifacts(runtime, itemSet);
            _player.NotifySpawnComplete(avatarGo, runtime.character);
        }

        /// <summary>
        /// 外部应该先调用此方法加载角色骨骼
        /// </summary>
        /// <param name="runtime"></param>
        protected void LoadAvatar(AvatarRuntime runtime)
        {
            Destroy();
            var charPrefab = runtime.prefabs.bonePrefab;
            // Placed at the player's world pose, then parented and reset to local zero position
            // and unit scale so it sits exactly on the player.
            avatarGo = GameObject.Instantiate(charPrefab, transform.position, transform.rotation);
            avatarGo.name = AVATAR_GO_NAME;
            avatarGo.layer = gameObject.layer;
            avatarGo.transform.parent = this.transform;
            avatarGo.transform.localScale = Vector3.one;
            avatarGo.transform.localPosition = Vector3.zero;

            // 初始化骨骼
            _mapBoneTranforms.Clear();
            _mapSoftBones.Clear();
            // GetComponentsInChildren includes avatarGo's own transform as well.
            var trans = avatarGo.GetComponentsInChildren<Transform>();
            foreach (var b in trans)
            {
                // Bones are keyed by name, so a later transform with a duplicate name overwrites
                // an earlier one.
                _mapBoneTranforms[b.name] = b;
                var softbone = b.GetComponent<EZhex1991.EZSoftBone.EZSoftBone>();
                if (softbone)
                {
                    _mapSoftBones[b.name] = softbone;
                }
            }

            _player.NotifyCharacterLoaded(avatarGo, runtime.character);
        }

        /// <summary>
        /// When the runtime has a bind list for this head and category and the item's mesh is not
        /// in it, the mesh becomes the first allowed id (or empty if the list is empty) and ok is
        /// true. For example, binds {hair_2, hair_5} with hair_1 give (true, hair_2), while hair_5
        /// or a missing list give false and leave the item unchanged.
        /// </summary>
        private (bool ok, MeshAndMat item) CorrectionItemUsingLocalBind(AvatarRuntime runtime, AvatarCategory category, string headId, MeshAndMat origin)
        {
            var ok = false;
            var binds = runtime.SkinBinding.GetBind(headId, category);
            if (binds != null && (!binds.Contains(origin.meshId)))
            {
                ok = true;
                origin.meshId = (binds.Length > 0 ? binds[0] : string.Empty);;
            }
            return (ok, origin);
        }

        private void CombineMeshes(AvatarRuntime runtime, AvatarItemSet itemSet, bool isAutoFillEmpty)
        {
            //combine meshes first
            int totalVertCount = 0;
            // The head's first mesh drives bindings and the BodyUpper fill material, so it is
            // resolved before any category is combined.
            var headMesh = ((AvatarMeshItem)itemSet[AvatarCategory.Head]).MeshAndMats().First();

            // 如果没有可用head，采用默认head
            if (headMesh.IsEmpty())
            {
                headMesh = AvatarItemSet.DefaultCategoryItem(AvatarCategory.Head, runtime).Item();
            }

            // Categories are combined in ForeachCategory order, which becomes the submesh and
            // material order of the final mesh.
            foreach (var category in AvatarUtils.ForeachCategory)
            {
                var itemMeshes = itemSet[category].MeshItems();
                foreach (var meshitem in itemMeshes)
                {
                    CombineAvatarItem(runtime, category, meshitem, headMesh, isAutoFillEmpty, ref totalVertCount);
                }
            }

            Combine();
        }

        private void CombineAvatarItem(AvatarRuntime runtime, AvatarCategory category, MeshAndMat item,
            MeshAndMat head, bool isAutoFillEmpty, ref int totalVertCount)
        {
            //如果此部件需要自动填充默认部件
            var needFillEmptyItem = isAutoFillEmpty && runtime.fillEmptyConfig.ShouldFillEmpty(runtime.character, category);

            //如果当前部件为空且需要自动填充，则随机创建一个部件
            if (item.IsEmpty() && needFillEmptyItem)
            {
                // An empty upper body gets body_0 and a material id derived from the head; for
                // example, head meshId head_3 with matId mat2 gives head3_2.
                if (category == AvatarCategory.BodyUpper)
                {
                    item.meshId = "body_0";
                    item.matId = "head" + head.meshId.Replace("head_","") + "_" + head.matId.Replace("mat", "");
                }
                else
                    item = AvatarItemSet.DefaultCategoryItem(category, runtime).Item();
            }

            // use local bind and correction
            var correction = CorrectionItemUsingLocalBind(runtime, category, head.meshId, item);
            // A correction to an empty mesh id means this category has no allowed mesh with this
            // head, so the item is skipped.
            if (correction.ok && string.IsNullOrEmpty(correction.item.meshId))
            {
                return;
            }
            item = correction.item;
            var pool = runtime.prefabs.GetPoolByCategory(category);
            // An unknown mesh id gives null; when fill is enabled, the pool's default mesh takes
            // its place and the swap is logged.
            var elemPrefab = pool.FindMesh(item.meshId);
            //部件为空
            if (elemPrefab == null && needFillEmptyItem)
            {
                var oriId = item.meshId;
                (elemPrefab, item.meshId) = pool.GetDefaultMeshWthId();
                DebugWrapper.LogError($"#AvatarSpawner# 无法加载原始模型{oriId}，替换为{item.meshId}");
            }
            if (elemPrefab != null)
            {
                // 请使用 meshId_matId 形式标记材质
                if (string.IsNullOrEmpty(item.matId) || !runtime.materials.HasMaterial(item.meshId, item.matId))
                {
                    // A missing or unknown material id falls back to the mesh's default material.
                    item.matId = runtime.materials.DefaultMaterialId(item.meshId);
                }
                // A null material is logged, but the mesh is still combined.
                var material = runtime.materials.LoadMaterial(item.meshId, item.matId, loader);
                if(material == null)
                {
                    DebugWrapper.LogError($"#{nameof(AvatarSpawner)}# 异常！无法为{runtime}.{category}.{item.meshId}.{item.matId}加载材质！");
                }
                // The key is the character plus the mesh id, so the same mesh reuses its parsed
                // blend data across spawns.
                var blendKey = $"{runtime.character}.{item.meshId}";
                CombineMesh(elemPrefab, material, blendKey, ref totalVertCount);
            }
            else
            {
                // Without fill, a mesh that cannot be found is left out without logging.
                if (needFillEmptyItem)
                    DebugWrapper.LogError($"#{nameof(AvatarSpawner)}# 异常！无法为{runtime}.{category}.{item.meshId}创建模型！");
            }
        }

        /// <summary>
        /// Static accumulators shared by every spawner: CombineMesh appends to them and Combine
        /// consumes and clears them, so one spawn's combining must finish before another's starts.
        /// </summary>
        static List<CombineInstance> combines = new List<CombineInstance>();
        static List<Material> materials = new List<Material>();
        static List<Transform> bones = new List<Transform>();
        static HashSet<Transform> rootBones = new HashSet<Transform>();
        static List<BlendShapeInfo> blendShapes = new List<BlendShapeInfo>();
        /// <summary>
        /// Parsed blend shapes per character.meshId, kept for the life of the process. Entries are
        /// shared, so their startVertIndex is rewritten on each reuse.
        /// </summary>
        static Dictionary<string, List<BlendShapeInfo>> _blendShapeCache = new Dictionary<string, List<BlendShapeInfo>>();

        private void CombineMesh(GameObject elementPrefab, Material mat, string blendShapeKey, ref int totalVertCount)
        {
            // A temporary instance is made only to read its renderer and AvatarElement, and it is
            // freed at the end.
            var prefabMesh = GameObject.Instantiate(elementPrefab);
            prefabMesh.name = elementPrefab.name;
            prefabMesh.layer = gameObject.layer;
            var skinMesh = prefabMesh.GetComponent<SkinnedMeshRenderer>();
            var sharedMesh = skinMesh.sharedMesh;

            // combine mesh
            skinMesh.sharedMaterial = mat;
            // Only submesh 0 of each item mesh is taken.
            CombineInstance combine = new CombineInstance()
            {
                mesh = sharedMesh,
                subMeshIndex = 0
            };
            combines.Add(combine);
            // Materials are appended in the same order as combines, so merged submesh i gets
            // material i.
            materials.AddRange(skinMesh.sharedMaterials);

            // combine blend data
            var vertCount = sharedMesh.vertexCount;
            List<BlendShapeInfo> subBlends = null;

            // On first use, every frame's delta arrays are read from the mesh; later uses only
            // move the start index.
            if (!_blendShapeCache.TryGetValue(blendShapeKey, out subBlends))
            {
                subBlends = new List<BlendShapeInfo>();
                _blendShapeCache.Add(blendShapeKey, subBlends);
                if (sharedMesh.blendShapeCount > 0)
                {
                    for (int si = 0; si < sharedMesh.blendShapeCount; si++)
                    {
                        // startVertIndex is the vertex count combined so far, which is where this
                        // mesh's vertices begin in the merged mesh.
                        var subInfo = new BlendShapeInfo(sharedMesh.GetBlendShapeName(si), totalVertCount);
                        for (int fi = 0; fi < sharedMesh.GetBlendShapeFrameCount(si); fi++)
                        {
                            var weight = sharedMesh.GetBlendShapeFrameWeight(si, fi);
                            var frame = new BlendShapeInfo.Frame(vertCount) { weight = weight, };
                            sharedMesh.GetBlendShapeFrameVertices(si, fi, frame.deltaVerts, frame.deltaNormals, frame.deltaTangents);
                            subInfo.frames.Add(frame);
                        }
                        subBlends.Add(subInfo);
                    }
                }
            }
            else
            {
                foreach (var shape in subBlends)
                {
                    shape.startVertIndex = totalVertCount;
                }
            }
            blendShapes.AddRange(subBlends);

            // For example, a 500-vertex head followed by a 300-vertex body means the body's shapes
            // start at 500 and the total becomes 800.
            totalVertCount += vertCount;

            // 添加根节点骨骼指针
            var avatarElement = prefabMesh.GetComponent<AvatarElement>();
            Transform rootBoneTransform;
            // Each item may name a root bone; every one found is gathered, and FindTopRootBone
            // picks one after all items are in.
            if (!string.IsNullOrEmpty(avatarElement.rootBone) &&
                _mapBoneTranforms.TryGetValue(avatarElement.rootBone, out rootBoneTransform))
            {
                rootBones.Add(rootBoneTransform);
            }

            // 重定向预制体骨骼链接
            foreach (var boneName in avatarElement.boneNames)
            {
                // Bone transforms are appended in each item's boneNames order to build the
                // renderer's bone array; a name absent from the skeleton is logged and not added.
                if (_mapBoneTranforms.ContainsKey(boneName))
                {
                    bones.Add(_mapBoneTranforms[boneName]);
                }
                else
                {
                    PrettyLog.Error("Bone '{0}' not found", boneName);
                }
            }

            AvatarUtils.FreeObj(prefabMesh, false);
            return;
        }

        private void Combine()
        {
            // Relies on avatarGo carrying a SkinnedMeshRenderer from the bone prefab.
            var skinnedMeshRenderer = avatarGo.GetComponent<SkinnedMeshRenderer>();
            //combine meshes
            DestroyGeneratedMesh();
            generatedMesh = new DisposableResource<Mesh>(new Mesh());
            // mergeSubMeshes false keeps one submesh per item to match the materials list, and
            // useMatrices false ignores item transforms.
            generatedMesh.Resource.CombineMeshes(combines.ToArray(), false, false);
            // Blend shapes are added after the geometry because their frames are sized to the
            // merged vertex count.
            CombineBlendShapes(generatedMesh.Resource, blendShapes);
            skinnedMeshRenderer.sharedMesh = generatedMesh.Resource;

            //re-transform bones
            skinnedMeshRenderer.rootBone = FindTopRootBone(rootBones);
            skinnedMeshRenderer.bones = bones.ToArray();
            skinnedMeshRenderer.sharedMaterials = materials.ToArray();
            // Clearing the static lists readies them for the next spawn from any spawner.
            combines.Clear();
            materials.Clear();
            bones.Clear();
            rootBones.Clear();
            blendShapes.Clear();

            return;
        }

        /// <summary>
        /// Keeps the current pick while it is an ancestor of the next transform and replaces it
        /// otherwise. With Hips and its child Spine, Hips wins in either visiting order; for
        /// unrelated roots the result depends on set order. An empty set gives null.
        /// </summary>
        private Transform FindTopRootBone(HashSet<Transform> subRootBones)
        {
            Transform considerdRoot = null;
            foreach (var subRoot in subRootBones)
            {
                if (considerdRoot == null)
                    considerdRoot = subRoot;
                else
                {
                    if(!IsAParentOfB(considerdRoot, subRoot))
                        considerdRoot = subRoot;
                }
            }
            return considerdRoot;
        }

        /// <summary>
        /// Walks b's parent chain upward; it returns true only when a is a strict ancestor, and
        /// false when a equals b or the chain ends.
        /// </summary>
        private bool IsAParentOfB(Transform a, Transform b)
        {
            if (b.parent == null)
                return false;
            else if (b.parent == a)
                return true;
            else
                return IsAParentOfB(a, b.parent);
        }

        /// <summary>
        /// Each frame of each shape is expanded to full-length arrays over the merged mesh and
        /// added under its formatted or raw name. A frame the mesh rejects with ArgumentException
        /// is logged and skipped.
        /// </summary>
        private void CombineBlendShapes(Mesh combMesh, List<BlendShapeInfo> subBlendShapes)
        {
            if (subBlendShapes.Count == 0)
                return;

            var fullCount = combMesh.vertexCount;
            // These three buffers are reused for every frame and overwritten in full each time.
            var allDeltaVerts = new Vector3[fullCount];
            var allDeltaNormals = new Vector3[fullCount];
            var allDeltaTangents = new Vector3[fullCount];

            for (int d = 0; d < subBlendShapes.Count; d++)
            {
                var blend = subBlendShapes[d];
                for (int f = 0; f < blend.frames.Count; f++)
                {
                    var frame = blend.frames[f];
                    var deltaVerts = GetBlendDeltaVectors(frame.deltaVerts, blend.startVertIndex, ref allDeltaVerts);
                    var deltaNormals = GetBlendDeltaVectors(frame.deltaNormals, blend.startVertIndex, ref allDeltaNormals);
                    var deltaTangents = GetBlendDeltaVectors(frame.deltaTangents, blend.startVertIndex, ref allDeltaTangents);
                    try
                    {
                        combMesh.AddBlendShapeFrame(blend.name, frame.weight, deltaVerts, deltaNormals, deltaTangents);
                    }
                    catch (ArgumentException e)
                    {
                        PrettyLog.Error("Error when combining blendshape '{0} (formatted: {1})' into the mesh: \n{2}", blend.rawName, blend.formattedName, e);
                    }

                }
            }
        }

        /// <summary>
        /// Fills all of result: indices in [startIndex, startIndex + rawVecs.Length) copy from
        /// rawVecs, all others become zero, and the same array is returned. For example, start 500
        /// with 300 deltas into 800 slots gives slots 500..799 from rawVecs[0..299].
        /// </summary>
        private Vector3[] GetBlendDeltaVectors(Vector3[] rawVecs, int startIndex, ref Vector3[] result)
        {
            int vertexCount = rawVecs.Length;
            for (int v = 0; v < result.Length; v++)
            {
                //非法顶点
                if (v < startIndex || v >= (startIndex + vertexCount))
                {
                    result[v] = Vector3.zero;
                    continue;
                }

                //合法顶点
                result[v] = rawVecs[v - startIndex];
            }

            return result;
        }

        /// <summary>
        /// One blend shape read from an item mesh, holding per-frame vertex deltas and where its
        /// vertices start in the merged mesh.
        /// </summary>
        private class BlendShapeInfo
        {
            public class Frame
            {
                public float weight;
                public Vector3[] deltaVerts;
                public Vector3[] deltaNormals;
                public Vector3[] deltaTangents;
                public Frame(int vertCount)
                {
                    deltaVerts = new Vector3[vertCount];
                    deltaNormals = new Vector3[vertCount];
                    deltaTangents = new Vector3[vertCount];
                }
            }
            public string rawName;
            public string formattedName;
            public string name => string.IsNullOrEmpty(formattedName) ? rawName : formattedName;
            public int startVertIndex;
            public List<Frame> frames = new List<Frame>();
            private const string ShapeRegexPattern = @"^([a-zA-Z]+)_(\d+_)?(.*)$";

            public BlendShapeInfo(string name, int startVertIndex)
            {
                this.rawName = name;
                this.formattedName = this.ParseGeneralShapeName(name);
                this.startVertIndex = startVertIndex;
            }

            /// <summary>
            /// Keeps the last dot-separated segment and drops an optional number segment after the
            /// leading letters: Face.mouth_01_open gives mouth_open, and eye_blink stays eye_blink.
            /// Null, empty, all-dot or non-matching names are logged and give null, so name falls
            /// back to rawName.
            /// </summary>
            private string ParseGeneralShapeName(string rawName)
            {
                if (string.IsNullOrEmpty(rawName))
                {
                    PrettyLog.Error("Error in combining blend shape: shape name is null or empty");
                    return null;
                }

                var segments = rawName.Split(new char[] { '.' },System.StringSplitOptions.RemoveEmptyEntries);
                if (segments.Length == 0)
                {
                    PrettyLog.Error("Error in combining blend shape: illegal name '{0}'", rawName);
                    return null;
                }

                var lastSeg = segments.Last<string>();
                var match = Regex.Match(lastSeg, ShapeRegexPattern, RegexOptions.Singleline);
                if (match == null || !match.Success || match.Groups.Count < 4)
                {
                    PrettyLog.Error("Error in combining blend shape: name '{0}' not match pattern", rawName);
                    return null;
                }

                return string.Format("{0}_{1}", match.Groups[1].Value, match.Groups[3].Value);
            }
        }

        /// <summary>
        /// Disables all soft bones now. One frame later it enables the named ones present on the
        /// skeleton, logs configured names that have no EZSoftBone, and disables the rest.
        /// bonesName is enumerated inside the deferred callback, so a lazy sequence is read a frame
        /// later.
        /// </summary>
        public void EnableSoftBones(IEnumerable<string> bonesName)
        {
            DisableAllSoftBones();
            // 为什么要延迟1帧调用，因为AvatarSpawner.Spawn方法是在AvatarPlayer播放完动画后的当帧中被try call的
            // 所以此处为延迟1帧启用的目的：是为防止下次动画播放会和上次动画播放出现了2帧的重叠播放
            Observable
                .TimerFrame(1)
                .Subscribe(_ =>
                {
                    var validBonesName = bonesName.Intersect(_mapSoftBones.Keys);
                    validBonesName.ForEach(bone => {
                        if (_mapSoftBones.TryGetValue(bone, out var eZSoftBone))
                        {
                            if (eZSoftBone)
                                eZSoftBone.enabled = true;
                        }

                    });

                    //目标骨骼的数量应该和合法骨骼的数量相等。否则，查询定义骨骼表中是否有配置错误
                    if (validBonesName.Count() != (bonesName.Count()))
                    {
                        bonesName.Except(_mapSoftBones.Keys).ForEach(boneName => {
                            DebugWrapper.LogError($"骨骼节点【{boneName}】被写入配置表中但未添加EZSoftBone组件！");
                        });                        
                    }

                    // 禁用不需要骨骼动画节点
                    _mapSoftBones.Keys.Except(bonesName).ForEach(bone => {
                        if (_mapSoftBones.TryGetValue(bone, out var eZSoftBone))
                        {
                            if (eZSoftBone)
                                eZSoftBone.enabled = false;
                        }

                    });

                });

        }

        /// <summary>
        /// Turns off every soft bone on the current skeleton at once.
        /// </summary>
        public void DisableAllSoftBones()
        {
            _mapSoftBones.Values.ForEach(softBone =>
            {
                softBone.enabled = false;
            });
        }

        /// <summary>
        /// Returns null when no transform under avatarGo has that name.
        /// </summary>
        public Transform GetBoneById(string boneId)
        {
            if (_mapBoneTranforms.TryGetValue(boneId, out var result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// An artifact is skipped when the config has no entry for its combine id, its GUID is
        /// empty, its bone is missing or its instance fails to load. Each remaining artifact is
        /// parented to its bone with an identity local pose and named by its combine id. The
        /// returned group owns the instances.
        /// </summary>
        private Components.Addressable.AddressableAssetLoaderGroup AttachArtifacts(AvatarRuntime runtime, AvatarItemSet itemSet)
        {
            Components.Addressable.AddressableAssetLoaderGroup result = new Components.Addressable.AddressableAssetLoaderGroup();

            var config = runtime.artifactsConfig;
            var mapBones = _mapBoneTranforms;
            var artifacts = itemSet.Artifacts();
            foreach (var item in artifacts)
            {
                var combId = item.GetCombineId();
                var artifactItem = config.GetItemById(combId);
                if (artifactItem == null)
                {
                    continue;
                }

                var guid = artifactItem.Artifact.AssetGUID;
                if (string.IsNullOrEmpty(guid))
                {
                    continue;
                }

                if (!mapBones.TryGetValue(artifactItem.AttachBone, out var attachBone))
                {
                    DebugWrapper.LogError($"#{nameof(AvatarSpawner)}# can't find bone {artifactItem.AttachBone} for artifact {combId}, check config!!!");
                    continue;
                }

                var g = result.Instantiate<GameObject>(artifactItem.Artifact, true);

                if (g == null)
                {
                    DebugWrapper.LogError($"#{nameof(AvatarSpawner)}# can't load asset for artifact {combId}!");
                    continue;
                }

                g.transform.SetParent(attachBone);
                g.transform.localPosition = Vector3.zero;
                g.transform.localScale = Vector3.one;
                g.transform.localRotation = Quaternion.identity;
                g.name = combId;
            }

            return result;
        }

        private void DestroyGeneratedMesh()
        {
            // The null check and reset make repeat calls do nothing.
            if (generatedMesh != null)
            {
                generatedMesh.Dispose();
                generatedMesh = null;
            }
        }
        private void DestroyAttachedArtifacts()
        {
            // The null check and reset make repeat calls do nothing.
            if (artifactsLoaderGroup != null)
            {
                artifactsLoaderGroup.Dispose();
                artifactsLoaderGroup = null;
            }
        }
    }
}
