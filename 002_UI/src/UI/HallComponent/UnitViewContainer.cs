/*
 * Shows one unit's UI prefab as a preview and tracks the displayed unit by entity id, with -1
 * meaning none. SetUnit replaces the previous view, loads the unit's prefab from its asset bundle,
 * scales the shadow to the Spine skeleton's bounds, and plays an effect and a sound. UnsetUnit
 * destroys the created view.
 */
using Controllers;
using UnityEngine;

namespace UI.HallComponent
{
    public class UnitViewContainer : MonoBehaviour
    {
        public GameObject UnitViewPanel;
        public GameObject Shadow;
        public ParticleSystem EffectParticleSystem;

        private GameObject _unitView;

        private int _unitEid = -1;

        public int GetUnitEid()
        {
            return _unitEid;
        }

        public void SetUnit(int unitEid)
        {
            // Setting the same id again does nothing, so the effect and sound play only when the
            // unit changes.
            if (_unitEid == unitEid)
            {
                return;
            }

            UnsetUnit();

            // The id is stored even when it is negative or has no entity, so a later call with the
            // same id returns early.
            _unitEid = unitEid;

            if (unitEid < 0)
            {
                return;
            }

            var unitE = Contexts.World.GetEntityWithId(unitEid);

            if (unitE == null)
            {
                return;
            }

            var abName = unitE.worldGDUnit.GDUnit.UnitPrefab.abPath;
            var prefabPath = unitE.worldGDUnit.GDUnit.UnitPrefab.prefabPath;
            var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab(abName, "UI/" + prefabPath);

            _unitView = prefabAsset.CreateInst(UnitViewPanel.transform);

            var skeletonAnimation = _unitView.GetComponentInChildren<Spine.Unity.SkeletonGraphic>();
            float[] arrWorldPos = null;
            // Only width and height are used: they become the shadow's x and y scale, so a wider
            // skeleton gets a wider shadow.
            skeletonAnimation.Skeleton.GetBounds(out var xMin, out var yMin, out var width, out var height, ref arrWorldPos);

            var shadowRectTransform = Shadow.GetComponent<RectTransform>();
            shadowRectTransform.localScale = new Vector3(width, height, 1);

            EffectParticleSystem.Play();
            AudioController.PlaySFX("UI_HALLCHARACTERSELECT");
        }

        public void UnsetUnit()
        {
            if (_unitEid < 0)
            {
                return;
            }

            _unitEid = -1;

            if (_unitView == null)
            {
                return;
            }

            Destroy(_unitView);
            _unitView = null;
        }
    }
}
