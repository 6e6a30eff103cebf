/*
 * Moves a projectile linearly to a local destination with DOTween while spinning it, and tracks
 * the remaining flight time so the destination can be retargeted mid-flight. Pause, resume, reset
 * and destroy act on both tweens.
 */
using DG.Tweening;
using UnityEngine;

public class DirectProjectileComp : MonoBehaviour
{
    private Tweener _moveTweener;
    private Tweener _rotateTweener;
    private float _flyingTime;
    private float _spinSpeed;

    void OnDestroy()
    {
        _moveTweener?.Kill();
        _rotateTweener?.Kill();
    }

    public void SetInitialValue(Vector2 destPos, float flyingTime, float spinSpeed = 0f)
    {
        _flyingTime = flyingTime;
        // Z is kept from the current local position, so only X and Y change.
        _moveTweener = transform.DOLocalMove(new Vector3(destPos.x, destPos.y, transform.localPosition.z), flyingTime).SetAutoKill(true).SetEase(Ease.Linear);
        // spinSpeed counts full turns over the flight: a value of 2 gives a 720-degree Z rotation,
        // which FastBeyond360 keeps rather than wrapping.
        _rotateTweener = transform.DOLocalRotate(new Vector3(0, 0, 360 * spinSpeed), flyingTime, RotateMode.FastBeyond360);
    }

    public void Reset()
    {
        _flyingTime = 0f;
        _moveTweener?.Kill();
        _rotateTweener?.Kill();
    }

    public void Pause()
    {
        _moveTweener?.Pause();
        _rotateTweener?.Pause();
    }

    public void Unpause()
    {
        _moveTweener?.Play();
        _rotateTweener?.Play();
    }

    void UpdateTime(float deltaTime)
    {
        if (_flyingTime > 0f)
        {
            _flyingTime -= deltaTime;
        }
    }

    void ChangeDestPos(Vector2 newDestPos)
    {
        if (_flyingTime > 0f)
        {
            // Retargets the running move tween over the remaining flight time, starting from the
            // current position.
            _moveTweener.ChangeEndValue(new Vector3(newDestPos.x, newDestPos.y, transform.localPosition.z), _flyingTime, true);
        }
    }

    public void UpdatePosition(float deltaTime)
    {
        UpdateTime(deltaTime);
        return;
    }

    public void UpdatePosition(Vector2 newDestPos, float deltaTime)
    {
        UpdateTime(deltaTime);
        ChangeDestPos(newDestPos);
        return;
    }
}
