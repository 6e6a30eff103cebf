/*
 * Floating reward label. Once StartMoving is called, it rises, scales up and back to one, and
 * fades its first child image and text after MoveTime. It destroys itself when MoveTime plus
 * FadeTime has passed. The rise, the fades and the lifetime countdown use unscaled time, so they
 * run at normal speed even when the game's time scale is slowed or zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Views;

public class RewardEarnView : BattleViewBase
{
    [Header("Move/Fade")]
    public float MoveTime = 1f;
    /// <summary>
    /// Units per second: the rise covers MoveSpeed times TotalTime, so the defaults give 1 * (1 +
    /// 0.5) = 1.5 units.
    /// </summary>
    public float MoveSpeed = 1f;
    public float FadeTime = 0.5f;

    public float UpScaleRate = 1.5f;
    [Header("Move/Fade")]
    public float UpScaleTime;
    public float DownScaleTime = 0.5f;

    private bool _startedMoving;
    private float _lifeTimeLeft;

    Image _imageIcon;
    Text _textValue;

    /// <summary>
    /// Total lifetime; the defaults give 1 + 0.5 = 1.5 seconds.
    /// </summary>
    public float TotalTime { get { return MoveTime + FadeTime; } }

    void Awake()
    {
        // GetComponentInChildren also searches this object itself and returns the first match.
        _imageIcon = GetComponentInChildren<Image>();
        _textValue = GetComponentInChildren<Text>();
    }

    public void SetText(string value)
    {
        if (_textValue != null)
        {
            _textValue.text = value;
        }
    }

    public void StartMoving()
    {
        _startedMoving = true;
        _lifeTimeLeft = TotalTime;

        // move
        float dest = transform.localPosition.y + MoveSpeed*TotalTime;
        Transform tfCont = gameObject.transform;
        // The tween sets only the y of the local position and keeps the current x and z each
        // frame.
        DOTween.To(() => tfCont.localPosition.y, x => tfCont.localPosition = new Vector3(tfCont.localPosition.x, x, tfCont.localPosition.z), dest, TotalTime).SetUpdate(true);

        // image fading
        if (_imageIcon != null)
        {
            Image image = _imageIcon;
            // Waits MoveTime, then fades alpha to zero over FadeTime, so the fade ends exactly at
            // TotalTime; the text below follows the same timing.
            DOTween.Sequence().AppendInterval(MoveTime)
                .Append(DOTween.ToAlpha(() => image.color, x => image.color = x, 0f, FadeTime))
                .SetTarget(image)
                .SetUpdate(true);
        }

        // text fading
        if (_textValue != null)
        {
            Text text = _textValue;
            DOTween.Sequence().AppendInterval(MoveTime)
                .Append(DOTween.ToAlpha(() => text.color, x => text.color = x, 0f, FadeTime))
                .SetTarget(text)
                .SetUpdate(true);
        }

        // 스케일 조작
        Vector3 upScaleV3 = new Vector3(UpScaleRate, UpScaleRate, UpScaleRate);
        Vector3 downScaleV3 = new Vector3(1, 1, 1);
        Sequence sequenceScale = DOTween.Sequence();

        // An up time of zero or less jumps straight to the enlarged scale; otherwise the sequence
        // grows to it first.
        if (UpScaleTime <= 0)
        {
            transform.localScale = new Vector3(UpScaleRate, UpScaleRate, UpScaleRate);
        }
        else
        {
            sequenceScale.Append(DOTween.To(() => transform.localScale, x => transform.localScale = x, upScaleV3, UpScaleTime)).SetUpdate(true);
        }

        // With the defaults (UpScaleTime 0, DownScaleTime 0.5), the label snaps to 1.5 and shrinks
        // to 1 over half a second. With both times at zero, it ends at scale 1 at once.
        if (DownScaleTime <= 0)
        {
            transform.localScale = downScaleV3;
        }
        else
        {
            sequenceScale.Append(DOTween.To(() => transform.localScale, x => transform.localScale = x, downScaleV3, DownScaleTime)).SetUpdate(true);
        }
    }

    void Update()
    {
        if (_startedMoving)
        {
            // countdown
            if (_lifeTimeLeft > 0f)
            {
                _lifeTimeLeft -= Time.unscaledDeltaTime;
            }

            // remove
            if (_lifeTimeLeft <= 0f)
            {
                Destroy(gameObject);
            }
        }
    }
}
