/*
 * Bundles every per-character configuration asset (prefabs, skin bindings, materials, animations,
 * fill-empty rules, soft bones, points of interest and artifacts), all loaded through one
 * addressable loader. AvatarRuntimeManager keeps one bundle per character, so all callers asking
 * for the same character share one instance. Clear disposes each cached runtime's loader and
 * empties the cache, which leaves any runtime handed out earlier with a disposed loader.
 */
using System.Collections.Generic;
using System.Linq;
using GameBase;
using UnityEngine;

namespace Components.Avatar
{
    public class AvatarRuntime : System.IDisposable
    {
        public AvatarCharacter character { get; private set; }
        public AvatarPrefabs prefabs { get; private set; }
        public AvatarSkinBinding SkinBinding { get; private set; }
        public AvatarAnimationConfig anims { get; private set; }
        public MaterialManifest materials { get; private set; }
        public AvatarFillEmptyConfig fillEmptyConfig { get; private set; }
        public SoftBone.MeshSoftBoneConfig softBoneConfig { get; private set; }
        public TextAsset avatarPoiConfig { get; private set; }
        public AvatarArtifactsConfig artifactsConfig { get; private set; }
        private Components.Addressable.AddressableResourcesLoader resourcesLoader = new Components.Addressable.AddressableResourcesLoader();

        /// <summary>
        /// All loads happen eagerly here through the same loader, mostly keyed by the character's
        /// enum name; the fill-empty config is the only one not loaded per character.
        /// </summary>
        public AvatarRuntime(AvatarCharacter character)
        {
            this.character = character;
            var chr = character.ToString();
            prefabs = AvatarPrefabs.Load(chr, resourcesLoader);
            SkinBinding = AvatarSkinBinding.Load(chr, resourcesLoader);
            materials = MaterialManifest.Load(character, resourcesLoader);
            anims = AvatarAnimationConfig.Load(chr, resourcesLoader);
            fillEmptyConfig = AvatarFillEmptyConfig.LoadFromResource(resourcesLoader);
            softBoneConfig = SoftBone.MeshSoftBoneConfig.Load(chr, resourcesLoader);
            avatarPoiConfig = AvatarPoi.GetAvatarPoiConfig(character, resourcesLoader);
            artifactsConfig = AvatarArtifactsConfig.Load(chr, resourcesLoader);
        }
        /// <summary>
        /// Disposes the shared loader used for every load in the constructor.
        /// </summary>
        public void Dispose()
        {
            resourcesLoader.Dispose();
        }

        /// <summary>
        /// sxUnknown falls back to the female generic character.
        /// </summary>
        static readonly Dictionary<GameBase.TSex, AvatarCharacter> mapSex2Character = new Dictionary<GameBase.TSex, AvatarCharacter>
        {
            { GameBase.TSex.sxFemale, AvatarCharacter.femaleGeneric },
            { GameBase.TSex.sxMale, AvatarCharacter.maleGeneric },
            { GameBase.TSex.sxUnknown, AvatarCharacter.femaleGeneric },
        };
        /// <summary>
        /// Sex values missing from the map yield AvatarCharacter.Unknown, which Load(TSex) still
        /// passes on to Load.
        /// </summary>
        public static AvatarCharacter GetCharacterBySex(TSex sex)
        {
            if (mapSex2Character.TryGetValue(sex, out var chr))
            {
                return chr;
            }
            return AvatarCharacter.Unknown;
        }
    }

    /// <summary>
    /// manages the runtime of avatar
    /// </summary>
    public static class AvatarRuntimeManager
    {
        /// <summary>
        /// Holds one runtime per character until Clear is called.
        /// </summary>
        static Dictionary<AvatarCharacter, AvatarRuntime> _runtimes = new Dictionary<AvatarCharacter, AvatarRuntime>();

        /// <summary>
        /// grab a avatar runtime
        /// </summary>
        public static AvatarRuntime Load(AvatarCharacter chr)
        {
            if (_runtimes.TryGetValue(chr, out var runtime))
                return runtime;

            runtime = new AvatarRuntime(chr);
            _runtimes[chr] = runtime;
            return runtime;
        }

        public static AvatarRuntime Load(TSex sex)
        {
            var chr = AvatarRuntime.GetCharacterBySex(sex);
            return Load(chr);
        }

        /// <summary>
        /// clear runtime
        /// </summary>
        public static void Clear()
        {
            // Takes a snapshot with ToList before disposing. Clearing afterwards makes sure
            // disposed runtimes are never returned again.
            _runtimes.Values.ToList().ForEach(x =>
            {
                x.Dispose();
                return;
            });
            _runtimes.Clear();
            return;
        }
    }
}
