/*
 * Named caches of materials keyed by string. MaterialCacheMgr.Get returns one shared manager per
 * name, created on first request and held in a static dictionary. GetCachedMat returns the
 * material stored under a key, calling the creator only on a miss or when the stored material's
 * shader is missing or unsupported. The extension builds such materials as copies of a base
 * material.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ExtMaterialCacheMgr
{
    public static Material GetCachedMat(this MaterialCacheMgr mgr, Material baseMat, string key, System.Action<Material> createAction)
    {
        // createAction runs only when a material is actually created, so a later call with the
        // same key and a different action gets the earlier material unchanged.
        return mgr.GetCachedMat(key, () => {
            var mat = new Material(baseMat);
            createAction?.Invoke(mat);
            return mat;
        });
    }
}

public class MaterialCacheMgr
{
    static private Dictionary<string, MaterialCacheMgr> s_instances = new Dictionary<string, MaterialCacheMgr>();

    public static MaterialCacheMgr Get(string key)
    {
        MaterialCacheMgr mgr = null;
        if (!s_instances.TryGetValue(key, out mgr)) {
            mgr = new MaterialCacheMgr();
            s_instances.Add(key, mgr);
        }
        return mgr;
    }

    private Dictionary<string, Material> m_cachedMat = new Dictionary<string, Material>();

    public Material GetCachedMat(string key, System.Func<Material> creator)
    {
        Material mat = null;
        if (!m_cachedMat.TryGetValue(key, out mat)) {
            mat = creator();
            m_cachedMat.Add(key, mat);
        }
        else {
            // A cached material whose shader is null or unsupported is rebuilt and stored in place
            // of the old one, and the old material is destroyed.
            if (mat.shader == null || !mat.shader.isSupported) {
                var oldMat = mat;
                mat = creator();
                m_cachedMat[key] = mat;
                Object.Destroy(oldMat);
            }
        }
        return mat;
    }
}
