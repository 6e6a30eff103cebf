/*
 * Drives the battlefield camera in one of two modes: tweening after the foremost in-combat unit,
 * or moving with a mouse or touch drag. Initialize runs on every enable, picking the screen space
 * and fixed zoom and building one reusable, paused position tween that Follow later retargets.
 * Update does nothing until the base class reports the battle set up. It then turns pointer input
 * into drag start and end, and runs the current mode. After a drag is released, a countdown
 * returns the camera to follow mode. A combat-state event from the battle manager snaps the camera
 * back to its origin.
 */
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;
using DG.Tweening;

/// <summary>
/// 拖拽模式为点住拖动镜头视野，在出战单位超出镜头视野后，会以出战单位中最靠前的单位为主导进行跟随，该单位可以在镜头视野中左右突进，而不必始终保持在镜头水平中心。
/// </summary>
public class BattleFieldCameraFollow : BattleFieldCameraBase, IBtlMgrAnyStateCombatListener
{
    enum Mode
    {
        Follow,
        Drag
    }
    private Mode _mode;
    /// <summary>
    /// Seconds a released drag stays in drag mode before follow resumes; the countdown pauses while
    /// the pointer is held.
    /// </summary>
    public float ModeTransitionTime;
    private float _modeTransitionRemainTime;

    private bool _isDragging;
    /// <summary>
    /// Camera local position when the drag began; each drag frame offsets from this rather than
    /// from the previous frame.
    /// </summary>
    private Vector3 _oldPos;
    private Vector3 _dragStartPos;

    public float FollowTime;
    private float _battlefieldPosX;
    private Vector3 _targetPos;
    /// <summary>
    /// Created once with auto-kill off, so Follow can keep restarting it with new end values
    /// instead of allocating tweens.
    /// </summary>
    private Tweener _followTweener;

    private Camera _mainCamera;

    private BattleManagerEntity _btlMgrListenerE;
    protected override void Initialize()
    {
        base.Initialize();
        _mode = Mode.Follow;
        _camera = GetComponent<Camera>();
        _mainCamera = Camera.main;
        const string idleBattleName = "IdleBattle";
        // With no battle manager context or no battle name, the idle battle's screen space is
        // used.
        var battleName = _battleManagerContext == null || !_battleManagerContext.hasBattleName
            ? idleBattleName
            : _battleManagerContext.battleName.Value;
        SetScreenSpace(battleName == idleBattleName
            ? UIBattle.Instance.IdleBattleScreenSpace
            : UIBattle.Instance.ScreenSpace);
        UpdateViewSize();

        _camera.orthographicSize = 4.15f;
        transform.localPosition = _initialPos;
        _targetPos = _initialPos;
        // Re-enabling calls Initialize again, so any earlier tween is killed before a new paused
        // one replaces it.
        _followTweener?.Kill();
        _followTweener = transform.DOLocalMove(_targetPos, FollowTime).SetAutoKill(false);
        _followTweener.Pause();
    }

    private void OnEnable()
    {
        Initialize();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        RemoveListeners();
        _followTweener?.Kill();
    }

    public override void SetupBattle(string battleName)
    {
        // Unregisters the listener before base setup so a repeated setup does not register this
        // camera twice.
        ResetBattle();
        base.SetupBattle(battleName);
        _battleManagerContext.btlMgrListenerUIEntity.AddBtlMgrAnyStateCombatListener(this);
    }

    protected override void ResetBattle()
    {
        RemoveListeners();
        base.ResetBattle();
    }

    private void RemoveListeners()
    {
        if (_battleManagerContext != null
            && _battleManagerContext.isBtlMgrListenerUI
            && _battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyStateCombatListener)
        {
            _battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateCombatListener(this);
        }
    }

    /// <summary>
    /// True when at least one unit of the team is in combat; units without a team component never
    /// count.
    /// </summary>
    private bool IsUnitExist(GameEnums.TeamType teamType)
    {
        foreach (var unit in _units)
        {
            if (unit.hasBattleTeam && unit.battleTeam.Value == teamType)
            {
                if (_battleContext.LogicService.IsBtlUnitInCombat(unit))
                {
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// For User the start value is _battlefieldPosX and the largest X wins; for Enemy it starts at
    /// 16 and the smallest wins. The test reads position.X, but the stored value is
    /// battleUnitCameraPosition.X. Example with matching values: User from 0, units at 3 then 5
    /// gives 3, then 5; Enemy from 16, units at 12 then 10 gives 10.
    /// </summary>
    private float GetSpearheadPositionX(GameEnums.TeamType teamType)
    {
        var result = 0f;
        switch (teamType)
        {
            case GameEnums.TeamType.User:
                result = _battlefieldPosX;
                break;
            case GameEnums.TeamType.Enemy:
                result = 16f;
                break;
        }

        foreach (var unit in _units)
        {
            // A unit that has no team component is not filtered out here.
            if (unit.hasBattleTeam && unit.battleTeam.Value != teamType)
            {
                continue;
            }

            if (!_battleContext.LogicService.IsBtlUnitInCombat(unit))
            {
                continue;
            }

            switch (teamType)
            {
                case GameEnums.TeamType.User:
                    if (result < unit.position.Value.X)
                    {
                        result = unit.battleUnitCameraPosition.Value.X;
                    }

                    break;
                case GameEnums.TeamType.Enemy:
                    if (result > unit.position.Value.X)
                    {
                        result = unit.battleUnitCameraPosition.Value.X;
                    }

                    break;
                // This continue applies to the foreach, skipping the unit for any other team type.
                default:
                    continue;
            }
        }

        return result;
    }

    private void UpdateModeTransitionRemainTime()
    {
        if (_mode != Mode.Drag) return;
        if (_isDragging) return;
        if (_modeTransitionRemainTime <= 0f) return;
        _modeTransitionRemainTime -= Time.deltaTime;
        if (_modeTransitionRemainTime <= 0f)
        {
            SetMode(Mode.Follow);

            // In the editor with the skillTester test mode on, drag mode is entered again at once,
            // which restarts the countdown and keeps the camera draggable.
            if (Application.isEditor && Contexts.Meta.LocalConfigService.IsTestModeOn("skillTester"))
            {
                SetMode(Mode.Drag);
            }
        }
    }

    /// <summary>
    /// Maps the screen point into the parent's local space, then tests it against a _viewSize
    /// rectangle centred on the camera. A drag therefore only starts on the area this camera shows.
    /// </summary>
    private bool InfiniteCameraCanSeePoint(Vector3 screenPosition)
    {
        var worldPosition = _camera.ScreenToWorldPoint(screenPosition);
        var localPosition = transform.parent.InverseTransformPoint(worldPosition);
        var centerOfInfiniteScene = transform.localPosition;
        return new Rect(
            centerOfInfiniteScene.x - _viewSize.x * 0.5f,
            centerOfInfiniteScene.y - _viewSize.y * 0.5f,
            _viewSize.x,
            _viewSize.y).Contains(localPosition);
    }

    public void Update()
    {
        if (!_battleSetupFinished)
        {
            return;
        }

        UpdateModeTransitionRemainTime();
        UpdateViewSize();
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!EventSystem.current.IsPointerOverGameObject())
                {
                    if (InfiniteCameraCanSeePoint(Input.mousePosition))
                    {
                        StartDrag(Input.mousePosition);
                    }
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                FinishDrag();
            }

            // Only the first touch is read; a second finger neither starts nor moves a drag.
            if (Input.touchCount > 0)
            {
                var touch = Input.GetTouch(0);
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                        {
                            if (InfiniteCameraCanSeePoint(Input.GetTouch(0).position))
                            {
                                StartDrag(Input.GetTouch(0).position);
                            }
                        }

                        break;
                    case TouchPhase.Stationary:
                        break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        FinishDrag();
                        break;
                }
            }

            switch (_mode)
            {
                case Mode.Follow:
                    Follow();
                    break;
                case Mode.Drag:
                    // Mouse X is nonzero only when the mouse moved this frame, so a still pointer
                    // leaves the camera in place.
                    if (Input.GetAxis("Mouse X") != 0)
                    {
                        Drag(Input.mousePosition);
                    }

                    if (Input.touchCount > 0)
                    {
                        var touch = Input.GetTouch(0);
                        if (Input.GetTouch(0).phase == TouchPhase.Moved)
                        {
                            Drag(Input.GetTouch(0).position);
                        }
                    }

                    break;
            }
        }
    }

    private void Follow()
    {
        // With no units there is no spearhead, so the camera holds its position.
        if (_units.count == 0) return;
        var posX = 0f;
        // The user side leads whenever any of its units is in combat; otherwise the enemy front
        // line sets the target.
        if (IsUnitExist(GameEnums.TeamType.User))
        {
            posX = GetSpearheadPositionX(GameEnums.TeamType.User);
        }
        else
        {
            posX = GetSpearheadPositionX(GameEnums.TeamType.Enemy);
        }

        var targetPosition =
            GetRevisedPosition(new Vector3(posX, _targetPos.y, _targetPos.z));

        // Skips retargeting when the camera is already there or already heading there; otherwise
        // the tween would restart every frame and never finish.
        if (targetPosition.x == transform.localPosition.x || targetPosition.x == _targetPos.x)
        {
            return;
        }

        _targetPos = targetPosition;
        // Passing true also resets the start value to the current position, so the restarted tween
        // begins where the camera is.
        _followTweener.ChangeEndValue(_targetPos, true).Restart();
    }

    private void StartDrag(Vector3 inputPos)
    {
        _isDragging = true;
        _oldPos = transform.localPosition;
        if (_mainCamera == null)
        {
            _mainCamera = Camera.main;
        }

        // Converts the pointer to the parent's local space so it can be compared with later
        // pointer points in Drag.
        _dragStartPos = transform.parent.InverseTransformPoint(_mainCamera.ScreenToWorldPoint(inputPos));
        SetMode(Mode.Drag);
    }

    private void FinishDrag()
    {
        _isDragging = false;
    }

    private void Drag(Vector3 inputPos)
    {
        if (_mode != Mode.Drag)
        {
            return;
        }

        if (!_isDragging)
        {
            return;
        }

        // The camera moves opposite to the pointer delta, so the scene follows the finger.
        // Example: the pointer moves +2 in X from the start, so the camera goes to _oldPos.x − 2.
        var delta =
            transform.parent.InverseTransformPoint(_mainCamera.ScreenToWorldPoint(inputPos)) -
            _dragStartPos;
        SetPosition(_oldPos - delta);
    }

    private void SetMode(Mode mode)
    {
        _mode = mode;
        switch (mode)
        {
            case Mode.Follow:
                _modeTransitionRemainTime = 0f;
                // Resetting the target to the current position makes Follow's equality check start
                // from where the drag left the camera.
                _targetPos = transform.localPosition;
                break;
            case Mode.Drag:
                _modeTransitionRemainTime = ModeTransitionTime;
                // Pausing stops the follow tween from fighting the positions Drag sets by hand.
                _followTweener.Pause();
                break;
        }
    }

    private void SetPosition(Vector3 pos)
    {
        transform.localPosition = GetRevisedPosition(pos);
    }

    public void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
    {
        // The origin still passes through GetRevisedPosition, so the final position may differ
        // from zero.
        SetPosition(new Vector3(0, 0, 0));

        // Keeps the tween's start in step with the snapped position, so a later Restart does not
        // jump back to the old start.
        _followTweener.ChangeStartValue(transform.localPosition);
    }

    public override float GetCameraSizeRate()
    {
        // Always reports a rate of zero, whatever the base class would compute.
        return 0f;
    }
}
