using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A horizontal row of buttons that slides so the chosen one sits in the middle of the panel.
/// The slide takes FocusDuration seconds; animationEnd is false while it runs. Used by the train
/// station, the concert hall region list and the expectation menu bar.
/// </summary>
public class AutoFocusingGameObjectListPanel : MonoBehaviour
{
    public RectTransform Content;
    public List<GameObject> GameObjects;
    public float FocusDuration = 0.25f;

    public bool animationEnd { get; private set; } = true;

    private int _centerIndex;
    private Tween _focusTween;

    public void Init(int centerIndex)
    {
        SetCenterGameObjectIndex(centerIndex, true);
    }

    /// <summary>
    /// Slides the row so the item at index is centred; immediately skips the slide.
    /// </summary>
    public void SetCenterGameObjectIndex(int index, bool immediately = false)
    {
        if (GameObjects == null || index < 0 || index >= GameObjects.Count || Content == null)
        {
            return;
        }
        _centerIndex = index;
        float targetX = -GameObjects[index].transform.localPosition.x;

        _focusTween?.Kill();
        if (immediately || FocusDuration <= 0f)
        {
            var pos = Content.localPosition;
            Content.localPosition = new Vector3(targetX, pos.y, pos.z);
            animationEnd = true;
            return;
        }

        animationEnd = false;
        _focusTween = Content.DOLocalMoveX(targetX, FocusDuration).OnComplete(() =>
        {
            animationEnd = true;
            _focusTween = null;
        });
    }

    private void OnDestroy()
    {
        _focusTween?.Kill();
    }
}
