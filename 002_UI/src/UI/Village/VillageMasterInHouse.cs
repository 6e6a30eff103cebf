/*
 * Runs a house character in from the left to x 0 of its local space and then switches it to
 * standing. StartRush places it at x -200 and tweens it to x 0 on unscaled time while playing run.
 * Update counts down the same duration and swaps to a looping stand_1 when the timer runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;


namespace UI.Village {
    [DisallowMultipleComponent]
    public class VillageMasterInHouse : MonoBehaviour {
        const float  RUSH_IN_SPEED = 300.0f;
        const float  INIT_OFF_X = -200.0f;

        SkeletonGraphic _skeletonGraphic;
        bool _rushing;
        float _rushTimeLeft;

        void Awake() {
            _skeletonGraphic = GetComponent<SkeletonGraphic>();
            _rushing = false;
        }

        void Start() {
            string goName = this.gameObject.name;
            // The choice depends on the skeleton's initial skin name, not on the GameObject name.
            if ( _skeletonGraphic.initialSkinName.Contains("tailor") ) {
                string bodySkinID = "tailor";
                string bodySuffix = "def";
                List<string> cosSkins = new List<string> {
                    "weapon:tailor_fashion_def"
                };

                GenerateUnitSkin( bodySkinID, bodySuffix, cosSkins );
            }
        }

        public void StartRush() {
            Vector3 initPos = this.transform.localPosition;
            initPos.x = INIT_OFF_X;
            this.transform.localPosition = initPos;

            Vector3 wayPos = initPos;
            wayPos.x = 0;

            // Duration is distance over speed: 200 / 300 ≈ 0.667 s. The tween uses the same value,
            // so the animation swap lines up with arrival.
            _rushTimeLeft = System.Math.Abs( INIT_OFF_X / RUSH_IN_SPEED );
            _rushing = true;

            _skeletonGraphic.AnimationState.SetAnimation( 0, "run", true );
            DOTween.To( () => { return this.transform.localPosition; }, x => this.transform.localPosition = x, wayPos, _rushTimeLeft ).SetUpdate( true );
        }

        void Update() {
            string goName = this.gameObject.name;

            // The timer keeps falling when not rushing; only _rushing gates the swap, and
            // StartRush resets the timer.
            _rushTimeLeft -= Time.unscaledDeltaTime;

            if ( _rushing && _rushTimeLeft <= 0 ) {
                _skeletonGraphic.AnimationState.SetAnimation( 0, "stand_1", true );
                _rushing = false;
            }
        }

        void GenerateUnitSkin( string bodySkinID, string bodySuffix, List<string> cosSkins ) {
            _skeletonGraphic.Skeleton.SetSlotsToSetupPose();
            _skeletonGraphic.LateUpdate();
        }
    }
}
