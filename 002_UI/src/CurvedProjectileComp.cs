/*
 * Moves a projectile in a straight line from a start point to a destination, adding a curve-shaped
 * height offset and optional spin. Motion comes from UpdatePosition ticks after SetInitialValue.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurvedProjectileComp : MonoBehaviour
{
    public AnimationCurve Curve;
    public List<AnimationCurve> Curves;

    public float FlyingTimeLeft
    {
        get { return _flyingTimeLeft; }
    }
    private float _flyingTime;
    private float _flyingTimeLeft;
    private Vector2 _startPos;
    private float _maxHeight;
    private float _spinSpeed;

    // Use this for initialization
    void Awake()
    {
        if (Curves != null && Curves.Count > 0)
        {
            // The integer Range excludes its upper bound, so with 2 curves it picks 0, 1 or 2; a
            // pick of 0 keeps the inspector Curve.
            int range = Random.Range(0, Curves.Count + 1);
            if (range > 0)
            {
                Curve = Curves[range - 1];
            }
        }
    }

    public void SetInitialValue(Vector2 startPos, float maxHeight, float flyingTime, float spinSpeed = 0.0f)
    {
        _startPos = startPos;
        _maxHeight = maxHeight;
        _flyingTimeLeft = _flyingTime = flyingTime;
        _spinSpeed = spinSpeed;

        transform.localPosition = _startPos;
    }

    public void UpdatePosition(Vector2 destPos, float deltaTime)
    {
        if (_flyingTimeLeft > 0.0f)
        {
            _flyingTimeLeft -= deltaTime;
            // This is progress from 0 to 1. With a 2 s flying time and 0.5 s elapsed, lerp is 0.25
            // and height is Curve(0.25) times maxHeight.
            float lerp = ((_flyingTime - _flyingTimeLeft) / _flyingTime);
            float height = Curve.Evaluate(lerp) * _maxHeight;

            transform.localPosition = Vector2.Lerp(_startPos, destPos, lerp) + new Vector2(0.0f, height);
            transform.Rotate(0.0f, 0.0f, 360.0f * _spinSpeed * deltaTime);
        }
    }
}
