/*
 * Base for a camera over a battle field 16 wide and 10 high. Subclasses size the camera, and this
 * class binds it to one named battle's contexts and unit group. It clamps the camera's position so
 * the view stays inside the field, and it fits the viewport to the vertical span of a screen-space
 * safe area. SetupBattle fetches the contexts and then runs Initialize, which takes a clamped
 * start position from the origin when none is stored. The clamp bounds come from UpdateViewSize,
 * so that must run after the orthographic size changes and before positions are revised, or every
 * bound is zero.
 */
using UnityEngine;
using Entitas;

public abstract class BattleFieldCameraBase : MonoBehaviour
{
    /// <summary>
    /// Scales half the view height in the vertical bounds: with 0.6 and a view 6 high, _minY = 6 *
    /// 0.5 * 0.6 = 1.8 and _maxY = 10 - 1.8 = 8.2, so the view may reach past the field's top and
    /// bottom.
    /// </summary>
    public float yLimitRate = 0.6f;

    public const float BATTLE_FIELD_WIDTH = 16f;
    public const float BATTLE_FIELD_HEIGHT = 10f;
    public const float BATTLE_FIELD_CENTER_X = 8f;
    public const float BATTLE_FIELD_CENTER_Y = 3.5f;

    protected Camera _camera;
    protected UIScreenSpace _screenSpace;

    protected BattleContext _battleContext;
    protected BattleManagerContext _battleManagerContext;
    protected IGroup<BattleEntity> _units;
    protected Vector2 _viewSize;
    protected float _minX, _maxX;
    protected float _minY, _maxY;
    protected Vector3 _initialPos;
    protected bool _battleSetupFinished;

    public abstract float GetCameraSizeRate();

    protected virtual void Initialize()
    {
        // A zero vector counts as unset, so a position stored earlier is kept on later setups,
        // while a stored position of exactly the origin is computed again.
        if (_initialPos == default(Vector3))
        {
            _initialPos = GetRevisedPosition(new Vector3(0f, 0f, 0f));
        }
    }

    public virtual void SetupBattle(string battleName)
    {
        _battleContext = Contexts.Battle(battleName);
        _battleManagerContext = Contexts.BattleManager(battleName);
        _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        _battleSetupFinished = true;

        Initialize();
    }
    
    protected virtual void ResetBattle()
    {
        _battleContext = null;
        _battleManagerContext = null;
        _units = null;
        _battleSetupFinished = false;
    }
    
    /// <summary>
    /// Clamps x into [_minX, _maxX]. The y value comes from pos and is clamped only when reviseY is
    /// set; otherwise the current local y is kept. The z value is always the current local z.
    /// Example: a view 8 wide gives bounds 4..12, so x = 14 becomes 12.
    /// </summary>
    protected Vector3 GetRevisedPosition(Vector3 pos, bool reviseY = false)
    {
        float newX = pos.x;
        if (newX > _maxX)
        {
            newX = _maxX;
        }
        else if (newX < _minX)
        {
            newX = _minX;
        }
        Vector3 cur = transform.localPosition;
        float newY = cur.y;
        if (reviseY)
        {
            newY = pos.y;
            if (newY > _maxY)
            {
                newY = _maxY;
            }
            else if (newY < _minY)
            {
                newY = _minY;
            }
        }

        return new Vector3(newX, newY, cur.z);
    }

    public void SetScreenSpace(UIScreenSpace value)
    {
        // Unsubscribes from the previous screen space first, so a replaced one no longer drives
        // this camera.
        if (_screenSpace != null)
        {
            _screenSpace.TransformChangedEvent -= OnScreenSpaceTransformChangedEvent;
        }
        _screenSpace = value;
        _screenSpace.TransformChangedEvent += OnScreenSpaceTransformChangedEvent;

        UpdateViewPort();
    }
    
    void OnScreenSpaceTransformChangedEvent(object sender, System.EventArgs args)
    {
        // Transform changes that arrive while the component is inactive are ignored.
        if (!isActiveAndEnabled)
        {
            return;
        }

        UpdateViewPort();
    }

    protected virtual void OnDisable()
    {
        // Unsubscribes, so a disabled camera stops receiving the screen space's transform changes.
        if (_screenSpace != null)
        {
            _screenSpace.TransformChangedEvent -= OnScreenSpaceTransformChangedEvent;
        }
    }
    
    /// <summary>
    /// 세이프 영역의 세로 범위에 맞춰 카메라 rect를 조정한다.
    /// </summary>
    protected virtual void UpdateViewPort()
    {
        RectTransform safeArea = _screenSpace.GetComponent<RectTransform>();
        Vector3[] corners = new Vector3[4];
        safeArea.GetWorldCorners(corners);

        // GetWorldCorners orders the corners bottom-left, top-left, top-right, bottom-right, so
        // corners[1] is the top-left and corners[3] the bottom-right. A null camera converts them
        // as for an overlay canvas.
        Vector2 safeAreaLeftDownScreenPoint = RectTransformUtility.WorldToScreenPoint(null, corners[1]);
        Vector2 safeAreaRightDownScreenPoint = RectTransformUtility.WorldToScreenPoint(null, corners[3]);
        
        // The rect spans the full width and starts at the safe area's bottom edge, in normalized
        // height. Example: on a screen 1000 high, a bottom at 50 and a top at 950 give y = 0.05
        // and height 0.9.
        _camera.rect = new Rect(0f, safeAreaRightDownScreenPoint.y / Screen.height, 1f, System.Math.Abs(safeAreaLeftDownScreenPoint.y - safeAreaRightDownScreenPoint.y) / Screen.height);
    }

    protected void UpdateViewSize()
    {
        // Orthographic size is half the visible height. Example: size 3 with aspect 16/9 gives a
        // view 6 by about 10.67, so the x bounds run from about 5.33 to 10.67.
        _viewSize.y = _camera.orthographicSize * 2f;
        _viewSize.x = _viewSize.y * _camera.aspect;
        _minX = _viewSize.x * 0.5f;
        _maxX = BATTLE_FIELD_WIDTH - _viewSize.x * 0.5f;
        _minY = _viewSize.y * 0.5f * yLimitRate;
        _maxY = BATTLE_FIELD_HEIGHT - _viewSize.y * 0.5f * yLimitRate;
    }
}
