// Stand-in for the Spine runtime for Unity (Spine.Unity.SkeletonGraphic): a UI skeleton with an AnimationState that
// advances with the host's frames (unscaled time when unscaledTime is set). Nothing is drawn.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName = "default";
        public bool unscaledTime;
        public float timeScale = 1f;

        [NonSerialized] Skeleton skeleton;
        [NonSerialized] AnimationState state;
        // the skeleton this component built: a copy made by Instantiate shares the original's field until it builds its own
        readonly StrongBox<Skeleton> built = new StrongBox<Skeleton>();

        public Skeleton Skeleton
        {
            get { Initialize(false); return skeleton; }
        }

        public AnimationState AnimationState
        {
            get { Initialize(false); return state; }
        }

        public void Initialize(bool overwrite)
        {
            if (skeleton != null && skeleton == built.Value && !overwrite) return;
            var data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : null;
            skeleton = built.Value = new Skeleton(data);
            state = new AnimationState(skeleton.Data);
            if (!string.IsNullOrEmpty(initialSkinName)) skeleton.SetSkin(skeleton.Data.FindSkin(initialSkinName));
        }

        void Awake() => Initialize(false);

        void Update()
        {
            state?.Update((unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * timeScale);
        }

        /// <summary>Rebuilds the mesh from the skeleton's pose; without rendering there is no mesh, only the state.</summary>
        public void LateUpdate()
        {
            Initialize(false);
        }
    }
}
