/*
 * Builds a unit's visible body. Initialize loads the body prefab from the named asset bundle,
 * instantiates it active under the "bodyCont" child at local origin, and caches its
 * SkeletonMecanim with the skeleton alpha set to 1. A missing prefab throws ArgumentNullException
 * naming the path.
 */
using System;
using UnityEngine;
using Views.Battle;
using Spine.Unity;
using Views;

namespace Views.Components {
    public class UnitAppearenceComp : MonoBehaviour {
        private SkeletonMecanim _bodySkeletonAnimator;

        public void Initialize(string assetBundleName, string bodyPrefabPath) {
            // 몸
            Transform bodyTransform = gameObject.transform.FindDeepChild("bodyCont");
            var dynPref = Contexts.Meta.AssetService.LoadAssetPrefab(assetBundleName, bodyPrefabPath);
            if (dynPref == null) {
                throw new ArgumentNullException("prefab", "prefab for bodyPrefabPath " + bodyPrefabPath + " is not found");
            }
            GameObject body = dynPref.CreateInst();
            body.SetActive(true);
            // Passing false keeps the body's own local values, which the next line then zeroes.
            body.transform.SetParent(bodyTransform, false);
            body.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);

            _bodySkeletonAnimator = body.GetComponentInChildren<SkeletonMecanim>();
            _bodySkeletonAnimator.skeleton.A = 1;
        }

    }
}
