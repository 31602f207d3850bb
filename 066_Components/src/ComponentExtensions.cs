/*
 * Extension helpers for Unity hierarchies: destroying children, setting layers recursively,
 * collecting components from descendants, get-or-add components, finding a child by name at any
 * depth, and reaching the root canvas through UIUtils. The recursive helpers walk depth-first by
 * calling themselves on each child.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public static class ComponentExtensions
{
    #region GameObject

    /// <summary>
    /// unity Destroy Transform With All Children.
    /// Editor and run-time compatible
    /// </summary>
    public static void DestroyChildren(this Transform component)
    {
        // Walks backwards because DestroyImmediate removes the child at once and shifts later
        // indices. In play mode Destroy is deferred to the end of the frame.
        for (int i = component.childCount - 1; i >= 0; i--)
        {
            Transform child = component.GetChild(i);
            if (Application.isPlaying)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(child.gameObject);
            }
        }
    }

    /// <summary>
    /// unity Destroy All Transform With All Children.
    /// just for run-time
    /// </summary>
    public static void DestroyAllChildren(this Transform component)
    {
        // Destroys each child's descendants before the child itself. Because Destroy is deferred,
        // the iteration is not disturbed during the loop.
        foreach (Transform child in component)
        {
            child.DestroyAllChildren();
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// unity Set Layer Recursively
    /// </summary>
    public static void SetLayerRecursively(this GameObject obj, int layer)
    {
        // Depth-first walk that also reaches inactive children, since iterating a Transform
        // includes them.
        obj.layer = layer;
        foreach (Transform child in obj.transform)
        {
            child.gameObject.SetLayerRecursively(layer);
        }
    }

    /// <summary>
    /// unity Get Components In All Children
    /// </summary>
    public static T[] GetComponentsInAllChildren<T>(this Component parent, bool includeSelf = false)
    {
        // Returns null rather than an empty array when T is neither a Component subclass nor an
        // interface.
        Type type = typeof(T);
        if (!type.IsSubclassOf(typeof(Component)) && !type.IsInterface)
            return null;

        List<T> results = new List<T>();

        if (includeSelf)
        {
            var result = parent.GetComponent<T>();
            // T is unconstrained, so != null is only a reference check. Equals(null) also applies
            // UnityEngine.Object's null rules, which skips missing components.
            if (result != null && !result.Equals(null))
                results.Add(result);
        }

        foreach (Transform child in parent.transform)
        {
            var result = child.GetComponent<T>();
            if (result != null && !result.Equals(null))
                results.Add(result);
            // Results come in pre-order: the parent if included, then each child followed by its
            // descendants. Recursive calls keep includeSelf false because each child was already
            // added here.
            results.AddRange(child.GetComponentsInAllChildren<T>());
        }
        return results.ToArray();
    }

    /// <summary>
    /// unity Get Or Add Component
    /// </summary>
    public static T GetOrAddComponent<T>(this GameObject obj) where T : Component
    {
        // T is constrained to Component, so == uses Unity's overloaded null check.
        T result = obj.GetComponent<T>();
        if (result == null)
            result = obj.AddComponent<T>();
        return result;
    }

    /// <summary>
    /// unity Get Or Add Component
    /// </summary>
    public static T GetOrAddComponent<T>(this Component component) where T : Component
    {
        return component.gameObject.GetOrAddComponent<T>();
    }

    /// <summary>
    /// Find a Child of a Transform by Name Recursively
    /// </summary>
    public static Transform FindRecursive(this Transform transform, string childName)
    {
        // Tries Transform.Find on this node first, then searches each child in order. The first
        // match wins, and null is returned when nothing matches.
        Transform target = transform.Find(childName);
        if (target)
            return target;
        foreach (Transform child in transform)
        {
            target = child.FindRecursive(childName);
            if (target)
                return target;
        }
        return null;
    }

    public static Canvas GetRootCanvas(this Transform transform) {
        return Generic.UIUtils.getRootCanvas(transform);
    }
    #endregion
}
