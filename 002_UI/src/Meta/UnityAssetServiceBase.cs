 /*
  * Adjusts loaded prefabs by resource type. Effects, battle and unit resources get a sleep
  * component on renderers in the World - Stand sorting layer. UI and tutorial resources switch
  * animators and particles to unscaled time, except subtrees marked with NonUnscaledUIComponent.
  * UI prefab paths can also be checked against the registered list. Awake caches the sorting layer
  * ID that world setup compares against.
  */
 using System.Linq;
 using Spine.Unity;
 using UI;
 using UnityEngine;
 
 namespace Meta
 {
     public abstract class UnityAssetServiceBase : MonoBehaviour
     {
         private readonly UnityStaticSOLoader _staticSOLoader;
         private int _sortLayerIDWorldStand;
         
         void Awake()
         {
             _sortLayerIDWorldStand = SortingLayer.NameToID("World - Stand");
         }
         
         public void SetupWorldRenderersForResT(string resType, GameObject go)
         {
             // Matches "effects", "battle", and any type containing "unit_".
             if (resType == "effects" || resType.Contains("unit_") || resType == "battle")
             {
                 SetupWorldRenderers(go);
             }
         }
         
         public void SetupAnimatorUpdateModeUnscaledForUI(string resType, GameObject go)
         {
             if (resType == "ui" || resType == "tutorial")
             {
                 SetupAnimatorUpdateModeUnscaled(go);
                 // The whole tree is set to unscaled first and marked subtrees are set back to
                 // scaled afterwards; in the other order the marked parts would not keep scaled
                 // time. Inactive children are included.
                 foreach (var comp in go.GetComponentsInChildren<NonUnscaledUIComponent>(includeInactive: true))
                 {
                     SetupAnimatorUpdateModeScaled(comp.gameObject);
                 }
             }
         }
 
         protected static void CheckPrefabPathValid(string resType, string subPath)
         {
             if (resType == "ui" || resType == "ui_new")
             {
                 // A path passes if it is in the ALL list or starts with any listed prefix; a
                 // failure only logs an error and does not stop loading.
                 if (!Utilities.UIPrefab.ALL.Contains(subPath) && false == Utilities.UIPrefab.PREFIX.Any(subPath.StartsWith))
                 {
                     Debug.LogErrorFormat(
                         "Cannot find ui prefab with path {0}. It is possibly the path has not been assigned in ClientData/FFUIPrefabAsset.",
                         subPath);
                 }
             }
         }
 
         //-----------------------------------------------------------------
         // WorldRenderers SetActive(false) 때 Sleep 시키는 Component 부착
         // 강제로 Enable(true)할 경우 (e.g. Loading 완료 후 RoomGround 초기화) 문제가 있을 수 있음
         private void SetupWorldRenderers(GameObject go)
         {
             // Renderers that already have the component are skipped, so running this again on the
             // same object adds no duplicates.
             foreach (var r in go.GetComponentsInChildren<Renderer>(includeInactive: true))
             {
                 if (r.sortingLayerID == _sortLayerIDWorldStand && !r.GetComponent<WorldRendererComp>())
                 {
                     r.gameObject.AddComponent<WorldRendererComp>();
                 }
             }
         }
 
         /// <summary>
         /// Works on any object regardless of resource type, including inactive children.
         /// </summary>
         public void SetupSkeletonGraphicsUpdateModeUnscaled(GameObject go)
         {
             foreach (var comp in go.GetComponentsInChildren<SkeletonGraphic>(includeInactive: true))
             {
                 comp.unscaledTime = true;
             }
         }
         
         private void SetupAnimatorUpdateModeUnscaled(GameObject go)
         {
             foreach (var comp in go.GetComponentsInChildren<Animator>(includeInactive: true))
             {
                 comp.updateMode = AnimatorUpdateMode.UnscaledTime;
             }
             
             foreach (var comp in go.GetComponentsInChildren<ParticleSystem>(includeInactive: true))
             {
                 // The main module value is a handle to the particle system, so setting the flag
                 // on this local changes the system itself.
                 var main = comp.main;
                 main.useUnscaledTime = true;
             }
         }
         
         private void SetupAnimatorUpdateModeScaled(GameObject go)
         {
             foreach (var comp in go.GetComponentsInChildren<Animator>(includeInactive: true))
             {
                 comp.updateMode = AnimatorUpdateMode.Normal;
             }
             
             foreach (var comp in go.GetComponentsInChildren<ParticleSystem>(includeInactive: true))
             {
                 var main = comp.main;
                 main.useUnscaledTime = false;
             }
         }
     }
 }
