/*
 * Renders up to UnitArtBases.Count units into a render texture for UI use. Units come from
 * SetUnitView or a start listener. SetUnitView skips lists whose ids are already shown and
 * otherwise starts a coroutine. The coroutine sets the backgrounds, then loads each unit's prefab
 * asynchronously into its art slot, with shadow and bounding box. _isOnSet lets only one load run
 * at a time. The render texture and listener exist only between enable and disable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using FF;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using Views;

namespace UI
{
    namespace UnitViewWorld
    {
        using Unit = GameData.JsonObject.Unit;

        /// <summary>
        /// One display slot: its root object, the container the body prefab is placed under, the
        /// current body instance, and the components bound to that body.
        /// </summary>
        [Serializable]
        public class UnitArtBase
        {
            public GameObject GameObject;
            public GameObject UnitBodyCont;
            public GameObject BodyObj;
            public ShadowComp ShadowComp;
            public BoundingBoxFollowerComp BoundingBoxFollowerComp;
        }

        public class UnitViewWorld : MonoBehaviour, IStartAnyUnitViewWorldListener
        {
            public Camera Camera;
            public List<UnitArtBase> UnitArtBases;
            public GameObject BGUnit;
            public GameObject BGBoss;
            public List<GameObject> BGUnitRegions;
            public Material SpineAllImagesTint;
            public Material SpineAllImagesGrayscale;
            private RenderTexture _unitRT;

            private List<Unit> _gdUnits;
            private bool _isOnSet = false;
            private bool _isInitialized = false;
            
            /// <summary>
            /// Registers the instance on GameInst. OnEnable is called by hand here because Unity's
            /// first OnEnable runs before Start, while _isInitialized is still false and that call
            /// returns early.
            /// </summary>
            private void Start()
            {
                GameInst.UnitViewWorld = this;
                _isOnSet = false;
                _isInitialized = true;
                this.OnEnable();
            }

            private void OnDestroy()
            {
                GameInst.UnitViewWorld = null;
            }

            private void OnEnable()
            {
                if (_isInitialized == false)
                {
                    return;
                }
                Contexts.Start.startUnitViewWorldEntity.AddStartAnyUnitViewWorldListener(this);
                // A 2048x2048 ARGB32 target with no depth buffer. The camera stays off until
                // SetUnitView receives units.
                _unitRT = new RenderTexture(2048, 2048, 0, RenderTextureFormat.ARGB32);
                Camera.targetTexture = _unitRT;
                Camera.enabled = false;
                _gdUnits = new List<Unit>();
            }

            private void OnDisable()
            {
                StopAllCoroutines();
                _isOnSet = false;
                Destroy(_unitRT);
                _unitRT = null;
                Camera.enabled = false;
                DestroyAllBodyObj();
                _gdUnits.Clear();
                // After this, _gdUnits stays null until the next OnEnable.
                _gdUnits = null;
                Contexts.Start.startUnitViewWorldEntity.RemoveStartAnyUnitViewWorldListener(this);
            }

            public void OnStartAnyUnitViewWorld(StartEntity entity, Unit gdUnit, float bodyContScale, bool grayscale, bool forBoss)
            {
                // A single unit is wrapped in a list so it takes the same path as multi-unit
                // views.
                List<Unit> gdUnits = new List<Unit>();
                gdUnits.Add(gdUnit);
                SetUnitView(gdUnits, bodyContScale, grayscale, forBoss);
            }

            public void SetUnitView(List<Unit> gdUnits, float bodyContScale = 1.0f, bool grayscale = false, bool forBoss = false)
            {
                if (gdUnits == null || gdUnits.Count == 0)
                {
                    DestroyAllBodyObj();
                    HideUnitRegionBackgrounds();
                    _gdUnits.Clear();
                    Camera.enabled = false;
                    return;
                }

                // Order is ignored: [A,B] against a shown [B,A] counts as equal, so nothing
                // reloads.
                if (gdUnits.Count == _gdUnits.Count && CheckEqual(gdUnits, _gdUnits))
                {
                    return;
                }

                _gdUnits = gdUnits;
                Camera.enabled = true;
                // A new coroutine is started on every change, and UpdateUnitViewAsync makes older
                // or newer runs wait or drop out.
                StartCoroutine(UpdateUnitViewAsync(bodyContScale, grayscale, forBoss));
            }

            private void DestroyAllBodyObj()
            {
                foreach (var item in UnitArtBases)
                {
                    DestroyBodyObj(item);
                }
            }

            private void HideUnitRegionBackgrounds()
            {
                if (BGUnitRegions == null)
                {
                    return;
                }

                BGUnitRegions.ForEach(item => item.SetActive(false));
            }

            private void DestroyBodyObj(UnitArtBase uab)
            {
                if (uab.BodyObj == null)
                {
                    return;
                }
                Destroy(uab.BodyObj);
                uab.BodyObj = null;
            }

            private bool CheckEqual(List<Unit> unitDatas, List<Unit> targetUnitDatas)
            {
                // True when each id in the first list appears somewhere in the second list.
                return unitDatas.Where(oldItem => !targetUnitDatas.Exists(newItem => newItem.id_s.Equals(oldItem.id_s))).Count() == 0;
            }

            public IEnumerator UpdateUnitViewAsync(float bodyContScale, bool grayscale, bool forBoss)
            {
                // Takes a snapshot of the requested list. If a newer SetUnitView replaces _gdUnits
                // while this run waits, the check below gives up and leaves the work to the newer
                // coroutine.
                var gdUnits = _gdUnits.ToList();
                while ( _isOnSet )
                    yield return null;

                _isOnSet = true;

                if (CheckEqual(gdUnits, _gdUnits) == false )
                {
                    _isOnSet = false;
                    yield break;
                }
                
                BGUnit.SetActive(!forBoss);
                BGBoss.SetActive(forBoss);

                var firstGdUnit = gdUnits[0];
                GameEnums.Region region;
                // BGUnitRegions is indexed by the region enum's integer value. A region parsing to
                // value 2 shows only entry 2, and null entries are skipped.
                if (!forBoss && BGUnitRegions != null && Enum.TryParse(firstGdUnit.region_s, out region))
                {
                    for (int i = 0; i < BGUnitRegions.Count; i++)
                    {
                        var item = BGUnitRegions[i];
                        if (!item)
                            continue;
                        item.SetActive(i == (int)region);
                    }
                }

                DestroyAllBodyObj();

                for (int i = 0; i < UnitArtBases.Count; i++)
                {
                    var uab = UnitArtBases[i];
                    var bodyContTransfrom = uab.UnitBodyCont.transform;
                    // The scale is applied to every slot, including the ones hidden below.
                    bodyContTransfrom.localScale = new Vector3(bodyContScale, bodyContScale, 1);    //overriding prefab setting.(gemma showing bigger)
                    if (gdUnits.Count <= i)
                    {
                        uab.GameObject.SetActive(false);
                        continue;
                    }
                   
                    var gdUnit = gdUnits[i];
                    uab.GameObject.SetActive(true);
                    GameObject wObj = null;
                    var asyncOp = Contexts.Meta.AssetService.LoadAssetPrefabAsync(gdUnit.UnitPrefab.abPath, gdUnit.prefabPath);
                    // Units load one after another, and each waits for its own asset request to
                    // finish.
                    yield return new WaitUntil(() => asyncOp.isDone);

                    GameObject prefab = null;
                    // The loader can return either a Resources request or an asset bundle request,
                    // and both expose the loaded asset.
                    if (asyncOp is ResourceRequest)
                    {
                        prefab = (asyncOp as ResourceRequest).asset as GameObject;
                    }
                    else if (asyncOp is AssetBundleRequest)
                    {
                        prefab = (asyncOp as AssetBundleRequest).asset as GameObject;
                    }
                    if (prefab != null)
                    {
                        var asset = new PrefabAsset(prefab, gdUnit.prefabPath);
                        wObj = asset.CreateInst(bodyContTransfrom, false);
                    }

                    // A slot whose prefab failed to load stays active but has no body.
                    if (prefab == null)
                        continue;

                    //robustness : object's animation stops when the object is inactivated because updateMode sets 'AnimatorUpdateMode.Normal'.
                    foreach (Animator animator in wObj.GetComponentsInChildren<Animator>(true))
                    {
                        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
                    }
                    //robustness : object's particle stops when the object is inactivated because updateMode sets 'AnimatorUpdateMode.Normal'.
                    foreach (var particle in wObj.GetComponentsInChildren<ParticleSystem>(true))
                    {
                        if (particle)
                        {
                            var main = particle.main;
                            main.useUnscaledTime = true;
                        }
                    }

                    //for spine canvas scale bone issue
                    wObj.SetActive(true);
                    wObj.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);
                    var skeletonMecanim = wObj.GetComponentInChildren<Spine.Unity.SkeletonMecanim>();
                    // Forces the skeleton opaque, applies its skin state if it has a skin, and
                    // updates it once, so the first rendered frame already shows the posed unit.
                    skeletonMecanim.skeleton.A = 1;
                    if (skeletonMecanim.skeleton.Skin != null)
                    {
                        skeletonMecanim.Translator.Apply(skeletonMecanim.skeleton);
                    }
                    skeletonMecanim.Update();

                    uab.BodyObj = wObj;
                    var boundingBoxFollowerComp = uab.BoundingBoxFollowerComp;
                    boundingBoxFollowerComp.Initialize(uab.BodyObj);

                    var shadowComp = uab.ShadowComp;
                    var boundingBoxFollower = boundingBoxFollowerComp.GetBoundingBoxFollower(BoundingBoxFollowerComp.BOX_BOUND);
                    // The shadow altitude comes from the body's UnitArtInfo when present, and is 0
                    // otherwise.
                    shadowComp.Initialize(boundingBoxFollower, uab.BodyObj?.GetComponent<UnitArtInfo>()?.Altitude ?? 0.0f);
                    
                    if (uab.BodyObj != null)
                    {
                        var skeletonMecanim2 = uab.BodyObj.GetComponentInChildren<Spine.Unity.SkeletonMecanim>();
                        var meshRenderer = skeletonMecanim2.GetComponentInChildren<MeshRenderer>();
                        if (grayscale)
                        {
                            // The override swaps the renderer's shared material for the grayscale
                            // one, and clearing the overrides restores the normal look.
                            skeletonMecanim2.CustomMaterialOverride[meshRenderer.sharedMaterial] = SpineAllImagesGrayscale;
                        }
                        else
                        {
                            skeletonMecanim2.CustomMaterialOverride.Clear();
                        }
                    }
                }

                // Released when the loop ends, or by OnDisable, which stops the load; an early
                // yield break above also releases it so waiting coroutines can go on.
                _isOnSet = false;
            }
        }
    }
}
