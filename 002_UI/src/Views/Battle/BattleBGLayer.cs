/*
 * Moves and scales one background layer each frame relative to the camera. Awake records the
 * layer's starting local position and scale, and Update adds the parent BattleBackgroundView's
 * camera offset times FollowRate and its camera size rate times ScaleRate, so layers with
 * different rates drift apart.
 */
using UnityEngine;

namespace Views.Battle {
    public class BattleBGLayer : BattleViewBase {

        private BattleBackgroundView _backgroundView;
        public Vector2 FollowRate;

        private Vector2 _orgLocalPosition;

        public float ScaleRate;
        private Vector3 _orgLocalScale;


        // Use this for initialization
        void Awake() {
            _backgroundView = GetComponentInParent<BattleBackgroundView>();
            Debug.Assert(_backgroundView != null);

            _orgLocalPosition = transform.localPosition;
            _orgLocalScale = transform.localScale;
        }

        // Update is called once per frame
        void Update() {
            if (_backgroundView != null) {
                transform.localPosition = _orgLocalPosition + FollowRate * _backgroundView.CameraOffsetFromCenter;
                // Scale grows equally on all three axes. For example, ScaleRate 0.5 with a size
                // rate of 0.2 adds 0.1 to each axis.
                transform.localScale = _orgLocalScale + ScaleRate * _backgroundView.CameraSizeRate * Vector3.one;
            }
        }
    }

}
