/*
 * Story camera that caches its Camera and maps orthographic size to a rate of −1 at
 * MIN_ORTHOGRAPHIC_SIZE and 1 at MAX; 3.45 gives 0, and values are not clamped.
 */
using UnityEngine;

public class BattleFieldCameraStory : BattleFieldCameraBase
{
    public float MIN_ORTHOGRAPHIC_SIZE = 3.2f;
    public float MAX_ORTHOGRAPHIC_SIZE = 3.7f;

    public void Awake()
    {
        _camera = GetComponent<Camera>();
    }

    public override float GetCameraSizeRate()
    {
        float medianValue = (MIN_ORTHOGRAPHIC_SIZE + MAX_ORTHOGRAPHIC_SIZE) / 2f;
        float denom = (MAX_ORTHOGRAPHIC_SIZE - MIN_ORTHOGRAPHIC_SIZE) / 2f;
        return (_camera.orthographicSize - medianValue) / denom;
    }
}
