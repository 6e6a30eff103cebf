using DG.Tweening;
using UnityEngine;

/// <summary>
/// A horizontal row of objects under Content that keeps one of them centred: SetCenterGameObjectIndex
/// slides Content so that the child at the index sits at the panel's centre, animated over
/// FocusTime unless told otherwise; animationEnd is false while the slide runs.
/// </summary>
public class AutoFocusingGameObjectListPanel : MonoBehaviour
{
    public Transform Content;
    public float FocusTime = 0.25f;
    public bool animationEnd = true;

    private int _centerIndex;
    private Tween _focusTween;

    public int CenterIndex
    {
        get { return _centerIndex; }
    }

    public void Init(int centerIndex)
    {
        SetCenterGameObjectIndex(centerIndex, false);
    }

    public void SetCenterGameObjectIndex(int index, bool animate = true)
    {
        var content = Content != null ? Content : transform;
        if (index < 0 || index >= content.childCount)
        {
            return;
        }

        _centerIndex = index;
        float targetX = -content.GetChild(index).localPosition.x;
        _focusTween?.Kill(false);
        if (!animate || FocusTime <= 0f)
        {
            var position = content.localPosition;
            content.localPosition = new Vector3(targetX, position.y, position.z);
            animationEnd = true;
            return;
        }

        animationEnd = false;
        _focusTween = content.DOLocalMoveX(targetX, FocusTime).OnComplete(() => animationEnd = true);
    }
}
