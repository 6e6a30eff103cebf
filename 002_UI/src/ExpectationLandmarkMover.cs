/*
 * Scrolls a ScrollRect so that a landmark's local position in the map content comes into view,
 * either at once or through a one-second DOTween tween. Initialize must run first to supply the
 * scroll rect, the content and the map scale. Both move methods convert the landmark position with
 * GetNormalizedPosition. Only one tween is kept: a new target given while it runs retargets and
 * restarts it.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ExpectationLandmarkMover
{
    #region Private Fields
    private ScrollRect m_kScrollRect;

    private RectTransform m_kContentTransform;

    private Tweener m_kMoveToLandmarkTweener;

    private bool m_bIsPlayingMoveToLandmarkTween;

    /// <summary>
    /// Copied at Initialize and not refreshed here, so a later zoom is reflected only if Initialize
    /// is called again.
    /// </summary>
    private float m_fMapScale;
    #endregion
    public void Initialize(ScrollRect kScrollRect, RectTransform kContentTransform, float fMapScale)
    {
        m_kScrollRect = kScrollRect;
        m_kContentTransform = kContentTransform;
        m_fMapScale = fMapScale;
    }

    #region Public Methods
    public void DirectMoveTargetLandMark(RectTransform kTargetTransform)
    {
        var vecLandMarkPos = (Vector2)kTargetTransform.localPosition;

        var vecPos = GetNormalizedPosition(vecLandMarkPos);

        m_kScrollRect.normalizedPosition = vecPos;
    }

    public void MoveToTargetLandMark(RectTransform kTargetTransform)
    {
        var vecLandMarkPos = (Vector2)kTargetTransform.localPosition;

        var vecPos = GetNormalizedPosition(vecLandMarkPos);

        PlayMoveToAreaAnimation(vecPos);
    }
    #endregion

    #region Private Methods
    private void PlayMoveToAreaAnimation(Vector2 vecTargetPosition)
    {
        m_bIsPlayingMoveToLandmarkTween = true;

        if(m_kMoveToLandmarkTweener == null)
        {
            // SetUpdate(true) runs the tween on unscaled time; auto-kill on completion fires
            // onKill, which clears the field so the next call builds a new tween.
            m_kMoveToLandmarkTweener = DOTween.To(() => m_kScrollRect.normalizedPosition, (x) => { m_kScrollRect.normalizedPosition = x; }, vecTargetPosition, 1f).SetAutoKill(true).SetUpdate(true);
            m_kMoveToLandmarkTweener.onKill += () =>
            {
                m_bIsPlayingMoveToLandmarkTween = false;
                m_kMoveToLandmarkTweener = null;
            };
        }
        else
        {
            // Passing true takes the current scroll position as the new start value before
            // restarting.
            m_kMoveToLandmarkTweener.ChangeEndValue(vecTargetPosition, true).Restart();
        }
    }

    private Vector2 GetNormalizedPosition(Vector3 flagPos)
    {
        var scrollRectTransform = (RectTransform)m_kScrollRect.gameObject.transform;

        var position = new Vector2();
        // The landmark's offset from the content centre is divided by the scrollable span and
        // shifted so the centre maps to 0.5; e.g. content 2000, view 1000, scale 1 and x 250 give
        // 250 / 1000 + 0.5 = 0.75.
        position.x = flagPos.x / (m_kContentTransform.sizeDelta.x - (scrollRectTransform.rect.width / m_fMapScale)) + 0.5f;
        position.y = flagPos.y / (m_kContentTransform.sizeDelta.y - (scrollRectTransform.rect.height / m_fMapScale)) + 0.5f;

        // Clamped to 0..1 because the scroll rect cannot centre landmarks that lie near the
        // content edges.
        position.x = Math.Max(0, Math.Min(1, position.x));
        position.y = Math.Max(0, Math.Min(1, position.y));

        return position;
    }

    public void Destory()
    {
        m_kScrollRect = null;
        m_kContentTransform = null;

        m_kMoveToLandmarkTweener = null;
        m_bIsPlayingMoveToLandmarkTween = false;
    }
    #endregion
}
