/*
 * Drives an orthographic battle camera through four modes: a scripted intro, following the two
 * front-line units, zooming in on one unit, and user dragging. Battle-manager listeners and unit
 * focus events start the intro, the focus zoom and the end-of-battle focus; Update then reads
 * input and runs the per-mode behaviour each frame. Nearly every move or zoom is a DOTween tween
 * or sequence, and their update callbacks pass the position through GetRevisedPosition to keep the
 * view inside the allowed area. SetMode is the single switch between modes, and each mode pauses
 * or kills the tweens that would fight it.
 */
using GameInst = FF.GameInst;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;
using System.Linq;
using FENVOLIA.Helper;
using FF.Events;
using GameEnums;
using Views.Config;

public class BattleFieldCameraZoom : BattleFieldCameraBase, IBtlMgrAnyStateCombatListener, IBtlMgrAnyStateRestartListener, IBtlMgrAnyStateVictoryListener, IBtlMgrAnyStateDefeatListener, IUnitFocusOnEventHandler, IUnitFocusOffEventHandler
{
    /// <summary>
    /// Camera behaviour states; SetMode owns every transition, and Update only acts on Follow and
    /// Drag, so Intro and Focus are driven entirely by their tween sequences.
    /// </summary>
    private enum Mode
    {
        Intro,
        Follow,
        Focus,
        Drag
    }

    Mode _mode = Mode.Intro;
    /// <summary>
    /// Seconds left before Drag mode falls back to Follow; it does not count down while the pointer
    /// is still held.
    /// </summary>
    float _modeTransitionRemainTime;

    public float ModeTransitionTime = 1.5f;
    [Tooltip("최초 진입시 배율")]
    public float INITIAL_ORTHOGRAPHIC_SIZE = 2.5f;
    [Tooltip("최소 배율 대비 최대 배율의 비례값 (MAX x RATE = MIN)")]
    public float MIN_ORTHOGRAPHIC_SIZE_RATE = 0.6f;
    [Tooltip("최소 배율(가장 멀리 카메라가 잡는 값)")]
    public float MAX_ORTHOGRAPHIC_SIZE = 3.7f;
    public float ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME = 1f;
    public float ORTHOGRAPHIC_SIZE_CONTROLL_INITIALIZATION_TIME = 3f;
    public float FOCUS_ON_DURATION = 0.4f;
    public float FOCUS_ORTHOGRAPHIC_SIZE = 1.5f;
    public float FOCUS_OFF_DURATION = 0.41f;
    [Tooltip("전투 승리/패배시 포커싱에 걸리는 시간")]
    public float FINISH_FOCUS_ON_DURATION = 0.9f;
    [Tooltip("전투 승리/패배시 포커싱 배율")]
    public float FINISH_FOCUS_OTHOGRAPHIC_SIZE = 1.7f;
    /// <summary>
    /// Orthographic size in effect when the first focus began, so focus-off can zoom back to it; -1
    /// means nothing is recorded.
    /// </summary>
    private float _focusOnOrthoSize = -1;
    public float FOLLOW_OFFSET = .3f;

    [Tooltip("카메라 Follow시 걸리는 시간")]
    public float FollowTime = 1.0f;
    [Tooltip("맨 처음 진입시 카메라 Follow에 걸리는 시간")]
    public float ReadyFollowTime = 5.8f;

    public bool enableFocus = true;
    bool _isDragging;
    Vector3 _oldPos;
    Vector3 _dragStartPos;

    float _battlefieldPosX;

    /// <summary>
    /// Counts down in Update; while above zero it adds an extra follow offset that shrinks as the
    /// time runs out.
    /// </summary>
    float _orthographicSizeControllWaitingTime = 0;

    public const float ORTHOGRAPHIC_SIZE_CONTROLL_DURATION = 3f;
    /// <summary>
    /// Entity id of the unit currently zoomed in on; 0 means no unit is focused.
    /// </summary>
    int _focusUnitEid = 0;

    public float FOCUS_OFFSET_X;
    [Tooltip("승/패 결정시 묘비용")]
    public float FOCUS_OFFSET_X_FINISH;
    /// <summary>
    /// Half the view width, captured when combat starts without an intro, and scaled down over time
    /// in GetFollowTargetPos.
    /// </summary>
    float _initialFollowOffset;

    public AnimationCurve focusOnCurve;
    public bool usefocusOnCurve;
    public AnimationCurve focusOffCurve;
    public bool usefocusOffCurve;
    public AnimationCurve followCurve;
    public bool usefollowCurve;
    public AnimationCurve finishFocusCurve;
    public bool useFinishFocusCurve;

    /// <summary>
    /// Last position given to the follow tweener; Follow compares new targets against it to avoid
    /// restarting the tween with the same end value.
    /// </summary>
    Vector3 _targetPos;

    Tweener _readyZoomTweener;
    /// <summary>
    /// One reusable follow tween with auto-kill disabled, so Follow can change its end value and
    /// restart it instead of allocating a new tween each frame.
    /// </summary>
    Tweener _xPosTweener;
    Tweener _orhtohgraphicSizeTween;
    float _lastOrthoSize;

    Sequence _introSequenceXPos;
    Sequence _introSequenceYPos;
    Sequence _introSequenceZoom;
    Sequence _introSequenceControl;

    Camera _mainCamera;
    Sequence _focusTweenerSequence;

    /// <summary>
    /// Set on the first focus and cleared on focus-off or combat start, so chained focus calls all
    /// return to the X the camera had before the first one.
    /// </summary>
    bool _focusReturnPosSet;
    float _focusReturnPosX;

    const float MIN_ORTHO_MAX = 3.7f;
    const float MAX_ORTHO_MAX = 5.5f;
    const float Y_ADJUST_VAL = 4.35f;
    const float CAM_YPOS_ADJUST_RATE = 0.63888896f;
    const float MIN_RATIO = 0.9399478f;
    const float MAX_RATIO = 45f / 24f;
    const float ORTHO_RATE = 1.9250262f;

    private BattleCameraIntroSO _battleCameraIntroSO;

    /// <summary>
    /// Falls back to the idle battle setup when there is no context or no battle name, then places
    /// the camera at its initial position and builds the paused follow tweener before syncing Y to
    /// the zoom.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();

        _mode = Mode.Intro;
        _camera = GetComponent<Camera>();
        _mainCamera = Camera.main;

        string battleName = _battleManagerContext != null && _battleManagerContext.hasBattleName ? _battleManagerContext.battleName.Value : "IdleBattle";

        SetScreenSpace(battleName != "IdleBattle" ? UIBattle.Instance.ScreenSpace : UIBattle.Instance.IdleBattleScreenSpace);
        _battleCameraIntroSO = BattleCameraIntroSO.GetStaticForBattleName(battleName);
        this.transform.localPosition = _initialPos;

        _targetPos = _initialPos;
        _xPosTweener?.Kill();
        _xPosTweener = transform.DOLocalMoveX(_targetPos.x, FollowTime).SetAutoKill(false);
        _xPosTweener.Pause();

        OnZoomSizedReplaced();
    }

    public override void SetupBattle(string battleName)
    {
        // Resetting first removes any listeners left from an earlier battle, so the four
        // registrations below are never doubled.
        ResetBattle();
        base.SetupBattle(battleName);

        _battleManagerContext.btlMgrListenerUIEntity.AddBtlMgrAnyStateCombatListener(this);
        _battleManagerContext.btlMgrListenerUIEntity.AddBtlMgrAnyStateRestartListener(this);
        _battleManagerContext.btlMgrListenerUIEntity.AddBtlMgrAnyStateVictoryListener(this);
        _battleManagerContext.btlMgrListenerUIEntity.AddBtlMgrAnyStateDefeatListener(this);
    }

    protected override void ResetBattle()
    {
        RemoveListeners();
        base.ResetBattle();
    }

    void RemoveListeners()
    {
        // Each removal is guarded by its has-flag, so this can run from both ResetBattle and
        // OnDisable without failing on listeners that were never added.
        if(_battleManagerContext != null && _battleManagerContext.isBtlMgrListenerUI == true)
        {
            if (_battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyStateCombatListener)
            {
                _battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateCombatListener(this);
            }
            if (_battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyStateRestartListener)
            {
                _battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateRestartListener(this);
            }
            if (_battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyStateVictoryListener)
            {
                _battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateVictoryListener(this);
            }
            if (_battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyStateDefeatListener)
            {
                _battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateDefeatListener(this);
            }
        }
    }

    /// <summary>
    /// Recomputes the widest allowed zoom from the screen-space aspect ratio. With a 16:9 rect the
    /// ratio is about 1.778, so rate = 1.875 - 1.778 = 0.097 and MAX_ORTHOGRAPHIC_SIZE becomes 3.7
    /// + 0.097 * 1.925, about 3.89; aspects wider than 1.875 give less than 3.7.
    /// </summary>
    protected override void UpdateViewPort()
    {
        base.UpdateViewPort();
        UpdateViewSize();
        var rect = _screenSpace.GetComponent<RectTransform>();
        var rate = MAX_RATIO - rect.rect.width / rect.rect.height;
        MAX_ORTHOGRAPHIC_SIZE = MIN_ORTHO_MAX + rate * ORTHO_RATE;
        // Re-applies the current position so it is clamped against the new view size.
        SetPosition(transform.localPosition);
    }

    void OnEnable()
    {
        GameInst.EventManager.StartListening<IUnitFocusOnEventHandler>(gameObject);
        GameInst.EventManager.StartListening<IUnitFocusOffEventHandler>(gameObject);
        // Initialize runs on every enable, so re-enabling resets the mode to Intro and the camera
        // to its initial position.
        Initialize();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        GameInst.EventManager.StopListening<IUnitFocusOnEventHandler>(gameObject);
        GameInst.EventManager.StopListening<IUnitFocusOffEventHandler>(gameObject);
        RemoveListeners();
        _readyZoomTweener?.Kill();
        _xPosTweener?.Kill();
        _orhtohgraphicSizeTween?.Kill();
    }

    /// <summary>
    /// Drag mode reverts to Follow ModeTransitionTime seconds after the pointer is released; while
    /// still dragging the timer is frozen, and at zero or below it does nothing.
    /// </summary>
    void UpdateModeTransitionRemainTime()
    {
        if (_mode == Mode.Drag && _isDragging)
            return;

        if (_modeTransitionRemainTime <= 0)
            return;

        _modeTransitionRemainTime -= Time.deltaTime;

        if (_modeTransitionRemainTime <= 0)
            SetMode(Mode.Follow);
    }

    /// <summary>
    /// Converts the screen point into the parent's local space and tests it against a rectangle of
    /// _viewSize centred on the camera's local position, so input outside the camera's own view
    /// cannot start a drag.
    /// </summary>
    bool InfiniteCameraCanSeePoint(Vector3 screenPosition)
    {
        Vector3 posWorld = _camera.ScreenToWorldPoint(screenPosition);
        Vector3 posCamera = transform.parent.InverseTransformPoint(posWorld);

        Vector3 cameraPosition = this.transform.localPosition;
        // camera position corresponds to center of camera view

        Rect viewPort = new Rect
            (
            cameraPosition.x - _viewSize.x * 0.5f,
            cameraPosition.y - _viewSize.y * 0.5f,
            _viewSize.x,
            _viewSize.y
        );

        return viewPort.Contains(posCamera);
    }

    /// <summary>
    /// Nothing runs until battle setup has finished; after that the timers tick, input is read, and
    /// only Follow and Drag have per-frame work.
    /// </summary>
    public void Update()
    {
        if (_battleSetupFinished == false)
            return;

        UpdateModeTransitionRemainTime();
        SpendTime(ref _orthographicSizeControllWaitingTime, Time.deltaTime);

        HandleInput();

        switch (_mode)
        {
            case Mode.Follow:
                Follow();
                break;
            case Mode.Drag:
                // Mouse movement and touch movement are both checked, and Drag itself ignores
                // calls unless a drag is active.
                if (Input.GetAxis("Mouse X") != 0f)
                    Drag(Input.mousePosition);
                if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
                    Drag(Input.GetTouch(0).position);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs on a repeating invoke and sets the zoom to the spread of living units. Sorting by X
    /// ascending puts the largest X in mostLeft and the smallest in mostRight, so unitRangeX is
    /// never negative. With MAX 3.7 and rate 0.6, minSize is 2.22 and the step is 0.185 per unit of
    /// spread: a spread of 4 gives 2.96, and a spread of 8 or more is capped at 3.7.
    /// </summary>
    void UpdateOrhtohgraphicSizeByUnits()
    {
        if (_mode == Mode.Intro || _mode == Mode.Focus)
            return;

        var units = _units.AsEnumerable()
                            .Where(unitE => _battleContext.LogicService.IsBtlObjDead(unitE) == false)
                            .OrderBy(unitE => unitE.position.Value.X);

        var unitCount = units.Count();

        // With fewer than two living units the current zoom is left unchanged.
        if (unitCount >= 2)
        {
            var unitsArr = units.ToArray();

            var mostLeft = unitsArr[unitCount - 1];
            var mostRight = unitsArr[0];

            var unitRangeX = mostLeft.position.Value.X - mostRight.position.Value.X;

            var minSize = MAX_ORTHOGRAPHIC_SIZE * MIN_ORTHOGRAPHIC_SIZE_RATE;
            var rate = (MAX_ORTHOGRAPHIC_SIZE - minSize) / 8f;
            var newOrthographicSize = Math.Min(MAX_ORTHOGRAPHIC_SIZE, Math.Max(minSize, unitRangeX * rate + minSize));

            _orhtohgraphicSizeTween = DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, (float)newOrthographicSize, 1.5f)
                                                 .SetTarget(_camera)
                                                 .SetAutoKill(true);
            // Re-syncs Y and clamps X on each zoom step, because view size changes with
            // orthographic size.
            _orhtohgraphicSizeTween.onUpdate = OnZoomSizedReplaced;
            if (usefollowCurve)
                _orhtohgraphicSizeTween.SetEase(followCurve);
            else
                _orhtohgraphicSizeTween.SetEase(Ease.InOutCubic);
        }
    }

    /// <summary>
    /// A drag starts only when the press is not over a UI element and lands inside the camera view;
    /// any release, or a touch end or cancel, finishes it.
    /// </summary>
    void HandleInput()
    {
        if (Input.GetMouseButtonDown(0) && EventSystem.current.IsPointerOverGameObject() == false && InfiniteCameraCanSeePoint(Input.mousePosition))
            StartDrag(Input.mousePosition);
        if (Input.GetMouseButtonUp(0))
            FinishDrag();
        if (Input.touchCount > 0)
        {
            switch (Input.GetTouch(0).phase)
            {
                case TouchPhase.Began:
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) == false && InfiniteCameraCanSeePoint(Input.GetTouch(0).position))
                        StartDrag(Input.GetTouch(0).position);
                    break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    FinishDrag();
                    break;
            }
        }
    }

    /// <summary>
    /// Counts a timer down by deltaTime and clamps it at 0; a timer already at or below 0 is left
    /// untouched.
    /// </summary>
    void SpendTime(ref float time, float deltaTime)
    {
        if (time <= 0)
            return;

        time = time - deltaTime;

        if (time <= 0)
            time = 0;
    }

    /// <summary>
    /// Retargets the follow tweener when the computed target X differs from both the current X and
    /// the last target; with no units or no spearhead on either side the camera stays put.
    /// </summary>
    void Follow()
    {
        if (_units.count == 0)
            return;

        BattleEntity allySpearheadUnit = _battleContext.LogicService.GetSpearheadUnit(GameEnums.TeamType.User);
        BattleEntity enemySpearheadUnit = _battleContext.LogicService.GetSpearheadUnit(GameEnums.TeamType.Enemy);

        if (allySpearheadUnit == null && enemySpearheadUnit == null)
            return;

        var newPos = GetFollowTargetPos();

        if (newPos.x == transform.localPosition.x || newPos.x == _targetPos.x)
            return;

        _targetPos = newPos;
        // Passing true snaps the tween's start to the current position, so the move always begins
        // from where the camera is now.
        _xPosTweener.ChangeEndValue(_targetPos, true);
        if (_xPosTweener.IsPlaying() == false)
            _xPosTweener.Restart();
    }

    /// <summary>
    /// Aims at the midpoint between the two spearheads, shifted by followOffset toward the side
    /// with the larger X. With the lower spearhead at 2, the higher at 6 and an offset of 0.3, the
    /// distance is 4 and the target is 2 + 2 + 0.3 = 4.3.
    /// </summary>
    Vector3 GetFollowTargetPos()
    {
        float targetXPos = 0f;
        // The extra offset scales with the remaining waiting time. Without an intro it starts at
        // 4.1 / (1 + 3), slightly above the full half view width, and falls to 0 as the timer runs
        // out.
        float offset = _initialFollowOffset * (_orthographicSizeControllWaitingTime / (ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME + ORTHOGRAPHIC_SIZE_CONTROLL_INITIALIZATION_TIME));
        float followOffset = FOLLOW_OFFSET + offset;

        BattleEntity allySpearheadUnit = _battleContext.LogicService.GetSpearheadUnit(GameEnums.TeamType.User);
        BattleEntity enemySpearheadUnit = _battleContext.LogicService.GetSpearheadUnit(GameEnums.TeamType.Enemy);

        if (allySpearheadUnit != null && enemySpearheadUnit != null)
        {
            var distanceBetweenCenter = Math.Abs(allySpearheadUnit.battleUnitCameraPosition.Value.X - enemySpearheadUnit.battleUnitCameraPosition.Value.X);

            if (allySpearheadUnit.battleUnitCameraPosition.Value.X <= enemySpearheadUnit.battleUnitCameraPosition.Value.X)
                targetXPos = allySpearheadUnit.battleUnitCameraPosition.Value.X + distanceBetweenCenter / 2f + followOffset;
            else
                targetXPos = enemySpearheadUnit.battleUnitCameraPosition.Value.X + distanceBetweenCenter / 2f - followOffset;
        }
        else if (allySpearheadUnit == null && enemySpearheadUnit != null)
        {
            targetXPos = enemySpearheadUnit.battleUnitCameraPosition.Value.X;
        }
        else if (enemySpearheadUnit == null && allySpearheadUnit != null)
        {
            targetXPos = allySpearheadUnit.battleUnitCameraPosition.Value.X;
        }
        var retPos = new Vector3(targetXPos, _targetPos.y, _targetPos.z);

        // The result is clamped, so a spearhead near an edge cannot pull the view past the allowed
        // area.
        return GetRevisedPosition(retPos);
    }

    /// <summary>
    /// Drags are refused during Intro and Focus so they cannot interrupt scripted or focus tweens;
    /// otherwise the start camera position and pointer position in parent space are recorded for
    /// Drag.
    /// </summary>
    void StartDrag(Vector3 inputPos)
    {
        if (_mode == Mode.Intro || _mode == Mode.Focus)
            return;

        _isDragging = true;

        _oldPos = transform.localPosition;

        if (_mainCamera == null)
            _mainCamera = Camera.main;

        _dragStartPos = transform.parent.InverseTransformPoint(_mainCamera.ScreenToWorldPoint(inputPos));

        SetMode(Mode.Drag);
    }

    /// <summary>
    /// Ignores null entities, entities without a position, and a repeat request for the unit
    /// already focused.
    /// </summary>
    void SetFocusOn(BattleEntity entity)
    {
        if (entity == null)
            return;

        if (entity.hasPosition == false)
            return;

        if (_focusUnitEid == entity.id.Value)
            return;

        _focusUnitEid = entity.id.Value;

        FocusOn(entity.battleUnitCameraPosition.Value.ToUnityVector(), FOCUS_ON_DURATION, FOCUS_ORTHOGRAPHIC_SIZE, usefocusOnCurve ? focusOnCurve : null, FOCUS_OFFSET_X);
    }

    /// <summary>
    /// Zooms in and pans to focusPos as one sequence. The zoom target is min(current size, MAX /
    /// focusOnSize): with MAX 3.7 and size 1.5 that is about 2.47, so a camera already closer than
    /// that does not zoom back out.
    /// </summary>
    void FocusOn(Vector2 focusPos, float focusOnDuration, float focusOnSize, AnimationCurve curve, float focusOffsetX, float adjustYPos = 0f)
    {
        // Only the first focus in a chain records the return X.
        if (_focusReturnPosSet == false)
        {
            _focusReturnPosSet = true;
            _focusReturnPosX = this.transform.localPosition.x;
        }

        // A running focus sequence is killed so two sequences never drive the camera at once.
        if (_focusTweenerSequence != null)
            _focusTweenerSequence.Kill();

        _focusTweenerSequence = DOTween.Sequence();
        _focusTweenerSequence.SetAutoKill(true);

        var preCheckOrthoSize = Math.Min(_camera.orthographicSize, MAX_ORTHOGRAPHIC_SIZE / focusOnSize);

        var zoomTweener = DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, (float)preCheckOrthoSize, focusOnDuration)
                                  .SetTarget(_camera)
                                  .SetAutoKill(true);

        if (curve != null)
            zoomTweener.SetEase(curve);
        else
            zoomTweener.SetEase(Ease.InOutCubic);

        _focusTweenerSequence.Append(zoomTweener);

        var targetPos = new Vector3(focusPos.x + focusOffsetX, 0, 0);

        var xPosTweener = transform.DOLocalMoveX(targetPos.x, focusOnDuration)
                                   .SetEase(Ease.InOutCubic)
                                   .SetAutoKill(true);
        // The X tween is clamped on every step because the zoom is changing the view size at the
        // same time.
        xPosTweener.onUpdate = () =>
        {
            var currentPosition = this.transform.localPosition;
            var revisedPosition = GetRevisedPosition(currentPosition, true);

            if (revisedPosition.x != currentPosition.x)
            {
                this.transform.localPosition = new Vector3(revisedPosition.x, currentPosition.y, currentPosition.z);
            }
        };
        _focusTweenerSequence.Join(xPosTweener);

        // The target Y sits 1.5 above the focus point plus adjustYPos, clamped between _minY and
        // _maxY.
        var targetYPos = Math.Min(Math.Max(_minY, focusPos.y + 1.5f + adjustYPos), _maxY);

        var yPosTweener = transform.DOLocalMoveY(targetYPos, focusOnDuration)
                                   .SetEase(Ease.InOutCubic)
                                   .SetAutoKill(true);
        yPosTweener.onUpdate = () =>
        {
            var currentPosition = this.transform.localPosition;
            var revisedPosition = GetRevisedPosition(currentPosition, true);

            if (revisedPosition.y != currentPosition.y)
            {
                this.transform.localPosition = new Vector3(currentPosition.x, revisedPosition.y, currentPosition.z);
            }
        };
        _focusTweenerSequence.Join(yPosTweener);

        // Focus mode pauses the follow tween and kills the zoom tweens that would fight this
        // sequence.
        SetMode(Mode.Focus);

        // Only the first focus records the size to restore; it is read here, after the tweens are
        // built.
        if (_focusOnOrthoSize < 0)
        {
            _focusOnOrthoSize = _camera.orthographicSize;
        }
    }

    void FinishDrag()
    {
        _isDragging = false;
    }

    /// <summary>
    /// The pointer's movement since the drag began is subtracted from the starting camera position,
    /// so the scene moves with the pointer; SetPosition then clamps the result.
    /// </summary>
    void Drag(Vector3 inputPos)
    {
        if (_mode != BattleFieldCameraZoom.Mode.Drag)
            return;

        if (_isDragging == false)
            return;

        Vector3 curPos = transform.parent.InverseTransformPoint(_mainCamera.ScreenToWorldPoint(inputPos));

        Vector3 diff = curPos - _dragStartPos;

        SetPosition(_oldPos - diff);
    }

    /// <summary>
    /// Sets the mode and stops the tweens that would conflict with it.
    /// </summary>
    void SetMode(Mode mode)
    {
        _mode = mode;

        switch (mode)
        {
            case Mode.Drag:
                // A drag cancels a running focus, and only in that case also clears the
                // follow-offset waiting time.
                if (_focusTweenerSequence != null)
                {
                    _focusTweenerSequence.Kill();
                    _focusTweenerSequence = null;
                    _orthographicSizeControllWaitingTime = 0;
                }
                _modeTransitionRemainTime = ModeTransitionTime;
                _xPosTweener.Pause();
                break;

            case Mode.Follow:
                if (_focusTweenerSequence != null)
                {
                    _focusTweenerSequence.Kill();
                    _focusTweenerSequence = null;
                }

                // Entering Follow stops every focus and intro sequence and takes the current
                // position as the last target, so the next Follow call retargets from here.
                KillAllSequences();
                _modeTransitionRemainTime = 0;
                _targetPos = transform.localPosition;
                break;

            case Mode.Focus:
                _xPosTweener.Pause();
                _readyZoomTweener?.Kill();
                _orhtohgraphicSizeTween.Kill();
                _modeTransitionRemainTime = 0;
                break;

            default:
                break;
        }
    }

    void SetPosition(Vector3 pos)
    {
        this.transform.localPosition = GetRevisedPosition(pos);
    }

    /// <summary>
    /// Kills every tween whose target is the given camera, which covers the zoom tweens set up with
    /// SetTarget, without completing them, and then the sequences held in fields.
    /// </summary>
    public void ForceKillAllTween(Camera camera)
    {
        var tweens = DG.Tweening.DOTween.TweensByTarget(camera);
        if (tweens != null)
        {
            foreach (var tween in tweens)
                tween.Kill(false);
        }

        KillAllSequences();
    }

    void KillAllSequences()
    {
        _focusTweenerSequence?.Kill();
        _introSequenceXPos?.Kill();
        _introSequenceYPos?.Kill();
        _introSequenceZoom?.Kill();
        _introSequenceControl?.Kill();
    }

    /// <summary>
    /// Resets the camera for a new combat. Y is set to INITIAL_ORTHOGRAPHIC_SIZE, matching
    /// OnZoomSizedReplaced, where Y equals the size whenever the size is 3.7 or less.
    /// </summary>
    public void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
    {
        _focusReturnPosSet = false;
        ForceKillAllTween(_camera);
        SetZoomSize(INITIAL_ORTHOGRAPHIC_SIZE);
        this.transform.localPosition = new Vector3(_minX, INITIAL_ORTHOGRAPHIC_SIZE, _camera.transform.localPosition.z);

        // When an intro config exists, its X, Y and zoom tracks each become a sequence built the
        // same way: SET inserts an instant jump at seq.duration, WAIT appends an interval, and
        // PLAY appends a timed move.
        if (_battleCameraIntroSO != null)
        {
            var seconds = _battleCameraIntroSO.totalLength;

            // The full intro length also becomes the follow-offset waiting time.
            _orthographicSizeControllWaitingTime = seconds;

            _introSequenceXPos = DOTween.Sequence();
            foreach (var seq in _battleCameraIntroSO.xPosSequence)
            {
                switch (seq.Action)
                {
                    case BattleCameraIntroSO.CameraSequence.ActionType.SET:
                        _introSequenceXPos.Insert(seq.duration, transform.DOLocalMoveX(seq.value, 0).OnStart(() =>
                        {
                            this.transform.localPosition = new Vector3(seq.value, this.transform.localPosition.y, this.transform.localPosition.z);
                        })) ;
                        break;

                    case BattleCameraIntroSO.CameraSequence.ActionType.WAIT:
                        _introSequenceXPos.AppendInterval(seq.duration);
                        break;

                    case BattleCameraIntroSO.CameraSequence.ActionType.PLAY:
                        _introSequenceXPos.Append(transform.DOLocalMoveX(seq.value, seq.duration));
                        break;
                }
            }
            // Clamps both axes on every intro step.
            _introSequenceXPos.onUpdate = LimitXYPos;

            _introSequenceYPos = DOTween.Sequence();
            foreach (var seq in _battleCameraIntroSO.yPosSequence)
            {
                switch (seq.Action)
                {
                    case BattleCameraIntroSO.CameraSequence.ActionType.SET:
                        _introSequenceYPos.Insert(seq.duration, transform.DOLocalMoveY(seq.value, 0).OnStart(() =>
                        {
                            this.transform.localPosition = new Vector3(this.transform.localPosition.x, seq.value, this.transform.localPosition.z);
                        }));
                        break;

                    case BattleCameraIntroSO.CameraSequence.ActionType.WAIT:
                        _introSequenceYPos.AppendInterval(seq.duration);
                        break;

                    case BattleCameraIntroSO.CameraSequence.ActionType.PLAY:
                        _introSequenceYPos.Append(transform.DOLocalMoveY(seq.value, seq.duration));
                        break;
                }
            }
            _introSequenceYPos.onUpdate = LimitXYPos;

            _introSequenceZoom = DOTween.Sequence();
            foreach (var seq in _battleCameraIntroSO.zoomSequence)
            {
                switch (seq.Action)
                {
                    case BattleCameraIntroSO.CameraSequence.ActionType.SET:
                        // The zoom value is a multiplier of MAX_ORTHOGRAPHIC_SIZE capped at MAX;
                        // the OnStart callback applies INITIAL_ORTHOGRAPHIC_SIZE through
                        // SetZoomSize.
                        var preZoomSize = Math.Min(MAX_ORTHOGRAPHIC_SIZE, MAX_ORTHOGRAPHIC_SIZE * seq.value);
                        _introSequenceZoom.Insert(seq.duration, DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, (float)preZoomSize, 0)
                                                                        .SetTarget(_camera)
                                                                        .OnStart(() =>
                        {
                            SetZoomSize(INITIAL_ORTHOGRAPHIC_SIZE);
                        }));
                        break;

                    case BattleCameraIntroSO.CameraSequence.ActionType.WAIT:
                        _introSequenceZoom.AppendInterval(seq.duration);
                        break;

                    case BattleCameraIntroSO.CameraSequence.ActionType.PLAY:
                        var zoomSize = Math.Min(MAX_ORTHOGRAPHIC_SIZE, MAX_ORTHOGRAPHIC_SIZE * seq.value);
                        // OnUpdate is chained onto the sequence that Append returns, so the whole
                        // zoom sequence calls OnZoomSizedReplaced on each update.
                        _introSequenceZoom.Append(DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, (float) zoomSize, seq.duration)
                                                                          .SetTarget(_camera)
                                                                          .SetEase(Ease.InOutCubic))
                                                                          .OnUpdate(OnZoomSizedReplaced);
                        break;
                }
            }

            // A separate timer sequence switches to Follow once the intro's total length has
            // passed, whatever the three tracks contain.
            _introSequenceControl = DOTween.Sequence();
            _introSequenceControl.AppendInterval(seconds);
            _introSequenceControl.OnComplete(() =>
            {
                SetMode(Mode.Follow);
            });

            SetMode(Mode.Intro);
        }
        else
        {
            // Without an intro the camera holds for ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME (1 s)
            // and then zooms out to MAX over 3 s; the 0.1 s extra keeps the follow-offset timer
            // running just past that zoom.
            _orthographicSizeControllWaitingTime = ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME + ORTHOGRAPHIC_SIZE_CONTROLL_INITIALIZATION_TIME + 0.1f;
            _readyZoomTweener = DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, (float)MAX_ORTHOGRAPHIC_SIZE, ORTHOGRAPHIC_SIZE_CONTROLL_INITIALIZATION_TIME)
                                  .SetTarget(_camera)
                                  .SetDelay(ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME)
                                  .SetAutoKill(true)
                                  .SetEase(Ease.InOutCubic);
            _readyZoomTweener.onUpdate = OnZoomSizedReplaced;

            CancelInvoke();
            // Unit-based zoom starts after ReadyFollowTime and repeats every 3 seconds;
            // CancelInvoke first prevents stacked repeats across combats.
            InvokeRepeating("UpdateOrhtohgraphicSizeByUnits", ReadyFollowTime, ORTHOGRAPHIC_SIZE_CONTROLL_DURATION);

            // The follow tweener restarts from the combat start position.
            _xPosTweener.ChangeStartValue(this.transform.localPosition);
            if (_xPosTweener.IsPlaying())
                _xPosTweener.Pause();

            _initialFollowOffset = _viewSize.x * 0.5f;

            SetMode(Mode.Follow);
        }
    }

    /// <summary>
    /// Sets the zoom directly and then re-syncs Y and clamps X.
    /// </summary>
    public void SetZoomSize(float size)
    {
        _camera.orthographicSize = size;
        OnZoomSizedReplaced();
    }

    /// <summary>
    /// Rebases Y on the zoom. While the size is 3.7 or less, Y equals the size; above that, Y is
    /// lowered by 0.63888896 for each unit over 3.7, so a size of 4.7 gives Y of about 4.06.
    /// </summary>
    void OnZoomSizedReplaced()
    {
        UpdateViewSize();

        float adjustScale = Math.Min(0, CAM_YPOS_ADJUST_RATE * (MIN_ORTHO_MAX - _camera.orthographicSize));
        var cpos = this.transform.localPosition;
        this.transform.localPosition = new Vector3(cpos.x, _camera.orthographicSize + adjustScale, cpos.z);

        // Clamping uses the position read before Y was changed. If X has to move, the follow tween
        // is paused so it does not pull X back out of range.
        var revisedPosition = GetRevisedPosition(cpos);

        if (revisedPosition.x != cpos.x)
        {
            this.transform.localPosition = new Vector3(revisedPosition.x, _camera.orthographicSize + adjustScale, cpos.z);
            if (_xPosTweener.IsPlaying())
                _xPosTweener.Pause();
        }
    }

    /// <summary>
    /// Refreshes the view size and clamps both axes without rebasing Y.
    /// </summary>
    void OnZoomSizeReplacedNoAdjust()
    {
        UpdateViewSize();
        LimitXYPos();
    }

    /// <summary>
    /// Clamps X and Y to the revised position, keeping Z unchanged.
    /// </summary>
    void LimitXYPos()
    {
        Vector3 currentPosition = this.transform.localPosition;

        float x = currentPosition.x;
        float y = currentPosition.y;
        
        Vector3 revisedPosition = GetRevisedPosition(currentPosition, true);

        if (revisedPosition.x != currentPosition.x)
        {
            x = revisedPosition.x;
        }
        if (revisedPosition.y != currentPosition.y)
        {
            y = revisedPosition.y;
        }
        this.transform.localPosition = new Vector3(x, y, currentPosition.z);
    }

    /// <summary>
    /// Maps the zoom onto [-1, 1], from the minimum to the maximum allowed size. With MAX 3.7 the
    /// range is 2.22 to 3.7 and the midpoint is 2.96, so a size of 3.7 returns 1, 2.96 returns 0,
    /// and anything outside the range is clamped.
    /// </summary>
    public override float GetCameraSizeRate()
    {
        float minSize = MAX_ORTHOGRAPHIC_SIZE * MIN_ORTHOGRAPHIC_SIZE_RATE;

        float mid = (minSize + MAX_ORTHOGRAPHIC_SIZE) / 2;
        float rate = (MAX_ORTHOGRAPHIC_SIZE - minSize) / 2;

        return Math.Min(1f, Math.Max(-1f, (_camera.orthographicSize - mid) / rate));
    }

    /// <summary>
    /// Focuses only on user-team units, and not when focus is disabled or for the
    /// IncidentEssenceBattle battle.
    /// </summary>
    public void OnFocusOnEvent(string battleName, int eid)
    {
        if (enableFocus == false)
            return;

        if (battleName == "IncidentEssenceBattle")
            return;

        var entity = _battleContext.GetEntityWithId(eid);

        if (entity != null && entity.battleTeam.Value == TeamType.User)
        {
            SetFocusOn(entity);
        }
    }

    /// <summary>
    /// Only the unit currently focused can end the focus. The camera zooms back to the recorded
    /// size, lowers Y by the same rule as OnZoomSizedReplaced, returns to the pre-focus X, and goes
    /// back to Follow when the sequence completes.
    /// </summary>
    public void OnFocusOffEvent(string battleName, int eid)
    {
        if (_focusUnitEid != eid)
            return;

        if (battleName == "IncidentEssenceBattle")
            return;

        _focusUnitEid = 0;

        if (_focusTweenerSequence != null)
            _focusTweenerSequence.Kill();

        _focusTweenerSequence = DOTween.Sequence();
        _focusTweenerSequence.SetAutoKill(true)
                             .OnComplete(() =>
                             {
                                 SetMode(Mode.Follow);
                             });

        var zoomTweener = DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, (float)_focusOnOrthoSize, FOCUS_OFF_DURATION)
                                  .SetTarget(_camera)
                                  .SetAutoKill(true);
        if (usefocusOffCurve)
            zoomTweener.SetEase(focusOffCurve);
        else
            zoomTweener.SetEase(Ease.InOutCubic);

        zoomTweener.onUpdate = () =>
        {
            var currentPosition = this.transform.localPosition;
            var revisedPosition = GetRevisedPosition(currentPosition);

            if (revisedPosition.x != currentPosition.x)
            {
                this.transform.localPosition = new Vector3(revisedPosition.x, currentPosition.y, currentPosition.z);
            }
        };

        // Clears the recorded size once the zoom-out finishes, so the next focus records a fresh
        // one.
        zoomTweener.onComplete = () =>
        {
            _focusOnOrthoSize = -1f;
        };

        _focusTweenerSequence.Append(zoomTweener);

        // Despite its name, this is the Y offset for the restored size: 0 at 3.7 or below, and
        // negative above it.
        var preCheckOrthoSize = Math.Min(0, CAM_YPOS_ADJUST_RATE * (MIN_ORTHO_MAX - _focusOnOrthoSize));

        var yPosTweener = transform.DOLocalMoveY(_focusOnOrthoSize + preCheckOrthoSize, FOCUS_OFF_DURATION)
                                   .SetEase(Ease.InOutCubic)
                                   .SetAutoKill(true);
        yPosTweener.onUpdate = () =>
        {
            var currentPosition = this.transform.localPosition;
            var revisedPosition = GetRevisedPosition(currentPosition, true);

            if (revisedPosition.y != currentPosition.y)
            {
                this.transform.localPosition = new Vector3(currentPosition.x, revisedPosition.y, currentPosition.z);
            }
        };

        _focusTweenerSequence.Join(yPosTweener);

        var returnPos = transform.DOLocalMoveX(_focusReturnPosX, FOCUS_OFF_DURATION)
                                 .SetEase(Ease.InOutCubic)
                                 .SetAutoKill(true);
        
        _focusTweenerSequence.Join(returnPos);

        // Cleared now, so a new focus during the zoom-out records the camera's current X as its
        // return point.
        _focusReturnPosSet = false;
    }

    /// <summary>
    /// Focuses on the enemy that died last, the one with the highest dead tick; if no dead enemy
    /// has a tick, the camera is left alone.
    /// </summary>
    public void OnBtlMgrAnyStateVictory(BattleManagerEntity entity)
    {
        var deadEnemies = _units.AsEnumerable().Where((unitE) => (unitE.battleTeam.Value == TeamType.Enemy
                                                                && _battleContext.LogicService.IsBtlObjDead(unitE)
                                                                && unitE.hasBattleUnitDeadTick));

        if (deadEnemies.Count() == 0)
            return;

        var lastDeadUnitE = deadEnemies.OrderByDescending((unitE) => unitE.battleUnitDeadTick.Value)
                                      .First();

        FocusOn(lastDeadUnitE.battleUnitCameraPosition.Value.ToUnityVector(), FINISH_FOCUS_ON_DURATION, FINISH_FOCUS_OTHOGRAPHIC_SIZE, useFinishFocusCurve ? finishFocusCurve : null, FOCUS_OFFSET_X_FINISH);
    }

    /// <summary>
    /// Mirrors the victory handler for the last ally to die.
    /// </summary>
    public void OnBtlMgrAnyStateDefeat(BattleManagerEntity entity)
    {
        var deadAllies = _units.AsEnumerable().Where((unitE) => (unitE.battleTeam.Value == TeamType.User
                                                                &&_battleContext.LogicService.IsBtlObjDead(unitE)
                                                                && unitE.hasBattleUnitDeadTick));

        if (deadAllies.Count() == 0)
            return;

        var lastDeadUnitE = deadAllies.OrderByDescending((unitE) => unitE.battleUnitDeadTick.Value)
                                      .First();

        FocusOn(lastDeadUnitE.battleUnitCameraPosition.Value.ToUnityVector(), FINISH_FOCUS_ON_DURATION, FINISH_FOCUS_OTHOGRAPHIC_SIZE, useFinishFocusCurve ? finishFocusCurve : null, FOCUS_OFFSET_X_FINISH);
    }

    /// <summary>
    /// Stops the intro and focus sequences; the mode and other tweens are left as they are.
    /// </summary>
    public void OnBtlMgrAnyStateRestart(BattleManagerEntity entity)
    {
        KillAllSequences();
    }
}
