/*
 * Shows a lineup of unit bodies in an abyss floor scene that a dedicated camera renders into its
 * own render texture. Init creates the texture and enables the camera. Init with a unit list then
 * loads each unit's prefab into its matching slot, one after another, and spawns a smoke intro
 * particle at each body's shadow. CleanUp destroys the loaded bodies, sub-unit bodies and loop
 * particles, then releases the texture. The _isOnUpdate and _isOnCleanUp flags keep an update and
 * a cleanup from overlapping: cleanup waits for a running update, and a running update stops at
 * the next unit once cleanup starts.
 */
using UnityEngine;
using GameData.JsonObject;
using System.Collections;
using System.Collections.Generic;
using System;
using Views;
using UI.Abyss.IntroAnimationComponents;
using Meta;

namespace UI.Abyss
{
    using Unit = GameData.JsonObject.Unit;
    public class AbyssFloorView : MonoBehaviour
    {
        /// <summary>
        /// Background pieces for one abyss; the list is indexed by abyss number minus one.
        /// </summary>
        [Serializable]
        public class Abyss_BG
        {
            public GameObject Top;
            public GameObject Bottom;
            public GameObject FX_AbyssFog;
        }

        [Serializable]
        public class UnitView
        {
            public GameObject BodyPanel;
            public GameObject Body;
            public ShadowComp ShadowComp;
            public BoundingBoxFollowerComp BoundingBoxFollowerComp;
            
            /// <summary>
            /// Set by the smoke intro listener first to the intro particle, then to the loop
            /// particle; cleanup destroys whatever it holds.
            /// </summary>
            public GameObject LoopParticle;
        }

        public Camera Camera;
        private RenderTexture _renderTexture;

        /// <summary>
        /// Unit data for the current lineup; index i fills UnitViews[i] and, for sub-units,
        /// SubUnitViews[i].
        /// </summary>
        private List<Unit> _gdUnits;
        public List<UnitView> UnitViews;

        /// <summary>
        /// Must hold at least as many entries as UnitViews, since cleanup indexes both lists with
        /// the same index.
        /// </summary>
        public List<UnitView> SubUnitViews;

        /// <summary>
        /// True while UpdateUnitViewsAsync is running.
        /// </summary>
        private bool _isOnUpdate = false;
        /// <summary>
        /// True from the start of cleanup until its slots are cleared; it blocks both a second
        /// cleanup and new unit loading.
        /// </summary>
        private bool _isOnCleanUp = false;

        private bool _isInitialized = false;

        public bool IsInitialized
        {
            get
            {
                return _isInitialized;
            }
            protected set
            {
                _isInitialized = value;
            }
        }

        public List<Abyss_BG> AbyssBGList;

        /// <summary>
        /// The abyss whose background is active; 0 means none has been chosen yet, so the first
        /// real number always switches.
        /// </summary>
        int _abyssNumber = 0;

        public ParticleSystem AbyssSmokeIntro;
        [Header("값이 클수록 Intro, Loop 파티클의 크기가 작아진다")]
        public float particleDownScale;

        public Animator Animator;
        
        public void Init()
        {
            // A 1024 by 1024 colour texture with no depth buffer; each Init call creates a new
            // one.
            _renderTexture = new RenderTexture(1024, 1024, 0, RenderTextureFormat.ARGB32);
            Camera.targetTexture = _renderTexture;

            Camera.enabled = true;

            IsInitialized = true;
        }

        /// <summary>
        /// Unit loading runs as a coroutine, so Init returns before any body exists.
        /// </summary>
        public void Init(List<Unit> gdUnits)
        {
            Init();

            _gdUnits = gdUnits;

            StartCoroutine(UpdateUnitViewsAsync());
        }

        public void CleanUp(Action callback)
        {
            StartCoroutine(CleanUpAsync(callback));
        }

        protected IEnumerator CleanUpAsync(Action callback)
        {
            // A second cleanup started while one is running exits at once, and its callback is
            // never called.
            if(_isOnCleanUp == true)
            {
                yield break;
            }
            _isOnCleanUp = true;

            // Waits until any in-progress unit load finishes, so no body is created after this
            // loop has passed its slot.
            yield return new WaitUntil(() => _isOnUpdate == false);

            for (int i = 0; i < UnitViews.Count; ++i)
            {
                UnitView unit = UnitViews[i];
                UnitView subUnit = SubUnitViews[i];

                if(unit.Body != null)
                {
                    // The shadow is turned off before its body is destroyed.
                    unit.ShadowComp.enabled = false;
                    Destroy(unit.Body);
                    unit.Body = null;
                }

                if(subUnit.Body != null)
                {
                    subUnit.ShadowComp.enabled = false;
                    Destroy(subUnit.Body);
                    subUnit.Body = null;
                }

                if(unit.LoopParticle != null) 
                {
                    Destroy(unit.LoopParticle);
                    unit.LoopParticle = null;
                }

                // Clears one slot per frame.
                yield return null;
            }

            // The flag clears before the callback runs, so the callback can start a new Init with
            // units.
            _isOnCleanUp = false;

            Destroy(_renderTexture);
            _renderTexture = null;

            Camera.enabled = false;

            IsInitialized = false;
            _gdUnits = null;

            // The callback runs only after every slot has been cleared and the texture released.
            callback();
        }

        /// <summary>
        /// Loads a unit prefab, places an instance under the slot's body panel and wires its shadow
        /// to the body's bounding box; the outer loop waits for it to finish.
        /// </summary>
        IEnumerator SetUnitViewAsync(UnitView unitView, Unit gdUnit)
        {
            GameObject bodyPanel  = unitView.BodyPanel;
            BoundingBoxFollowerComp boundingBoxFollowerComp = unitView.BoundingBoxFollowerComp;
            ShadowComp              shadowComp              = unitView.ShadowComp;
            
            string prefabPath = gdUnit.prefabPath;
            AsyncOperation      asyncOp;
            asyncOp = Contexts.Meta.AssetService.LoadAssetPrefabAsync(gdUnit.UnitPrefab.abPath, prefabPath);

            yield return new WaitUntil(() => asyncOp.isDone == true);

            GameObject bodyPrefab = null;
            // The asset service may return either a Resources request or an AssetBundle request;
            // the prefab is read from whichever type it is.
            if (asyncOp is ResourceRequest)
            {
                bodyPrefab = (asyncOp as ResourceRequest).asset as GameObject;
            }
            else if (asyncOp is AssetBundleRequest)
            {
                bodyPrefab = (asyncOp as AssetBundleRequest).asset as GameObject;
            }

            if(bodyPrefab == null)
            {
                // On a failed load the slot gets no body, and the update flag is cleared before
                // returning.
                _isOnUpdate = false;
                yield break;
            }

            PrefabAsset asset = new PrefabAsset(bodyPrefab, gdUnit.prefabPath);
            GameObject bodyObj = asset.CreateInst(bodyPanel.transform);
            bodyPanel.transform.localScale = new Vector3(1f, 1f, 1f);

            var anims = bodyObj.GetComponentsInChildren<Animator>(true);
            // Animators and particles switch to unscaled time so the bodies keep moving when
            // Time.timeScale is 0.
            foreach (Animator anim in anims)
            {
                anim.updateMode = AnimatorUpdateMode.UnscaledTime;
            }
            var pss = bodyObj.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem ps in pss)
            {
                if (ps)
                {
                    var main = ps.main;
                    main.useUnscaledTime = true;
                }
            }
            bodyObj.SetActive(true);

            bodyObj.GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);

            Spine.Unity.SkeletonMecanim bodySkelAmt = bodyObj.GetComponentInChildren<Spine.Unity.SkeletonMecanim>();
            // Waits for the Spine skeleton to be built before setting its alpha to fully opaque
            // and applying the skin.
            yield return new WaitUntil(() => bodySkelAmt.skeleton != null);

            bodySkelAmt.skeleton.A = 1f;
            if (bodySkelAmt.skeleton.Skin != null)
            {
                bodySkelAmt.Translator.Apply(bodySkelAmt.skeleton);
            }
            bodySkelAmt.Update();

            unitView.Body = bodyObj;

            shadowComp.enabled = true;

            boundingBoxFollowerComp.Initialize(unitView.Body);

            var boundingBoxFollower = boundingBoxFollowerComp.GetBoundingBoxFollower(BoundingBoxFollowerComp.BOX_BOUND);
            // Altitude falls back to 0 when the body has no UnitArtInfo.
            shadowComp.Initialize(boundingBoxFollower, bodyObj?.GetComponent<UnitArtInfo>()?.Altitude ?? 0f);
        }

        /// <summary>
        /// Loads the units in order, one frame apart; only one run is active at a time, because
        /// each run waits for the previous one to clear the flag.
        /// </summary>
        public IEnumerator UpdateUnitViewsAsync()
        {
            yield return new WaitUntil(() => _isOnUpdate == false);
            _isOnUpdate = true;

            // Cleanup has already started, so the run gives up before touching any slot.
            if(_isOnCleanUp == true)
            {
                _isOnUpdate = false;
                yield break;
            }

            for (int i = 0; i < _gdUnits.Count; ++i)
            {
                // Units beyond the number of slots are not shown; with 5 units and 4 slots, the
                // loop stops after the fourth.
                if(i >= UnitViews.Count)
                {
                    _isOnUpdate = false;
                    yield break;
                }

                UnitView unitView = UnitViews[i];
                Unit gdUnit = _gdUnits[i];

                yield return SetUnitViewAsync(unitView, gdUnit);

                // DOPE family units get a second body, taken from the unit whose id is their own
                // id plus _SUBUNIT, and placed in the sub-unit slot with the same index.
                if(gdUnit.family_s == "DOPE")
                {
                    Unit subUnit = Contexts.Meta.GD.Get<Unit>(gdUnit.id_s + "_SUBUNIT");
                    UnitView subUnitView = SubUnitViews[i];

                    yield return SetUnitViewAsync(subUnitView, subUnit);
                }

                // The smoke is placed at the shadow and scaled to the unit's width, and its
                // listener is linked to the slot so the slot tracks the particle.
                float scale = GetParticleScale(unitView);
                CreateAbyssSmokeIntro(unitView.ShadowComp.transform.position, Vector3.one * scale).SetUnitView(unitView);

                if (_isOnCleanUp == true)
                {
                    _isOnUpdate = false;
                    yield break;
                }

                yield return null;
            }

            _isOnUpdate = false;
        }

        /// <summary>
        /// Spawns a fresh smoke intro under this view and plays it from the start; returns its
        /// listener component, or null when the prefab has none.
        /// </summary>
        private AbyssSmokeIntroAnimationEventListener CreateAbyssSmokeIntro(Vector3 position, Vector3 scale)
        {
            ParticleSystem instance = Instantiate(AbyssSmokeIntro);

            instance.transform.SetParent(transform);
            instance.transform.SetAsLastSibling();
            instance.transform.position = position;
            instance.transform.localScale = scale;

            instance.time = 0;
            instance.Play();

            var animationEvent = instance.GetComponent<AbyssSmokeIntroAnimationEventListener>();
            if(animationEvent != null)
            {
                return animationEvent;
            }

            return null;
        }

        private float GetParticleScale(UnitView unit)
        {
            var unitSizeCollider = unit.BoundingBoxFollowerComp.GetBoundingBoxFollower(BoundingBoxFollowerComp.BOX_BOUND).GetCurrentColliderUpdated();

            var shadowCollider = unit.ShadowComp.transform.Find("shadowCont").GetComponentInChildren<BoxCollider2D>();

            // Scale is unit width over shadow collider width, divided by particleDownScale; a body
            // 3 wide over a shadow 1.5 wide with particleDownScale 2 gives 1.
            return unitSizeCollider.bounds.size.x / shadowCollider.size.x / particleDownScale;
        }

        public void PlayOpeningAnimation()
        {
            Animator.SetTrigger("PlayOpening");
        }
        
        public void UpdateAbyssBackgroundImage(int abyssNumber)
        {
            // Runs only when the number changes; e.g. switching to abyss 3 hides every background
            // and shows AbyssBGList[2].
            if (_abyssNumber != abyssNumber)
            {
                foreach(var bg in AbyssBGList)
                {
                    bg.Top.SetActive(false);
                    bg.Bottom.SetActive(false);
                    bg.FX_AbyssFog.SetActive(false);
                }

                _abyssNumber = abyssNumber;
                
                var list = AbyssBGList[_abyssNumber - 1];
                list.Top.SetActive(true);
                list.Bottom.SetActive(true);
                list.FX_AbyssFog.SetActive(true);
            }
        }
    }
}
