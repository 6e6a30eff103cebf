/*
 * Base component for value cards. It gives subclasses a drop-animation trigger and helpers that
 * create or destroy child objects from prefabs.
 */
using System;
using FF;
using static FF.GameInst;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using GameEnums;
using Meta;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Controllers;

#pragma warning disable CS0618 // Type or member is obsolete

namespace UI {
    public class ValuCard : MonoBehaviour {
        public Animator cardAnimator;

        public void ShowDropEffect() {
            cardAnimator.SetTrigger("drop");
        }

        /// <summary>
        /// Loads a prefab from the named bundle and instantiates it under panel. If the load
        /// returns null, go keeps its previous value.
        /// </summary>
        protected void InstantiateGameObject(GameObject panel, ref GameObject go,
            string assetBundleName, string prefabPath) {
            var prefabAsset =
                Contexts.Meta.AssetService.LoadAssetPrefab(assetBundleName, prefabPath);
            if (prefabAsset == null) {
                return;
            }
            go = prefabAsset.CreateInst(panel.transform);
        }

        protected void InstantiateUIGameObject(GameObject panel, ref GameObject go, string prefabPath) {
            var prefabAsset =
                Contexts.Meta.AssetService.LoadAssetPrefabUI(prefabPath);
            if (prefabAsset == null) {
                return;
            }
            go = prefabAsset.CreateInst(panel.transform);
        }

        /// <summary>
        /// Destroys the object and nulls the caller's variable through ref, so a second call on the
        /// same variable does nothing.
        /// </summary>
        protected void DestroyGameObject(ref GameObject go) {
            if (go == null) {
                return;
            }
            GameObject.Destroy(go);
            go = null;
        }
    }
}
