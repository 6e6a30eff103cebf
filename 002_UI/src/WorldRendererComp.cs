/*
 * Sets a renderer's sorting order on the "World - Stand" layer from its depth in the battlefield.
 * OnEnable classifies the renderer once into a SortType. Update finds the parent BattleField,
 * converts local Z back to a Y slot, and combines the slot and the type into one order value.
 */
using Spine.Unity;
using UnityEngine;

public class WorldRendererComp : MonoBehaviour
{
    enum SortType
    {
        Spine = 0,
        ParticleAlpha,
        ParticleAdditive,
        ParticleMultiply,
        Sprite,
        Other,
        COUNT
    }

    /// <summary>
    /// Cached sorting-layer id; 0 means it has not been looked up yet, so NameToID runs until a
    /// non-zero id is stored.
    /// </summary>
    static int SORT_LAYER_WORLD_STAND = 0;

    Views.BattleField _battleField;
    Renderer _renderer;
    SortType _sortType;
    int _slotAdjust;

    public void OnEnable()
    {
        if (SORT_LAYER_WORLD_STAND == 0)
        {
            SORT_LAYER_WORLD_STAND = SortingLayer.NameToID("World - Stand");
        }

        // Classification runs only on the first enable; later enables keep the earlier type and
        // adjustment.
        if (_renderer)
            return;

        _renderer = GetComponent<Renderer>();
        _slotAdjust = 0;

        if (GetComponent<SkeletonRenderer>() || GetComponent<LineRenderer>())
        {
            _sortType = SortType.Spine;
        }
        else if (_renderer is ParticleSystemRenderer particleRenderer)
        {
            // A disabled particle renderer, or one with no material, is sorted as Other.
            if (particleRenderer.enabled && (particleRenderer.sharedMaterial ? particleRenderer.sharedMaterial : particleRenderer.material))
            {
                switch (particleRenderer.sharedMaterial.name)
                {
                    case "ParticleAdditive":
                        _sortType = SortType.ParticleAdditive;
                        break;
                    case "ParticleAlpha":
                        _sortType = SortType.ParticleAlpha;
                        break;
                    case "ParticleMultiply":
                        _sortType = SortType.ParticleMultiply;
                        break;
                    default:
                        _sortType = SortType.Other;
                        break;
                }

                // A sorting fudge of 1 or more counts this particle one Y slot further, which
                // lowers its order by COUNT (6).
                if (particleRenderer.sortingFudge >= 1f)
                {
                    _slotAdjust++;
                }
            }
            else
            {
                _sortType = SortType.Other;
            }
        }
        else if (_renderer is SpriteRenderer)
        {
            _sortType = SortType.Sprite;
        }
        else
        {
            _sortType = SortType.Other;
        }
    }

    void OnDisable()
    {
        _battleField = null;
    }

    void Update()
    {
        if (!_battleField)
            _battleField = GetComponentInParent<Views.BattleField>();

        if (_battleField && _renderer && _renderer.sortingLayerID == SORT_LAYER_WORLD_STAND)
        {
            var battleName = FF.GameInst.BattleRoot.GetActiveBattleName();

            Vector3 point = _battleField.transform.InverseTransformPoint(transform.position);
            // Dividing by Y_TO_Z_RATE recovers the Y value that Z was set from, as
            // PositionEventHandler does.
            float depth = (point.z / CopyY2ZPositionComp.Y_TO_Z_RATE);
            int ySlotIndex = Battle.SpawnUtil.GetYSlotIndex(battleName, depth);
            // Each slot spans COUNT (6) orders, with the type added inside it; for example, slot 3
            // with no adjustment and Sprite (4) gives -(3)*6+4 = -14, and higher slots get lower
            // orders.
            int sortingOrder = -(ySlotIndex + _slotAdjust) * (int)SortType.COUNT + (int)_sortType;
            if (_renderer.sortingOrder != sortingOrder)
            {
                _renderer.sortingOrder = sortingOrder;
            }
        }
    }
}
