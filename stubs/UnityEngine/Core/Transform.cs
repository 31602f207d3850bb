// Stands in for UnityEngine.Transform (Unity engine): the parent/child tree of GameObjects, sibling order, and
// the local and world placement.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTr;
        internal List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 scale = Vector3.one;

        internal virtual Vector3 LocalPos { get { return localPos; } set { localPos = value; } }

        public bool hasChanged { get; set; }
        public Vector3 localPosition { get { return LocalPos; } set { LocalPos = value; hasChanged = true; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; hasChanged = true; } }
        public Vector3 localScale { get { return scale; } set { scale = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentTr != null ? parentTr.TransformPoint(LocalPos) : LocalPos; }
            set { localPosition = parentTr != null ? parentTr.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return parentTr != null ? parentTr.rotation * localRot : localRot; }
            set { localRotation = parentTr != null ? Quaternion.Inverse(parentTr.rotation) * value : value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get { return parentTr != null ? Vector3.Scale(parentTr.lossyScale, scale) : scale; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(LocalPos, localRot, scale);
                return parentTr != null ? parentTr.localToWorldMatrix * local : local;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                Matrix4x4 inverse = Matrix4x4.Scale(Divide(Vector3.one, scale)) * Matrix4x4.Rotate(Quaternion.Inverse(localRot)) * Matrix4x4.Translate(-LocalPos);
                return parentTr != null ? inverse * parentTr.worldToLocalMatrix : inverse;
            }
        }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x != 0f ? a.x / b.x : 0f, b.y != 0f ? a.y / b.y : 0f, b.z != 0f ? a.z / b.z : 0f);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = LocalPos + localRot * Vector3.Scale(scale, p);
            return parentTr != null ? parentTr.TransformPoint(inParent) : inParent;
        }

        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentTr != null ? parentTr.InverseTransformPoint(p) : p;
            return Divide(Quaternion.Inverse(localRot) * (inParent - LocalPos), scale);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo) { Turn(Quaternion.Euler(eulers), relativeTo); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo) { Turn(Quaternion.AngleAxis(angle, axis), relativeTo); }

        void Turn(Quaternion by, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = localRot * by;
            else rotation = by * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 forward = worldPosition - position;
            if (forward != Vector3.zero) rotation = Quaternion.LookRotation(forward, worldUp);
        }

        public Transform parent
        {
            get { return parentTr; }
            set { SetParent(value); }
        }

        public Transform root { get { return parentTr == null ? this : parentTr.root; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An out-of-range index throws ArgumentOutOfRangeException here; Unity throws a
        /// UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Walks a copy of the children taken when enumeration starts; Unity steps through the live
        /// children by index, so reparenting or destroying children inside a foreach can skip some
        /// there but not here.
        /// </summary>
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTr) return;
            for (Transform t = p; t != null; t = t.parentTr)
                if (t == this) { Debug.LogError("A transform can't be its own parent."); return; }
            bool was = go.activeInHierarchy;
            Transform old = parentTr;
            Vector3 worldPos = position, worldScale = lossyScale;
            Quaternion worldRot = rotation;
            if (parentTr != null) parentTr.children.Remove(this);
            parentTr = p;
            if (p != null)
            {
                p.children.Add(this);
                if (go.scene != p.go.scene) go.MoveToScene(p.go.scene);
            }
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                localScale = p != null ? Divide(worldScale, p.lossyScale) : worldScale;
            }
            if (was && !go.activeInHierarchy) Engine.Deactivate(go);
            else if (!was && go.activeInHierarchy) Engine.Activate(go);
            Engine.ChildrenChanged(old);
            Engine.ChildrenChanged(p);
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

        internal virtual void CopyPlacement(Transform from)
        {
            localPos = from.localPos;
            localRot = from.localRot;
            scale = from.scale;
        }

        internal void ReplaceWith(Transform other)
        {
            other.go = go;
            other.parentTr = parentTr;
            other.children = children;
            other.LocalPos = LocalPos;
            other.localRot = localRot;
            other.scale = scale;
            if (parentTr != null) parentTr.children[parentTr.children.IndexOf(this)] = other;
            foreach (Transform child in children) child.parentTr = other;
            go.components[go.components.IndexOf(this)] = other;
            go.tr = other;
            destroyed = true;
        }
    }
}
