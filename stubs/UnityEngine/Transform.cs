// Stand-in for the Unity engine (UnityEngine.Transform, RectTransform): parent/children tree with plain values;
// world position = parent's position + parent's rotation * (parent's scale * local position). No layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        Vector3 m_localPosition;
        Quaternion m_localRotation = Quaternion.identity;
        Vector3 m_localScale = Vector3.one;

        protected Transform() { }

        internal virtual void TakeOver(Transform old)
        {
            m_localPosition = old.m_localPosition; m_localRotation = old.m_localRotation; m_localScale = old.m_localScale;
            m_parent = old.m_parent;
            if (m_parent != null) m_parent.m_children[m_parent.m_children.IndexOf(old)] = this;
            foreach (var c in old.m_children) { c.m_parent = this; m_children.Add(c); }
            old.m_children.Clear(); old.m_parent = null;
        }

        public bool hasChanged { get; set; }
        public Vector3 localPosition { get => m_localPosition; set { m_localPosition = value; hasChanged = true; } }
        public Quaternion localRotation { get => m_localRotation; set { m_localRotation = value; hasChanged = true; } }
        public Vector3 localScale { get => m_localScale; set { m_localScale = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get => m_localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition);
            set => localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
            set => localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale);
        /// <summary>
        /// These setters do nothing in this stub and the same holds for up and forward; Unity's
        /// setters rotate the transform so that the axis points along the given direction.
        /// </summary>
        public Vector3 right { get => rotation * Vector3.right; set { } }
        public Vector3 up { get => rotation * Vector3.up; set { } }
        public Vector3 forward { get => rotation * Vector3.forward; set { } }

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = rotation * Vector3.Scale(lossyScale, p);
            return (m_parent == null ? m_localPosition : position) + local;
        }
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var d = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
        public Vector3 TransformVector(Vector3 v) => rotation * Vector3.Scale(lossyScale, v);

        public void Translate(Vector3 translation) => position += translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        /// <summary>
        /// The Space argument is ignored, so every rotation is applied about local axes; Unity
        /// rotates about world axes when given Space.World.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) => Rotate(eulers);
        public void SetPositionAndRotation(Vector3 position, Quaternion rotation) { this.position = position; this.rotation = rotation; }
        /// <summary>
        /// Both LookAt overloads leave the rotation unchanged here, while Unity turns the transform
        /// so that forward points at the target.
        /// </summary>
        public void LookAt(Transform target) { }
        public void LookAt(Vector3 worldPosition) { }

        // ---- hierarchy ----
        public Transform parent { get => m_parent; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount => m_children.Count;
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_children.Count) throw new UnityException("Transform child out of bounds");
            return m_children[index];
        }
        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == m_parent) return;
            for (var t = newParent; t != null; t = t.m_parent) if (t == this) return;
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            DetachFromParent();
            if (!Object.IsNull(newParent)) { m_parent = newParent; newParent.m_children.Add(this); }
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = m_parent == null ? Vector3.one : m_parent.lossyScale;
                m_localScale = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
            }
            hasChanged = true;
            bool nowActive = gameObject.activeInHierarchy;
            if (wasActive != nowActive)
            {
                var tree = new List<GameObject>(); GameObject.CollectTree(gameObject, tree);
                foreach (var g in tree)
                    if (g.m_activeSelf && g.activeInHierarchy == nowActive) { if (nowActive) g.OnBecameActive(); else g.OnBecameInactive(); }
            }
        }
        internal void DetachFromParent()
        {
            // a parent being destroyed (its OnDestroy taking back what it lent) still lets the child go
            if (!ReferenceEquals(m_parent, null)) { m_parent.m_children.Remove(this); m_parent = null; }
        }
        public void DetachChildren() { foreach (var c in m_children.ToArray()) c.SetParent(null, true); }
        public bool IsChildOf(Transform parent) { for (var t = this; t != null; t = t.m_parent) if (t == parent) return true; return false; }

        /// <summary>
        /// A transform without a parent always reports index 0 here; Unity gives its index among
        /// the root objects of its scene.
        /// </summary>
        public int GetSiblingIndex() => m_parent == null ? 0 : m_parent.m_children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            // Unity reorders a root object among the scene's root objects, but here a transform
            // without a parent is left where it is.
            if (m_parent == null) return;
            var list = m_parent.m_children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform cur = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                cur = part == ".." ? cur.m_parent : cur.m_children.FirstOrDefault(c => c.gameObject.name == part);
                if (cur == null) return null;
            }
            return cur;
        }
        [Obsolete] public Transform FindChild(string n) => Find(n);

        public IEnumerator GetEnumerator() => m_children.ToList().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }

        Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_sizeDelta = new Vector2(100, 100), m_pivot = new Vector2(0.5f, 0.5f);

        internal override void TakeOver(Transform old) => base.TakeOver(old);

        public Vector2 anchorMin { get => m_anchorMin; set { if (m_anchorMin == value) return; m_anchorMin = value; DimensionsChanged(); } }
        public Vector2 anchorMax { get => m_anchorMax; set { if (m_anchorMax == value) return; m_anchorMax = value; DimensionsChanged(); } }
        public Vector2 sizeDelta { get => m_sizeDelta; set { if (m_sizeDelta == value) return; m_sizeDelta = value; DimensionsChanged(); } }
        public Vector2 pivot { get => m_pivot; set { if (m_pivot == value) return; m_pivot = value; DimensionsChanged(); } }

        // sends OnRectTransformDimensionsChange to the live behaviours of this object
        void DimensionsChanged()
        {
            hasChanged = true;
            var go = gameObject;
            if (go == null || !go.activeInHierarchy) return;
            foreach (var c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && mb.m_awoken && mb.m_enabled && !Object.IsNull(mb)) Messages.Call(mb, "OnRectTransformDimensionsChange");
        }

        // anchoredPosition is the local position relative to the anchor reference point
        Vector2 AnchorRef
        {
            get
            {
                var pr = (m_parent as RectTransform)?.rect ?? new Rect(0, 0, 0, 0);
                var a = new Vector2(Mathf.Lerp(m_anchorMin.x, m_anchorMax.x, m_pivot.x), Mathf.Lerp(m_anchorMin.y, m_anchorMax.y, m_pivot.y));
                return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
            }
        }
        public Vector2 anchoredPosition
        {
            get { var r = AnchorRef; var p = localPosition; return new Vector2(p.x - r.x, p.y - r.y); }
            set { var r = AnchorRef; localPosition = new Vector3(value.x + r.x, value.y + r.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { var a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); }
            set { anchoredPosition = new Vector2(value.x, value.y); var p = localPosition; p.z = value.z; localPosition = p; }
        }
        Vector2 ParentSize => (m_parent as RectTransform)?.rect.size ?? Vector2.zero;
        public Rect rect
        {
            get
            {
                var ps = ParentSize;
                var size = new Vector2((m_anchorMax.x - m_anchorMin.x) * ps.x + m_sizeDelta.x, (m_anchorMax.y - m_anchorMin.y) * ps.y + m_sizeDelta.y);
                return new Rect(-m_pivot.x * size.x, -m_pivot.y * size.y, size.x, size.y);
            }
        }
        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(sizeDelta, pivot);
            set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot);
            set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); }
        }
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var ps = ParentSize; var sd = m_sizeDelta;
            int i = (int)axis;
            sd[i] = size - (m_anchorMax[i] - m_anchorMin[i]) * ps[i];
            sizeDelta = sd;
        }
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            var amin = anchorMin; var amax = anchorMax; amin[axis] = end ? 1 : 0; amax[axis] = amin[axis];
            anchorMin = amin; anchorMax = amax;
            var sd = sizeDelta; sd[axis] = size; sizeDelta = sd;
            var ap = anchoredPosition; ap[axis] = end ? -inset - size * (1 - pivot[axis]) : inset + size * pivot[axis];
            anchoredPosition = ap;
        }
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0);
        }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }
        /// <summary>
        /// This does nothing in this stub; Unity recomputes the rect transform's data at once.
        /// </summary>
        public void ForceUpdateRectTransforms() { }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception inner) : base(message, inner) { }
    }
    public class MissingReferenceException : Exception { public MissingReferenceException(string m) : base(m) { } }
    public class MissingComponentException : Exception { public MissingComponentException(string m) : base(m) { } }
    public class UnassignedReferenceException : Exception { public UnassignedReferenceException(string m) : base(m) { } }
}
