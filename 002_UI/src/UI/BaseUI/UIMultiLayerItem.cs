/*
 * Gives a parallax effect. Awake stores the local position, and each frame Update moves the object
 * from there by FollowRate times the offset reported by the UIMultiLayerScroll above it.
 */
using UnityEngine;

namespace UI.BaseUI
{
    [RequireComponent(typeof(RectTransform))]
    public class UIMultiLayerItem : MonoBehaviour
    {

        // 추적비율
        public Vector2 FollowRate;

        RectTransform _rectTransform;
        UIMultiLayerScroll _multiLayerScroll;

        // 원본
        Vector2 _orgLocalPosition;

        void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
            _multiLayerScroll = GetComponentInParent<UIMultiLayerScroll>();

            Debug.Assert(_multiLayerScroll != null);

            _orgLocalPosition = transform.localPosition;
        }

        // Update is called once per frame
        void Update()
        {
            if (_multiLayerScroll != null)
            {
                // The product is per component. For example, FollowRate (0.5, 0) with an offset of
                // (100, 40) moves the item by (50, 0).
                _rectTransform.localPosition = _orgLocalPosition + (FollowRate * _multiLayerScroll.ScrollOffsetFromCenter);
            }
        }
    }
}
