/*
 * Lists the material ids available for each mesh of one avatar character, stored as JSON. Load
 * reads the text asset at "Avatar/{character}/MaterialManifest", parses it with FromJson and sets
 * character on the result. The lookups pick a default or random material id for a mesh.
 * LoadMaterial checks that a mesh and material pair is listed, then builds the material's
 * addressable path and fetches it through a cache shared by every manifest. Save and ToJson
 * serialize the whole object with LitJson.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Components.Addressable;
using GameBase;
using LitJson;
using UnityEngine;

namespace Components.Avatar
{
    using Path = System.IO.Path;
    [Obfuscation(Exclude = true, Feature = "all", ApplyToMembers = true)]
    public class MaterialManifest
    {
        /// <summary>
        /// entry for a single material on an avatar
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "all", ApplyToMembers = true)]
        public class MaterialConfig
        {
            public string mesh = "";
            // material id list
            public string[] materials;
        }

        private static MaterialCacheMgr m_matCacheMgr;
        /// <summary>
        /// Created on first access and then shared by all manifests through the static field.
        /// </summary>
        protected static MaterialCacheMgr MatCacheMgr => m_matCacheMgr ?? (m_matCacheMgr = MaterialCacheMgr.Get("Avatar"));

        public MaterialConfig[] configs = Array.Empty<MaterialConfig>();
        public AvatarCharacter character;
        private string _characterId;

        private MaterialConfig GetConfigByMesh(string meshId)
        {
            if (string.IsNullOrEmpty(meshId)) return null;
            // Mesh ids are compared exactly, case-sensitively, and the first matching entry is
            // used.
            return configs.FirstOrDefault(c => c.mesh == meshId);
        }

        /// <summary>
        /// Get a random material id for given mesh
        /// </summary>
        /// <param name="meshId"></param>
        /// <returns></returns>
        public string RandomMaterialId(string meshId)
        {
            var entry = GetConfigByMesh(meshId);
            if (entry == null) return null;
            if (entry.materials == null || entry.materials.Length == 0) return null;
            // Picks uniformly; with three material ids the index is 0, 1 or 2 because the integer
            // Range excludes its upper bound.
            return entry.materials[UnityEngine.Random.Range(0, entry.materials.Length)];
        }

        /// <summary>
        /// Get the 1-st material id for given mesh
        /// </summary>
        /// <param name="meshId"></param>
        /// <returns></returns>
        public string DefaultMaterialId(string meshId)
        {
            var entry = GetConfigByMesh(meshId);
            if (entry == null) return null;
            if (entry.materials == null || entry.materials.Length == 0) return null;
            return entry.materials[0];
        }
        
        public bool HasMaterial(string meshId, string matId)
        {
            // Empty arguments return false without logging, while a missing mesh or material logs
            // a warning.
            if (string.IsNullOrEmpty(meshId) || string.IsNullOrEmpty(matId)) return false;
            var entry = GetConfigByMesh(meshId);
            if (entry == null)
            {
                PrettyLog.Warn("Cannot find avatar's meshId {0}", meshId);
                return false;
            }

            var has = entry.materials.Contains(matId);
            if (!has) PrettyLog.Warn("Cannot find material '{0}' for mesh {1}", matId, meshId);
            return has;
        }

        public Material LoadMaterial(string meshId, string matId, AddressableResourcesLoader loader)
        {
            if (string.IsNullOrEmpty(matId))
            {
                PrettyLog.Warn("Invalid material on mesh '{0}'", meshId);
                return null;
            }

            // Going through HasMaterial means only listed pairs are loaded; unlisted ones log a
            // warning and return null.
            if (!HasMaterial(meshId, matId)) return null;
            // Material folders are nested in Mesh
            var fPath = $"Avatar/{character}/Materials/{meshId}/{matId}";
            // The path and a callback that loads it through the given loader are handed to the
            // shared cache.
            return MatCacheMgr.GetCachedMat(fPath, () =>
            {
                return loader.Load<Material>(fPath);
            });
        }

        public void Save(string folder)
        {
            var file = Path.Combine(folder, "MaterialManifest.json");
            // Failure is only logged; the caller gets no return value to check.
            TextFile.writeFile(file, JsonMapper.ToJson(this), false, out var error);
            if (!string.IsNullOrEmpty(error))
            {
                PrettyLog.Error("Failed to write material manifest: \n{0}", error);
            }
        }

        public static MaterialManifest Load(AvatarCharacter character, AddressableResourcesLoader loader)
        {
            var fPath = $"Avatar/{character}/";
            // The extension is stripped because the path is loaded as a TextAsset.
            var path = fPath + Path.GetFileNameWithoutExtension("MaterialManifest.json");
            // A missing text asset passes null text, so FromJson returns false with an empty error
            // and the logged message is blank.
            if (FromJson(loader.Load<TextAsset>(path)?.text, out var manifest, out var error))
            {
                // The caller's character overrides whatever the JSON held, which fixes the
                // material folder that LoadMaterial uses.
                manifest.character = character;
                return manifest;
            }

            PrettyLog.Error("Failed to load material manifest: {0}", error);
            return null;
        }

        /// <summary>
        /// Success means only that the output is non-empty; a JsonException's message goes to
        /// error, and other exceptions propagate.
        /// </summary>
        public bool ToJson(out string json, out string error)
        {
            json = "";
            error = "";
            try
            {
                json = JsonMapper.ToJson(this);
            }
            catch (JsonException e)
            {
                error = e.Message;
            }

            return !string.IsNullOrEmpty(json);
        }

        public static bool FromJson(string json, out MaterialManifest elements, out string error)
        {
            elements = null;
            error = "";
            // Null or empty input returns false with error left empty.
            if (string.IsNullOrEmpty(json))
                return false;
            try
            {
                elements = JsonMapper.ToObject<MaterialManifest>(json);
            }
            catch (JsonException e)
            {
                error = e.Message;
            }

            return elements != null;
        }
    }
}
