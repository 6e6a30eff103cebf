/*
 * Makes a village character on a UI canvas wander left and right between bounds chosen from its
 * GameObject name, alternating random idle and walk spells on an unscaled timer. Start sets the
 * skin for the two worker names, the bounds and the first idle time. Update counts the timer down
 * and, when it runs out, picks idle or walk with equal odds. Walking starts a DOTween position
 * tween whose duration equals the new timer, so each move ends just as the next choice is made.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

namespace UI.Village {
    [DisallowMultipleComponent]
    public class VillageMaster : MonoBehaviour {
        /// <summary>
        /// Cached in Awake from the same GameObject; Start and Update assume it is present.
        /// </summary>
        private SkeletonGraphic _skeletonGraphic;

        /// <summary>
        /// Walk speed in local units per second; walk distance is walk time times this.
        /// </summary>
        private const float ROAM_SPEED = 50;

        bool _roamingEnabled;
        RoamingState _roamingState;

        float _roamTimeLeft;
        float _roamLeftBound;
        float _roamRightBound;

        /// <summary>
        /// Most recent walk tween, kept so OnDestroy can kill it.
        /// </summary>
        Tweener _tweener;

        void Awake() {
            _skeletonGraphic = GetComponent<SkeletonGraphic>();
        }

        void OnDestroy() {
            _tweener?.Kill();
        }

        void Start() {
            _roamingEnabled = false;
            _roamingState = RoamingState.Idle;

            string goName = this.gameObject.name;

            // The miner roams from -100 to 200 and the carpenter from -200 to 100; any other name
            // roams from -200 to 200 with no skin change.
            if ( goName == "worker_miner" ) {
                string bodySkinID = "miner";
                string bodySuffix = "def";
                List<string> cosSkins = new List<string> {
                    "weapon:miner_def"
                };

                GenerateUnitSkin( bodySkinID, bodySuffix, cosSkins );

                _roamingEnabled = true;
                _roamingState = RoamingState.Idle;
                _roamTimeLeft = Random.Range( 0.5f, 3.0f );

                _roamLeftBound = -100.0f;
                _roamRightBound = 200.0f;
            } else if ( goName == "worker_carpenter" ) {
                string bodySkinID = "carpenter";
                string bodySuffix = "def";
                List<string> cosSkins = new List<string> {
                    "weapon:carpenter_def"
                };

                GenerateUnitSkin( bodySkinID, bodySuffix, cosSkins );

                _roamingEnabled = true;
                _roamingState = RoamingState.Idle;
                _roamTimeLeft = Random.Range( 0.5f, 3.0f );

                _roamLeftBound = -200.0f;
                _roamRightBound = 100.0f;
            } else {
                _roamingEnabled = true;
                _roamingState = RoamingState.Idle;
                _roamTimeLeft = Random.Range( 0.5f, 3.0f );

                _roamLeftBound = -200.0f;
                _roamRightBound = 200.0f;
            }
        }

        void Update() {
            if ( !_roamingEnabled ) { return; }

            string goName = this.gameObject.name;

            // Unscaled time matches the tween's SetUpdate(true), so both keep running while
            // Time.timeScale is zero.
            _roamTimeLeft -= Time.unscaledDeltaTime;

            if ( _roamTimeLeft <= 0 ) {
                
                if ( Random.Range( 0f, 1f ) < 0.5f ) {        // 멈춤.
                    
                    _roamingState = RoamingState.Idle;
                    _roamTimeLeft = Random.Range( 0.5f, 3.0f );

                    // 이름에 worker_가 붙으면 일하는 꼬마들인데 가끔 못질해줘.
                    if ( goName == "worker_miner" || goName == "worker_carpenter") {     
                        // Workers have a 30% chance of a three-swing attack_1 sequence queued
                        // before a looping stand_1; 2 s is added so the idle lasts past the
                        // swings.
                        if ( Random.Range( 0f, 1f ) < 0.3f ) {
                            _skeletonGraphic.AnimationState.SetAnimation( 0, "attack_1", false );
                            _skeletonGraphic.AnimationState.AddAnimation( 0, "attack_1", false, 0 );
                            _skeletonGraphic.AnimationState.AddAnimation( 0, "attack_1", false, 0 );
                            _skeletonGraphic.AnimationState.AddAnimation( 0, "stand_1", true, 0 );
                            _roamTimeLeft += 2.0f;
                            return;
                        }
                    }

                    _skeletonGraphic.AnimationState.SetAnimation( 0, "stand_1", true );
                } else {        // 걷다가.
                    _roamingState = RoamingState.Walking;
                    _roamTimeLeft = Random.Range( 0.5f, 1.5f );

                    _skeletonGraphic.AnimationState.SetAnimation( 0, "walk", true );

                    Vector3 pos = this.transform.localPosition;
                    Vector3 wayPos = pos;

                    // Past the left bound it walks right, past the right bound it walks left, and
                    // otherwise it picks at random. Bounds are checked only at the start of a
                    // walk, so a walk can end beyond them.
                    bool toLeft = ( pos.x < _roamLeftBound )
                        ? false
                        : ( pos.x > _roamRightBound )
                            ? true
                            : Random.Range( 0, 1.0f ) < 0.5f;

                    if ( toLeft ) {
                        // E.g. a 1.2 s walk covers 60 units; ScaleX 1 faces left and -1 faces
                        // right.
                        wayPos.x = pos.x - _roamTimeLeft * ROAM_SPEED;
                        _skeletonGraphic.Skeleton.ScaleX = 1.0f;
                    } else {
                        wayPos.x = pos.x + _roamTimeLeft * ROAM_SPEED;
                        _skeletonGraphic.Skeleton.ScaleX = -1.0f;
                    }

                    _tweener = DOTween.To( () => { return this.transform.localPosition; }, x => this.transform.localPosition = x, wayPos, _roamTimeLeft ).SetUpdate( true );
                }
            }
        }

        void BeginRoamWalking() {
            if ( !_roamingEnabled ) { return; }


        }

        /// <summary>
        /// Resets every slot to the skeleton's setup pose and calls LateUpdate so the graphic
        /// redraws at once.
        /// </summary>
        void GenerateUnitSkin( string bodySkinID, string bodySuffix, List<string> cosSkins ) {
            _skeletonGraphic.Skeleton.SetSlotsToSetupPose();
            _skeletonGraphic.LateUpdate();
        }

        /// <summary>
        /// Update assigns only Idle and Walking.
        /// </summary>
        enum RoamingState {
            Idle,
            Walking,
            Hammering,
        }
    }
}
