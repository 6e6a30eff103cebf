/*
 * Moves the idle battle camera along X. In Follow mode it tweens toward a point between the two
 * teams' spearhead units. A mouse or touch press on the visible battlefield, and not on UI,
 * switches to Drag mode, which pans the camera by the pointer's movement; Follow resumes
 * ModeTransitionTime seconds after release. When combat starts, OnBtlMgrAnyStateCombat snaps to
 * the initial zoom and then tweens out to MAX_ORTHOGRAPHIC_SIZE. It also schedules repeated zoom
 * updates driven by the spread of living units. Every zoom change goes through
 * OnZoomSizedReplaced, which recomputes the camera height and re-revises X.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using DG.Tweening;
using System;
using System.Linq;
using Entitas;
using FF.Events;
using UnityEngine.EventSystems;
using FF;

public class BattleFieldCameraIdle : BattleFieldCameraBase, IBtlMgrAnyStateCombatListener, IUnitFocusOnEventHandler, IUnitFocusOffEventHandler
{
	/// <summary>
	/// Seconds without an active drag before Drag mode returns to Follow; SetMode(Drag) copies it
	/// into _modeTransitionRemainTime.
	/// </summary>
	public float ModeTransitionTime = 1.5f;

	private enum Mode
	{
		Follow,
		Drag,
	}

    [Tooltip("줌 기능 사용 여부")]
	public bool TURN_ON_ZOOMING = true;

    [Tooltip("최초 진입시 배율")]
    public float INITIAL_ORTHOGRAPHIC_SIZE = 4.15f;
    [Tooltip("최소 배율 대비 최대 배율의 비례값 (MAX x RATE = MIN)")]
    public float MIN_ORTHOGRAPHIC_SIZE_RATE = 0.6f;
    [Tooltip("최소 배율(가장 멀리 카메라가 잡는 값)")]
    public float MAX_ORTHOGRAPHIC_SIZE = 3.7f; // 낮을수록 가까워짐

	/// <summary>
	/// The delay before the combat-start zoom tween, with the next field as that tween's duration;
	/// their sum also scales the extra follow offset in GetFollowTargetPos.
	/// </summary>
	public float ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME = 1f;
	public float ORTHOGRAPHIC_SIZE_CONTROLL_INITIALIZATION_TIME = 3f;
	private Mode _mode;
	private float _modeTransitionRemainTime;
	private bool _isDragging;
	private Vector3 _oldPos;
	private Vector3 _dragStartPos;
	private float _battlefieldPosX;
	public float FOLLOW_OFFSET = 0.3f;
	/// <summary>
	/// Counts down to zero through SpendTime each frame. While it is positive, GetFollowTargetPos
	/// adds a shrinking extra offset. Example: at combat start it is 4.1, giving 4.1/4 ≈ 1.03 of
	/// _initialFollowOffset.
	/// </summary>
	private float _orthographicSizeControllWaitingTime;
	public const float ORTHOGRAPHIC_SIZE_CONTROLL_DURATION = 3f;

    [Tooltip("카메라 Follow시 걸리는 시간")]
    public float FollowTime = 1f;

    [Tooltip("맨 처음 진입시 카메라 Follow에 걸리는 시간")]
    public float ReadyFollowTime = 5.8f;

	public float FocusTime;

	private int _focusUnitEid;
	/// <summary>
	/// Set to half the view width at combat start.
	/// </summary>
	private float _initialFollowOffset;

	/// <summary>
	/// Builds paused, non-auto-killing tweeners so Follow can retarget and restart them instead of
	/// creating new ones; old ones are killed first because this runs on every enable.
	/// </summary>
	protected override void Initialize()
	{
		base.Initialize();
		_mode = Mode.Follow;

		_camera = GetComponent<Camera>();

		_mainCamera = Camera.main;

		SetScreenSpace(UIBattle.Instance.IdleBattleScreenSpace);

		transform.localPosition = _initialPos;

		_targetPos = _initialPos;
		_followTweener?.Kill();
		_followTweener = transform.DOLocalMoveX(_targetPos.x, FollowTime).SetAutoKill(false);
		_followTweener.Pause();

        _focusPos = _initialPos;
		_focusTweener?.Kill();
		_focusTweener = transform.DOLocalMoveX(_focusPos.x, FocusTime).SetAutoKill(false);
		_focusTweener.Pause();

		OnZoomSizedReplaced();
    }

	public override void SetupBattle(string battleName)
	{
		// Removes the combat listener from whatever context is current before registering again
		// below, so this camera is not registered twice.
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
		// The context or its listener component may be absent, for example before the first setup,
		// so removal happens only when the listener exists.
		if (_battleManagerContext != null && _battleManagerContext.isBtlMgrListenerUI && _battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyStateCombatListener)
		{
			_battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateCombatListener(this,true);
		}
	}

	/// <summary>
	/// Derives the zoom-out limit from the screen-space aspect. An aspect of 1.875 gives ratio 0
	/// and size 3.7; an aspect of 0.94 gives ratio ≈ 0.935, and 3.7 + 0.935 × 1.925 ≈ 5.5.
	/// </summary>
	protected override void UpdateViewPort()
	{
        base.UpdateViewPort();
        UpdateViewSize();

        var rect = _screenSpace.GetComponent<RectTransform>();
        float ratio = (float)MAX_RATIO - rect.rect.width / rect.rect.height;
        MAX_ORTHOGRAPHIC_SIZE = MIN_ORTHO_MAX + ratio * ORTHO_RATE;

        // Re-applies the current position so it is revised against the new view size.
        SetPosition(transform.localPosition);
    }

    /// <summary>
    /// MIN_ORTHO_MAX is the zoom-out size at aspect 1.875 and the reference size for the height
    /// offset in OnZoomSizedReplaced.
    /// </summary>
    private const float MIN_ORTHO_MAX = 3.7f;
    private const float MAX_ORTHO_MAX = 5.5f;
    private const float Y_ADJUST_VAL = 4.35f;
    private const float CAM_YPOS_ADJUST_RATE = 0.63888896f;
    private const float MIN_RATIO = 0.9399478f;
    private const float MAX_RATIO = 1.875f;
    private const float ORTHO_RATE = 1.9250262f;

    /// <summary>
    /// Runs on every enable, so tweeners and position are rebuilt each time; OnDisable undoes the
    /// subscriptions.
    /// </summary>
    void OnEnable()
	{
		GameInst.EventManager.StartListening<IUnitFocusOnEventHandler>(gameObject);
		GameInst.EventManager.StartListening<IUnitFocusOffEventHandler>(gameObject);
		Initialize();
    }

	protected override void OnDisable()
	{
		base.OnDisable();
		GameInst.EventManager.StopListening<IUnitFocusOnEventHandler>(gameObject);
		GameInst.EventManager.StopListening<IUnitFocusOffEventHandler>(gameObject);
		RemoveListeners();

		// Stops these tweens so they stop moving the transform or camera size while the object is
		// disabled.
		_readZoomTweener?.Kill();
		_followTweener?.Kill();
		_orhtohgraphicSizeTween?.Kill();
	}

	/// <summary>
	/// The timer is frozen while a drag is held. When it runs out, the mode goes to Follow. In
	/// skill-tester mode it goes straight back to Drag with a fresh timer, so the camera stays
	/// under pointer control.
	/// </summary>
	private void UpdateModeTransitionRemainTime()
	{
		if (_mode == Mode.Drag && _isDragging == true)
		{
			return;
		}

		if (_modeTransitionRemainTime <= 0)
		{
			return;
		}

		_modeTransitionRemainTime -= Time.deltaTime;
		if (_modeTransitionRemainTime <= 0)
		{
			SetMode(Mode.Follow);

            if (IsSkillTester())
            {
                SetMode(Mode.Drag);
            }
		}
	}

    private bool IsSkillTester()
    {
        return Application.isEditor && Contexts.Meta.LocalConfigService.IsTestModeOn("skillTester");
    }

    /// <summary>
    /// Maps the screen point through this camera into parent space and tests it against a _viewSize
    /// rectangle centred on the camera, so presses outside this camera's view start no drag.
    /// </summary>
    private bool InfiniteCameraCanSeePoint(Vector3 screenPosition)
    {
        Vector3 worldPos = _camera.ScreenToWorldPoint(screenPosition);
        Vector3 localPos = transform.parent.InverseTransformPoint(worldPos);

		var centerPos = transform.localPosition;
        var boundaryRect = new Rect(centerPos.x - _viewSize.x * 0.5f, centerPos.y - _viewSize.y * 0.5f, _viewSize.x, _viewSize.y);
        return boundaryRect.Contains(localPos);
    }

	/// <summary>
	/// Nothing runs until battle setup is finished. Input is read before the mode switch, so a
	/// press switches to Drag and is handled in the same frame.
	/// </summary>
	public void Update()
	{
        if ( !_battleSetupFinished )
            return;            

		UpdateModeTransitionRemainTime();
		SpendTime(ref _orthographicSizeControllWaitingTime, Time.deltaTime);
		HandleInput();

		switch(_mode)
		{
			case Mode.Follow:
				Follow();
				break;
			case Mode.Drag:
				// Any horizontal mouse motion calls Drag, which ignores it unless a press started
				// a drag.
				if (Input.GetAxis("Mouse X") != 0f)
				{
					Drag(Input.mousePosition);
				}
				if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					Drag(Input.GetTouch(0).position);
				}
				break;
		}
    }

    private Tweener _orhtohgraphicSizeTween;
	/// <summary>
	/// Called by name through InvokeRepeating. It sets zoom linearly from the X spread of living
	/// units: min + distance × (max − min)/8, clamped. Example with 3.7 and 0.6: min 2.22, slope
	/// 0.185, a distance of 4 gives 2.96, and 8 or more gives 3.7. With fewer than two living
	/// units, zoom is unchanged.
	/// </summary>
	private void UpdateOrhtohgraphicSizeByUnits()
    {
		if(!TURN_ON_ZOOMING)
		{
			return;
		}

		var sortedUnits = _units.AsEnumerable().Where(unitE => !_battleContext.LogicService.IsBtlObjDead(unitE)).OrderBy(unitE => unitE.position.Value.X);
		var sortedUnitCount = sortedUnits.Count();

		if (sortedUnitCount >= 2)
		{
			var sortedUnitsArray = sortedUnits.ToArray();
			float distance = sortedUnitsArray[sortedUnitCount - 1].position.Value.X - sortedUnitsArray[0].position.Value.X;

			float minOrthographicSize = MAX_ORTHOGRAPHIC_SIZE * MIN_ORTHOGRAPHIC_SIZE_RATE;
			float rate = (MAX_ORTHOGRAPHIC_SIZE - minOrthographicSize) / 8f;
			float current = Math.Min(MAX_ORTHOGRAPHIC_SIZE, Math.Max(minOrthographicSize, distance * rate + minOrthographicSize));

			// Targeted at the camera so ForceKillAllTween can find it; onUpdate keeps height and X
			// in step with each zoom step.
			_orhtohgraphicSizeTween = DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, current, 1.5f).SetTarget(_camera).SetAutoKill(false);

			_orhtohgraphicSizeTween.onUpdate = OnZoomSizedReplaced;

			if (usefollowCurve == true)
			{
				_orhtohgraphicSizeTween.SetEase(followCurve);
			}
			else
			{
				_orhtohgraphicSizeTween.SetEase(Ease.InOutCubic);
			}
		}
    }

	/// <summary>
	/// Only the first touch is read. A press starts a drag only off UI and inside this camera's
	/// view; a release always ends it.
	/// </summary>
	private void HandleInput()
	{
		// Standalone
		if (Input.GetMouseButtonDown(0))
        {
			if (EventSystem.current.IsPointerOverGameObject() == false && InfiniteCameraCanSeePoint(Input.mousePosition))
				StartDrag(Input.mousePosition);
		}
		if (Input.GetMouseButtonUp(0))
        {
            FinishDrag();
		}

        // Touch device
        if (Input.touchCount > 0)
        {
            var touch = Input.GetTouch(0);
            switch(touch.phase)
            {
                case TouchPhase.Began:
                    if (EventSystem.current.IsPointerOverGameObject(touch.fingerId) == false && InfiniteCameraCanSeePoint(touch.position))
                    {
						StartDrag(touch.position);
                    }
                    break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    FinishDrag();
                    break;
            }
        }
    }

    /// <summary>
    /// Decrements toward zero and stops at zero; a value already at or below zero is left alone.
    /// </summary>
    private void SpendTime(ref float time, float deltaTime)
    {
		if (time <= 0)
			return;

		time -= deltaTime;
        if (time <= 0)
        {
            time = 0;
        }
    }

	private void Follow()
	{
		if (_units.count == 0)
		{
			return;
		}

		var spearheadLeft = _battleContext.LogicService.GetSpearheadUnit(GameEnums.TeamType.User, true);
		var spearheadRight = _battleContext.LogicService.GetSpearheadUnit(GameEnums.TeamType.Enemy, true);
		
		if (spearheadLeft == null && spearheadRight == null)
		{
			return;
		}

		Vector3 revisedTargetCameraPos = GetFollowTargetPos();
		// Retargets only when the new X differs from both the current position and the current
		// target, so the tween is not restarted every frame for the same goal.
		if (revisedTargetCameraPos.x != transform.localPosition.x && revisedTargetCameraPos.x != _targetPos.x)
		{
			_targetPos = revisedTargetCameraPos;
			_followTweener.ChangeEndValue(_targetPos, true);
            if (_followTweener.IsPlaying() == false)
            {
				_followTweener.Restart(true);
            }
        }
    }

	/// <summary>
	/// With both spearheads the target is their midpoint, shifted by followOffset toward the enemy
	/// when the user spearhead is not to the right of the enemy one. Example: 0 and 4 with offset
	/// 0.3 give 2.3. With one spearhead its X is used; with none, 0.
	/// </summary>
	private Vector3 GetFollowTargetPos()
	{
		float targetCamPosX = 0;
		float offset = _initialFollowOffset * _orthographicSizeControllWaitingTime / (ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME + ORTHOGRAPHIC_SIZE_CONTROLL_INITIALIZATION_TIME);
		float followOffset = FOLLOW_OFFSET + offset;

		var spearheadLeft = _battleContext.LogicService.GetSpearheadUnit(GameEnums.TeamType.User, true);
		var spearheadRight = _battleContext.LogicService.GetSpearheadUnit(GameEnums.TeamType.Enemy, true);
		if (spearheadLeft != null && spearheadRight != null)
		{
			float distance = Math.Abs(spearheadLeft.battleUnitCameraPosition.Value.X - spearheadRight.battleUnitCameraPosition.Value.X);
			if (spearheadLeft.battleUnitCameraPosition.Value.X <= spearheadRight.battleUnitCameraPosition.Value.X)
			{
				targetCamPosX = spearheadLeft.battleUnitCameraPosition.Value.X + distance / 2f + followOffset;
			}
			else
			{
				targetCamPosX = spearheadRight.battleUnitCameraPosition.Value.X + distance / 2f - followOffset;
			}
		}
		else
		{
			if (spearheadLeft == null && spearheadRight != null)
			{
				targetCamPosX = spearheadRight.battleUnitCameraPosition.Value.X;
			}
			else if (spearheadRight == null && spearheadLeft != null)
			{
				targetCamPosX = spearheadLeft.battleUnitCameraPosition.Value.X;
			}
		}

        return GetRevisedPosition(new Vector3(targetCamPosX, _targetPos.y, _targetPos.z), false);
	}

	/// <summary>
	/// Stores the camera position and the pointer's local position at the press; Drag moves the
	/// camera by the difference between them.
	/// </summary>
	private void StartDrag(Vector3 inputPos)
	{
        _isDragging = true;
		_oldPos = transform.localPosition;
		if (_mainCamera == null)
		{
            _mainCamera = Camera.main;
        }
		_dragStartPos = transform.parent.InverseTransformPoint(_mainCamera.ScreenToWorldPoint(inputPos));
        SetMode(Mode.Drag);
    }
	private void FinishDrag()
	{
		_isDragging = false;
	}

    // Set Camera.position by mouse or touch drag distance
    private void Drag(Vector3 inputPos)
    {
        if (_mode != Mode.Drag)
			return;
            
        if (_isDragging == false)
            return;

        Vector3 worldPos = _mainCamera.ScreenToWorldPoint(inputPos);    // screen to world space
        Vector3 localPos = transform.parent.InverseTransformPoint(worldPos);               // world space to local space
        Vector3 offset = localPos - _dragStartPos;
        // Subtracting the offset moves the camera against the pointer, so the battlefield appears
        // to follow the finger.
        SetPosition(_oldPos - offset);
	}

	/// <summary>
	/// Follow stops the timer and sets _targetPos to the current position, so Follow treats the
	/// next target as new. Drag starts the timer and pauses following so it does not fight the
	/// pointer; killing a running focus sequence also clears the extra follow offset.
	/// </summary>
	private void SetMode(Mode mode)
	{
		_mode = mode;

		switch(mode)
		{
			case Mode.Follow:
				if (_focusTweenerSequence != null)
                {
					_focusTweenerSequence.Kill();
					_focusTweenerSequence = null;
				}
				_modeTransitionRemainTime = 0;
                _targetPos = transform.localPosition;
                break;
			case Mode.Drag:
                if (_focusTweenerSequence != null)
                {
                    _focusTweenerSequence.Kill();
                    _focusTweenerSequence = null;
                    _orthographicSizeControllWaitingTime = 0;
                }
				_modeTransitionRemainTime = ModeTransitionTime;
                _followTweener.Pause();
                break;
		}
	}

	private void SetPosition(Vector3 pos)
	{
		transform.localPosition = GetRevisedPosition(pos,false);
    }

	#region camera

	private enum XPosTweener
    {
	    Follow,
	    Focus,
	}

    private Tweener _xPosTweener;
    private Tweener _yPosTweener;
    private Tweener _zoomTweener;

	public bool usefollowCurve = false;
    public AnimationCurve followCurve;
	private Vector3 _targetPos;
	private Tweener _readZoomTweener;
	private Tweener _followTweener;

    /// <summary>
    /// Kills every DOTween tween whose target is the given camera, which includes both zoom tweens
    /// created here.
    /// </summary>
    public void ForceKillAllTween(Camera camera)
    {
        var tweens = DOTween.TweensByTarget(camera);
        if (tweens != null)
        {
            foreach (var tween in tweens)
            {
                tween.Kill();
            }
        }
    }

    /// <summary>
    /// Ignored in skill-tester mode. The remaining time is seeded 0.1 s longer than delay plus
    /// duration, so the extra follow offset outlasts the zoom-out. The camera snaps to
    /// INITIAL_ORTHOGRAPHIC_SIZE at _minX.
    /// </summary>
    public void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
    {
        if ( IsSkillTester() )
            return;

		_focusReturnPosSet = false;

		ForceKillAllTween(_camera);

        _orthographicSizeControllWaitingTime = (ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME + ORTHOGRAPHIC_SIZE_CONTROLL_INITIALIZATION_TIME) + 0.1f;
        _readZoomTweener = DOTween.To(() => _camera.orthographicSize, x => _camera.orthographicSize = x, MAX_ORTHOGRAPHIC_SIZE, ORTHOGRAPHIC_SIZE_CONTROLL_INITIALIZATION_TIME).SetTarget(_camera).SetDelay(ORTHOGRAPHIC_SIZE_CONTROLL_WAITING_TIME).SetEase(Ease.InOutCubic).SetAutoKill(false);
        _readZoomTweener.onUpdate = OnZoomSizedReplaced;

        SetZoomSize(INITIAL_ORTHOGRAPHIC_SIZE);
		transform.localPosition = new Vector3(_minX, INITIAL_ORTHOGRAPHIC_SIZE, _camera.transform.localPosition.z);

        // Drops the repeating zoom update from an earlier combat, so only one schedule runs.
        CancelInvoke();

        InvokeRepeating("UpdateOrhtohgraphicSizeByUnits", ReadyFollowTime, ORTHOGRAPHIC_SIZE_CONTROLL_DURATION);

        // The next follow restart begins from the snapped position.
        _followTweener.ChangeStartValue(transform.localPosition, -1);
        if (_followTweener.IsPlaying() == true)
            _followTweener.Pause();

        _initialFollowOffset = _viewSize.x / 2f;
        _isFollowAfterReady = true;

        SetMode(Mode.Follow);
    }

	public void SetZoomSize(float size)
	{
		_camera.orthographicSize = size;
        OnZoomSizedReplaced();
    }

    /// <summary>
    /// Height = size + min(0, 0.639 × (3.7 − size)): sizes up to 3.7 give height = size, and 5.5
    /// gives 5.5 − 1.15 ≈ 4.35. If the revised X differs, following is paused so it does not pull
    /// the camera back.
    /// </summary>
    public void OnZoomSizedReplaced()
    {
        UpdateViewSize();
		float ypos = Math.Min(0, CAM_YPOS_ADJUST_RATE * (MIN_ORTHO_MAX - _camera.orthographicSize));
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x, _camera.orthographicSize + ypos, pos.z);

		Vector3 revisedPos = GetRevisedPosition(pos,false);
        if (revisedPos.x != pos.x)
        {
            transform.localPosition = new Vector3(revisedPos.x, _camera.orthographicSize + ypos, pos.z);
            if (_followTweener.IsPlaying() == true)
                _followTweener.Pause();
		}
    }

	/// <summary>
	/// Maps zoom onto −1 at the minimum and 1 at the maximum. Example with 3.7: min 2.22, median
	/// 2.96, half-range 0.74, so size 3.33 gives 0.5.
	/// </summary>
	public override float GetCameraSizeRate()
	{
		float minOrthographicSize = MAX_ORTHOGRAPHIC_SIZE * MIN_ORTHOGRAPHIC_SIZE_RATE;
		float medianValue = (minOrthographicSize + MAX_ORTHOGRAPHIC_SIZE) / 2f;
		float denom = (MAX_ORTHOGRAPHIC_SIZE - minOrthographicSize) / 2f;
		return Math.Min(1f, Math.Max(-1f, (_camera.orthographicSize - medianValue) / denom));
    }

	float _lastOrthoSize;

    private Vector3 _focusPos;
	private Tweener _focusTweener;
    #endregion

    // Focus On / Off related things
    public void OnFocusOnEvent(string battleName, int eid)
	{
		// Focus events received through the OnEnable subscriptions leave the camera unchanged.
		return;
	}

	public void OnFocusOffEvent(string battleName, int eid)
	{
		return;
	}

	private Camera _mainCamera;
    private Sequence _focusTweenerSequence;

    private bool _isFollowAfterReady;
	private bool _focusReturnPosSet;
	private float _focusReturnPosX;
}
