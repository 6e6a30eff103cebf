/*
 * Applies the slider value as the zoom scale of the map content and keeps the scroll position
 * steady while zooming. OnSliderValueChanged saves the ScrollRect's normalized position, rescales
 * the content, restores the position and recomputes the scroll extents. Initialize runs it once
 * and then centres the view. ExpectationMapManager calls Initialize before reading MapScale for
 * the landmark mover.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ExpectationMapInputManager : MonoBehaviour
{
    #region Serialized Private Fields
    [SerializeField]
    private Slider m_kSlider;

    [SerializeField]
    public ScrollRect m_kScrollRect;

    [SerializeField]
    public RectTransform m_kContentTransform;
    #endregion

    #region Private Fields
    private float m_fMapScale;

    private float m_fContentWidth;
    private float m_fContentHeight;

    private float m_fScrollMaxH;
    private float m_fScrollMaxV;

    public float m_fPinchZoomRate;

    #region Delegates
    private System.Action m_funcStartZoomInputEvent;
    private System.Action m_funcFinishZoomInputEvent;
    #endregion
    #endregion

    public ScrollRect GetScrollRect => m_kScrollRect;

    public RectTransform GetContentTransform => m_kContentTransform;

    public float MapScale => m_fMapScale;

    public void Initialize()
    {
        OnSliderValueChanged();
        m_kScrollRect.horizontalNormalizedPosition = 0.5f;
        m_kScrollRect.verticalNormalizedPosition = 0.5f;
    }

    private void OnEnable()
    { }

    private void OnDisable()
    { }

    private void Update()
    { }

    public void OnSliderValueChanged()
    {
        // Saved first because rescaling the content can shift the ScrollRect's normalized
        // position.
        float normalizedXPos = m_kScrollRect.horizontalNormalizedPosition;
        float normalizedYPos = m_kScrollRect.verticalNormalizedPosition;

        float newScale = m_kSlider.value;
        var contentScale = new Vector3(newScale, newScale, 1);

        m_kContentTransform.localScale = contentScale;
        m_fMapScale = newScale;

        m_kScrollRect.horizontalNormalizedPosition = normalizedXPos;
        m_kScrollRect.verticalNormalizedPosition = normalizedYPos;

        // 맵의 크기에 따른 스크롤 범위 조정
        UpdateRect();
    }

    private void UpdateRect()
    {
        m_fContentWidth = m_kContentTransform.rect.width * m_fMapScale;
        m_fContentHeight = m_kContentTransform.rect.height * m_fMapScale;

        var scrollRectTransform = (RectTransform)m_kScrollRect.gameObject.transform;
        // Half of the scaled content's overflow past the viewport; e.g. a width of 2000 at scale
        // 1.5 is 3000, and minus a 1000 viewport, halved, that gives 1000.
        m_fScrollMaxH = (m_fContentWidth - scrollRectTransform.rect.width) / 2.0f;
        m_fScrollMaxV = (m_fContentHeight - scrollRectTransform.rect.height) / 2.0f;
    }

    private void OnDestroy()
    {
    }
}
