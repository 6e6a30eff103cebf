// Stand-in for the Spine runtime for Unity (Spine.Unity.SkeletonDataAsset, SkeletonRenderer, SkeletonAnimation,
// SkeletonMecanim): components that hold a Skeleton and, for SkeletonAnimation, an AnimationState that advances
// with the host's frames (times timeScale). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>The asset a skeleton is built from; the stand-in reads no skeleton file, so its data starts empty.</summary>
    public class SkeletonDataAsset : ScriptableObject
    {
        [NonSerialized] SkeletonData skeletonData;

        public SkeletonData GetSkeletonData(bool quiet)
            => skeletonData ??= new SkeletonData { Name = name };
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        [NonSerialized] public Skeleton skeleton;
        // the skeleton this component built: a copy made by Instantiate shares the original's field until it builds its own
        readonly StrongBox<Skeleton> built = new StrongBox<Skeleton>();
        internal bool Built => skeleton != null && skeleton == built.Value;

        /// <summary>Materials to use in place of others (kept; nothing is drawn).</summary>
        public Dictionary<Material, Material> CustomMaterialOverride { get; } = new Dictionary<Material, Material>();

        public Skeleton Skeleton
        {
            get { Initialize(false); return skeleton; }
        }

        /// <summary>Builds the skeleton from the data asset (again when overwrite is set).</summary>
        public virtual void Initialize(bool overwrite, bool quiet = false)
        {
            if (Built && !overwrite) return;
            skeleton = built.Value = new Skeleton(skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(quiet) : null);
        }

        public virtual void Awake() => Initialize(false);
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        [NonSerialized] public AnimationState state;
        public float timeScale = 1f;
        public bool loop;
        [SerializeField] protected string _animationName;

        public AnimationState AnimationState
        {
            get { Initialize(false); return state; }
        }

        /// <summary>The animation on track 0; setting it plays that animation (with loop), or clears the track.</summary>
        public string AnimationName
        {
            get => state == null ? _animationName : state.GetCurrent(0)?.Animation.Name;
            set
            {
                _animationName = value;
                if (state == null || state.GetCurrent(0)?.Animation.Name == value) return;
                if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
                else state.SetAnimation(0, value, loop);
            }
        }

        public override void Initialize(bool overwrite, bool quiet = false)
        {
            if (state != null && Built && !overwrite) return;
            base.Initialize(overwrite || !Built, quiet);
            state = new AnimationState(skeleton.Data);
            if (!string.IsNullOrEmpty(_animationName)) state.SetAnimation(0, _animationName, loop);
        }

        void Update()
        {
            state?.Update(Time.deltaTime * timeScale);
        }
    }

    /// <summary>A skeleton posed by the GameObject's Animator, through its Translator.</summary>
    public class SkeletonMecanim : SkeletonRenderer
    {
        [NonSerialized] MecanimTranslator translator;

        public MecanimTranslator Translator
        {
            get { if (translator == null) InitializeTranslator(); return translator; }
        }

        public override void Initialize(bool overwrite, bool quiet = false)
        {
            bool rebuild = !Built || overwrite;
            base.Initialize(overwrite, quiet);
            if (rebuild || translator == null) InitializeTranslator();
        }

        public void InitializeTranslator()
        {
            translator = new MecanimTranslator();
            translator.Initialize(GetComponent<Animator>());
        }

        public void Update()
        {
            if (skeleton == null) return;
            Translator.Apply(skeleton);
        }

        public class MecanimTranslator
        {
            public Animator Animator { get; private set; }

            public void Initialize(Animator animator) { Animator = animator; }

            /// <summary>Poses the skeleton from the animator's clips. The stand-in loads no keyed timelines, so
            /// the skeleton keeps the pose and attachments it has.</summary>
            public void Apply(Skeleton skeleton)
            {
                if (skeleton == null) throw new ArgumentNullException(nameof(skeleton));
            }
        }
    }
}
