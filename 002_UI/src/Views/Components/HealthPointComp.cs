/*
 * Holds health and shield bar references and the unit's bounding box follower, fetched in Awake;
 * SetWidthForHPBar sets a gauge's width to 140 per unit of the given size, so a width of 0.56
 * gives 78.4.
 */
using UnityEngine;

namespace Views.Components
{
    public class HealthPointComp : MonoBehaviour
    {
        private global::UIHp _uiHp;
        private global::UIHp _uiShieldHP;
        private Transform _unitUI;
        
        private BoundingBoxFollowerComp _boundingBoxFollowerComp;
        private bool _sizeSet;
        
        private const float HP_BAR_WIDTH_PER_UNIT = 140f;
        
        private void Awake()
        {
            _boundingBoxFollowerComp = GetComponent<BoundingBoxFollowerComp>();
        }

        private void SetWidthForHPBar(Vector2 size, RectTransform gaugeRectTransform)
        {
            Vector2 rect = gaugeRectTransform.sizeDelta;
            rect.x = HP_BAR_WIDTH_PER_UNIT * size.x;
            gaugeRectTransform.sizeDelta = rect;
        }
    }
}
