// Stands in for UnityEngine.Transform (Unity engine): the parent/child tree of GameObjects, sibling order, and
// the local and world placement.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTr;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTr; }
            set { SetParent(value); }
        }

        public Transform root { get { return parentTr == null ? this : parentTr.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTr) return;
            for (Transform t = p; t != null; t = t.parentTr)
                if (t == this) { Debug.LogError("A transform can't be its own parent."); return; }
            bool was = go.activeInHierarchy;
            if (parentTr != null) parentTr.children.Remove(this);
            parentTr = p;
            if (p != null)
            {
                p.children.Add(this);
                if (go.scene != p.go.scene) go.MoveToScene(p.go.scene);
            }
            if (was && !go.activeInHierarchy) Engine.Deactivate(go);
            else if (!was && go.activeInHierarchy) Engine.Activate(go);
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part == "") continue;
                if (part == "..") { t = t.parentTr; if (t == null) return null; continue; }
                Transform next = null;
                foreach (Transform child in t.children)
                    if (child.name == part) { next = child; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.parentTr)
                if (t == p) return true;
            return false;
        }

        public int GetSiblingIndex() { return parentTr != null ? parentTr.children.IndexOf(this) : SiblingsOfRoot().IndexOf(go); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetSiblingIndex(int index)
        {
            if (parentTr == null)
            {
                Engine.gameObjects.Remove(go);
                List<GameObject> roots = SiblingsOfRoot();
                int at = index < 0 ? 0 : index >= roots.Count ? -1 : Engine.gameObjects.IndexOf(roots[index]);
                if (at < 0) Engine.gameObjects.Add(go); else Engine.gameObjects.Insert(at, go);
                return;
            }
            List<Transform> list = parentTr.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        List<GameObject> SiblingsOfRoot()
        {
            return Engine.gameObjects.FindAll(g => !g.destroyed && g.tr.parentTr == null && g.scene == go.scene);
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray()) child.SetParent(null);
        }

        internal virtual void CopyPlacement(Transform from) { }

        internal void ReplaceWith(Transform other)
        {
            other.go = go;
            other.parentTr = parentTr;
            other.children = children;
            if (parentTr != null) parentTr.children[parentTr.children.IndexOf(this)] = other;
            foreach (Transform child in children) child.parentTr = other;
            go.components[go.components.IndexOf(this)] = other;
            go.tr = other;
            destroyed = true;
        }
    }
}
