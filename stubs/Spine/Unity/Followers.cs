// Stand-in for the Spine runtime for Unity (Spine.Unity.BoneFollower, BoundingBoxFollower, and the example component
// Spine.Unity.Examples.SkeletonGhost): followers find their bone or slot on a SkeletonRenderer's skeleton; a bone
// follower moves its transform to the bone, a bounding-box follower keeps a collider the size of the slot's box.
using System;
using UnityEngine;

namespace Spine.Unity
{
    public class BoneFollower : MonoBehaviour
    {
        public SkeletonRenderer skeletonRenderer;
        public string boneName;
        [NonSerialized] public Bone bone;

        /// <summary>Follows the named bone; false when the skeleton has no such bone.</summary>
        public bool SetBone(string name)
        {
            boneName = name;
            bone = skeletonRenderer != null ? skeletonRenderer.Skeleton?.FindBone(name) : null;
            return bone != null;
        }

        public void Initialize()
        {
            bone = null;
            if (skeletonRenderer == null) return;
            skeletonRenderer.Initialize(false);
            if (!string.IsNullOrEmpty(boneName)) SetBone(boneName);
        }

        void Awake() => Initialize();

        /// <summary>Moves this transform onto the bone (in the skeleton's space; x follows the skeleton's ScaleX).</summary>
        public void LateUpdate()
        {
            if (bone == null && skeletonRenderer != null && !string.IsNullOrEmpty(boneName)) SetBone(boneName);
            if (bone == null) return;
            var skeletonTransform = skeletonRenderer.transform;
            float x = bone.X * skeletonRenderer.skeleton.ScaleX, y = bone.Y;
            if (transform.parent == skeletonTransform)
                transform.localPosition = new Vector3(x, y, transform.localPosition.z);
            else
            {
                var p = skeletonTransform.TransformPoint(new Vector3(x, y, 0f));
                transform.position = new Vector3(p.x, p.y, transform.position.z);
            }
        }
    }

    public class BoundingBoxFollower : MonoBehaviour
    {
        public SkeletonRenderer skeletonRenderer;
        public string slotName;

        public Slot Slot { get; private set; }
        public BoundingBoxAttachment CurrentAttachment { get; private set; }
        public Collider2D CurrentCollider { get; private set; }

        public void Initialize(bool overwrite = false)
        {
            if (Slot != null && !overwrite) return;
            Slot = skeletonRenderer != null ? skeletonRenderer.Skeleton?.FindSlot(slotName) : null;
            CurrentAttachment = null;
            CurrentCollider = null;
        }

        /// <summary>The collider of the box the slot shows now (null when it shows none).</summary>
        public Collider2D GetCurrentColliderUpdated()
        {
            if (Slot == null) Initialize();
            var attachment = Slot?.Attachment as BoundingBoxAttachment;
            if (attachment != CurrentAttachment || (attachment != null && CurrentCollider == null))
            {
                CurrentAttachment = attachment;
                CurrentCollider = attachment != null ? ColliderFor(attachment) : null;
            }
            return CurrentCollider;
        }

        void Awake() => Initialize(true);

        void LateUpdate() => GetCurrentColliderUpdated();

        BoxCollider2D ColliderFor(BoundingBoxAttachment box)
        {
            float minX = 0f, minY = 0f, maxX = 0f, maxY = 0f;
            var v = box.Vertices ?? new float[0];
            for (int i = 0; i + 1 < v.Length; i += 2)
            {
                if (i == 0) { minX = maxX = v[0]; minY = maxY = v[1]; continue; }
                minX = Math.Min(minX, v[i]); maxX = Math.Max(maxX, v[i]);
                minY = Math.Min(minY, v[i + 1]); maxY = Math.Max(maxY, v[i + 1]);
            }
            var collider = GetComponent<BoxCollider2D>();
            if (collider == null) collider = gameObject.AddComponent<BoxCollider2D>();
            collider.size = new Vector2(maxX - minX, maxY - minY);
            collider.offset = new Vector2((minX + maxX) / 2f, (minY + maxY) / 2f);
            return collider;
        }
    }
}

namespace Spine.Unity.Examples
{
    /// <summary>Leaves fading copies of a skeleton behind it while enabled (nothing is drawn here).</summary>
    public class SkeletonGhost : MonoBehaviour
    {
        public bool ghostingEnabled = true;
    }
}
