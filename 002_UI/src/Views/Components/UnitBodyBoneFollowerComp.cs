/*
 * Reports positions, rotations and scales of named Spine bones on a unit's body. Initialize finds
 * the SkeletonMecanim under "bodyCont". Each query uses a cached BoneFollower for the bone,
 * creating it on first use, and falls back to this object's own transform when there is no
 * skeleton or no such bone. A single matching follower already in the hierarchy is reused;
 * otherwise a new GameObject named after the bone is parented to the skeleton object.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Spine.Unity;

namespace Views.Components {
    public class UnitBodyBoneFollowerComp : MonoBehaviour {
        private readonly Dictionary<string, BoneFollower> dicBoneFollowers = new Dictionary<string, BoneFollower>();

        private SkeletonMecanim _bodySkelAnim;

        public void Initialize() {
            var bodyCont = gameObject.FindDeepChild("bodyCont");
            _bodySkelAnim = bodyCont.GetComponentInChildren<SkeletonMecanim>();
        }

        private BoneFollower CreateBoneFollower(string boneName) {
            // Returns null without caching, so later calls retry, for example after Initialize has
            // run.
            if (_bodySkelAnim == null) {
                return null;
            }

            var nullablebone = _bodySkelAnim.skeleton.FindBone(boneName);
            if (nullablebone == null) {
                return null;
            }

            var followers = GetComponentsInChildren<BoneFollower>().Where(follower => follower.boneName == boneName);
            // With zero or several matching followers a new one is made, and any earlier
            // duplicates stay in place.
            if (followers.Count() == 1) {
                var existingFollower = followers.ToArray()[0];
                dicBoneFollowers[boneName] = existingFollower;
                return existingFollower;
            } else {
                GameObject newBoneFollowerCompHolder = new GameObject();
                BoneFollower newFollowerComp = newBoneFollowerCompHolder.AddComponent<BoneFollower>();
                newFollowerComp.skeletonRenderer = _bodySkelAnim;
                newFollowerComp.SetBone(boneName);
                // Initializing and calling LateUpdate at once moves the follower to the bone, so
                // it is already positioned when returned.
                newFollowerComp.Initialize();
                newFollowerComp.LateUpdate();
                newBoneFollowerCompHolder.name = boneName;
                
                var defBodyObj = _bodySkelAnim.gameObject;
                // Assigning parent keeps the follower's world position.
                newBoneFollowerCompHolder.transform.parent = defBodyObj.transform;

            
                dicBoneFollowers[boneName] = newFollowerComp;
                return newFollowerComp;
            }
        }

        //원하는 Transform위 기준 Pos얻기
        public Vector2 GetBonePositionIn(Transform transform, string boneName) {
            BoneFollower follower;
            dicBoneFollowers.TryGetValue(boneName, out follower);
            if (follower == null) {
                follower = CreateBoneFollower(boneName);
            }

            if (follower != null) {
                // The follower's world position is expressed in the given transform's local space,
                // and z is dropped.
                return transform.InverseTransformPoint(follower.transform.position);
            }

            // Fallback is this object's position expressed in the given transform's space.
            return transform.InverseTransformPoint(gameObject.transform.position);
        }

        // Absolute의 경우 Unit Lookup이 Field 하위로 외부로 umbrella에 있기 때문에 InField로 로케이션 받아옴.
        public Vector2 GetBonePositionInField(string boneName) {
            // Uses this object's parent as the reference space.
            return GetBonePositionIn(transform.parent, boneName);
        }

        public Quaternion GetBoneRotation(string boneName) {
            BoneFollower follower;
            dicBoneFollowers.TryGetValue(boneName, out follower);
            if (follower == null) {
                follower = CreateBoneFollower(boneName);
            }

            if (follower != null) {
                // Rotation and scale are local to the follower's parent, the skeleton object.
                return follower.transform.localRotation;
            }

            return gameObject.transform.localRotation;
        }

        public Vector3 GetBoneScale(string boneName) {
            BoneFollower follower;
            dicBoneFollowers.TryGetValue(boneName, out follower);
            if (follower == null) {
                follower = CreateBoneFollower(boneName);
            }

            if (follower != null) {
                return follower.transform.localScale;
            }

            return gameObject.transform.localScale;
        }

        public static string BONE_SHOT_EFF = "shot_eff";
    }
}
