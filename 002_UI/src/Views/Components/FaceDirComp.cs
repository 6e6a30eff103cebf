/*
 * Flips a unit to face left or right and records the direction. With Spine enabled it sets the
 * sign of ScaleX on the SkeletonMecanim skeleton found under the acting transform; otherwise it
 * sets the signs of the acting transform's local x and z scale, keeping their sizes. The acting
 * transform defaults to this object's transform in Awake and can be replaced by Initialize.
 * OnValidate reapplies the serialized direction when it is edited in the inspector.
 */
using UnityEngine;

namespace Views.Components
{
    public class FaceDirComp : MonoBehaviour
    {
        [SerializeField] private GameEnums.DirX _faceDir;
        public const GameEnums.DirX DefaultDir = GameEnums.DirX.Right;
        public GameEnums.DirX FaceDir
        {
            get { return _faceDir; }
            set { SetFaceDir(value); }
        }
        public bool IsDefaultDir
        {
            get { return _faceDir == DefaultDir; }
        }
        public GameEnums.DirX OppFaceDir
        {
            // Any value other than Right maps to Right, and Right maps to Left.
            get { return _faceDir != GameEnums.DirX.Right ? GameEnums.DirX.Right : GameEnums.DirX.Left; }
        }
        
        
        
        private Transform _actingTransform;
        private bool _useSpine;
        private Spine.Unity.SkeletonMecanim _skeletonMecanim;

        private void Awake()
        {
            if (_actingTransform == null)
            {
                _actingTransform = transform;
            }
        }

        private void OnDestroy()
        {
            _actingTransform = null;
        }

        public void Initialize(Transform actingTransform, bool useSpine)
        {
            _actingTransform = actingTransform;
            _useSpine = useSpine;
            if (_useSpine)
            {
                UpdateSkeleton();
            }
        }

        private void Start()
        {
            if (_useSpine)
            {
                UpdateSkeleton();
            }
        }

        private void UpdateSkeleton()
        {
            // The skeleton is searched once and cached; if none is found, the search repeats on
            // each call.
            if (_skeletonMecanim == null)
            {
                _skeletonMecanim = _actingTransform.gameObject.GetComponentInChildren<Spine.Unity.SkeletonMecanim>();
            }
        }

        public void SetFaceDir(GameEnums.DirX dirX)
        {
            if (_useSpine)
            {
                UpdateSkeleton();
            
                // If no skeleton is found nothing is flipped, but the direction is still recorded
                // below.
                if (_skeletonMecanim != null)
                {
                    var skele = _skeletonMecanim.skeleton;
                    if (dirX == GameEnums.DirX.Right)
                    {
                        // Taking the absolute value keeps the scale size: -1.2 becomes 1.2 for
                        // Right, and 1.2 becomes -1.2 for Left.
                        skele.ScaleX = System.Math.Abs(skele.ScaleX);
                    }
                    else
                    {
                        skele.ScaleX = -System.Math.Abs(skele.ScaleX);
                    }
                }
            }
            else
            {
                Transform tf = _actingTransform == null ? transform : _actingTransform;
                if (dirX == GameEnums.DirX.Right)
                {
                    Vector3 scale = tf.localScale;
                    // x and z are flipped together so the z sign follows x; y is kept.
                    scale = new Vector3(Mathf.Abs(scale.x), scale.y, Mathf.Abs(scale.z));
                    tf.localScale = scale;
                }
                else
                {
                    Vector3 scale = tf.localScale;
                    scale = new Vector3(-Mathf.Abs(scale.x), scale.y, -Mathf.Abs(scale.z));
                    tf.localScale = scale;
                }
            }

            _faceDir = dirX;
        }

        private void OnValidate()
        {
            SetFaceDir(_faceDir);
        }
    }
}
