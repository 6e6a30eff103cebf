/*
 * Reports where the scroll content's center sits relative to the viewport's center, in the
 * viewport's local space. UIMultiLayerItem children read it every frame to move their layers.
 */
using UnityEngine;

namespace UI.BaseUI
{
    public class UIMultiLayerScroll : MonoBehaviour
    {
        public GameObject _scrollViewport;
        RectTransform _rectViewport;

        public GameObject _scrollContent;
        RectTransform _rectContent;

        // 랩핑된 Scroll View의 offset를 narrow하여 중심기준으로 얼마나 떨어져 있는지 준다.
        public Vector2 ScrollOffsetFromCenter
        {
            get
            {
                if (_scrollViewport == null || _scrollContent == null)
                {
                    // If either object is unassigned, the offset is zero, so the layers stay at
                    // their stored positions.
                    return new Vector2(0, 0);
                }

                // The RectTransforms are looked up on the first read and cached after that.
                if (_rectViewport == null)
                {
                    _rectViewport = _scrollViewport.GetComponent<RectTransform>();
                }
                if (_rectContent == null)
                {
                    _rectContent = _scrollContent.GetComponent<RectTransform>();
                }

                Vector2 viewportPosition = Vector2.zero; // 부모(UIMultiLayerScroll)가 pivot 변경을 통해 항상 0으로 만들어준다.
                Vector2 viewportSize = _rectViewport.rect.size;

                // Converts the content's world position into the viewport's local space so that
                // both centers use the same frame.
                Vector3 contentPosition = _rectViewport.transform.InverseTransformPoint(_rectContent.position);
                Vector2 contentSize = _rectContent.rect.size;

                var viewportCenter = new Vector2(viewportPosition.x + (viewportSize / 2).x, viewportPosition.y + (viewportSize / 2).y);

                var contentCenter = new Vector2(contentPosition.x + (contentSize / 2).x, contentPosition.y + (contentSize / 2).y);

                // Example: a 400x300 viewport has its center at (200, 150). Content at (-100, 0)
                // that is 800x300 has its center at (300, 150). The result is (100, 0).
                return contentCenter - viewportCenter;

            }
        }
    }
}
