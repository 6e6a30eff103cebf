/*
 * Animates a battle drop item as a timed sequence driven from Update with battle delta time. It
 * waits out the show delay while hidden. It then becomes visible and moves along the ground from
 * its start point to a landing point, while a curved projectile component carries its height
 * offset down from the starting height. Finally it waits the stay time and then the box-effect
 * delay, calling the subclass hooks at the end of each. Subclasses supply the movement asset and
 * those two hooks. SetEntity caches the components and fills the delays, and until it runs Update
 * does nothing because every delay is zero.
 */
using System;
using DG.Tweening;
using Entitas;
using UI.UnitCard;
using UnityEngine;
using Views;
using Views.Components;
using Views.Config;

public abstract class DropMovementViewBase : BattleViewBase, IEntityView
{
    protected EntityLinkerComp _entityLinkerComp;
    protected VisibleComp _visibleComp;
    protected CurvedProjectileComp _curvedPrjtComp;

    /// <summary>
    /// These count down in the order _showDelay, _appearDelay, _stopDelay, _boxEffDelay, and each
    /// phase starts only when all the earlier ones are at or below zero.
    /// </summary>
    float _showDelay;
    float _appearDelay;
    float _stopDelay;
    protected float _boxEffDelay;
    
    /// <summary>
    /// Foot positions are the ground path moved by the tween; curve positions are the height offset
    /// given to the curved projectile component, from the start height down to zero.
    /// </summary>
    Vector2 _startFootPos;
    Vector2 _destFootPos;
    Vector2 _startCurvePos;
    Vector2 _destCurvePos;
    bool _moveLeft;

    Tweener _tweener;

    protected abstract BattleDropMovementSO GetMovementSO();
    protected abstract void OnStopDelahFinished();
    protected abstract void OnFinishedMovement();

    public event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;

    void CacheComponents()
    {
        _entityLinkerComp = GetComponent<EntityLinkerComp>();
        _visibleComp = GetComponent<VisibleComp>();
        _curvedPrjtComp = GetComponentInChildren<CurvedProjectileComp>();
    }

    public void Dispose()
    {
        _visibleComp.Visible = false;
    }

    void Update()
    {
        if (_showDelay > 0f)
        {
            // When the show delay crosses zero, the drop appears in that same frame and the appear
            // phase begins the next frame.
            _showDelay -= GetBattleDeltaTime();
            if (_showDelay <= 0f)
            {
                ShowDrop();
            }
        }
        else if (_appearDelay > 0f)
        {
            _appearDelay -= GetBattleDeltaTime();
            // The appear countdown and the curve both use this frame's battle delta, while the
            // tween moves the ground position over the same appear time.
            _curvedPrjtComp.UpdatePosition(_destCurvePos, GetBattleDeltaTime());
        }
        else if (_stopDelay > 0f)
        {
            _stopDelay -= GetBattleDeltaTime();
            if (_stopDelay <= 0f)
            {
                OnStopDelahFinished();
            }
        }
        else if (_boxEffDelay > 0f)
        {
            _boxEffDelay -= GetBattleDeltaTime();
            if (_boxEffDelay <= 0f)
            {
                OnFinishedMovement();
            }
        }
    }

    void ShowDrop()
    {
        BattleContext battleCtx = Contexts.Battle(_battleName);
        // Returns before showing when the battle context is gone.
        if (battleCtx == null)
            return;
        
        var moveSO = GetMovementSO();


        //  장대한 도약 ---o
        _visibleComp.Visible = true;
        // The curve is given the same appear time that sets the tween's duration below.
        _curvedPrjtComp.SetInitialValue(_startCurvePos, moveSO.DropAppearHeight, _appearDelay, 0f);
        transform.localPosition = _startFootPos;

        // Linear ease with auto-kill; the handle is kept so pause, unpause and Reset can reach the
        // tween.
        _tweener = transform
            .DOLocalMove(new Vector3(_destFootPos.x, _destFootPos.y, transform.localPosition.z), _appearDelay)
            .SetAutoKill()
            .SetEase(Ease.Linear);
    }

    /// <summary>
    /// Links the drop entity and lays out its motion: after the drop's show delay it flies from
    /// the dropping unit's body height, a random distance to a random side, lands for the
    /// movement's stay time and then waits for the box effect.
    /// </summary>
    public virtual void SetEntity(IEntity entity)
    {
        CacheComponents();
        var battleEntity = (BattleEntity)entity;
        _entityLinkerComp.Link(entity);
        InitializeBattleView(battleEntity.contextInfo.name);
        // Registers for pause and unpause so the tween follows the battle manager; Reset removes
        // both listeners.
        _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
        _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
        // Destroying the entity then raises EntityDestroyedEvent with this view's game object.
        entity.OnDestroyEntity += EntityOnDestroyEntity;

        var dropItem = battleEntity.battleDropItem;
        var moveSO = GetMovementSO();
        _visibleComp.Visible = false;
        _showDelay = dropItem.ShowDelay;
        _appearDelay = moveSO.DropAppearTime;
        _stopDelay = moveSO.DropStayTime;
        // Random.value lies in [0, 1], so each side is picked about half the time.
        _moveLeft = UnityEngine.Random.value < 0.5f;

        _startFootPos = FENVOLIA.Helper.Extensions.ToUnityVector(dropItem.Position);
        // Example: a start of (5, 2) with distances 1.5 and 0.5, moving left, lands at (3.5, 1.5).
        // The y value always goes down by the Y distance.
        _destFootPos = _startFootPos + new Vector2((_moveLeft ? -1f : 1f) * moveSO.DropAppearDistX, -moveSO.DropAppearDistY);
        _startCurvePos = new Vector2(0f, dropItem.StartHeight);
        _destCurvePos = Vector2.zero;
        transform.localPosition = _startFootPos;

        // Without a show delay the drop shows at once.
        if (_showDelay <= 0f)
        {
            ShowDrop();
        }
    }

    public virtual void Reset()
    {
        // Listener removal is skipped when the UI listener entity no longer exists.
        _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyPausedListener(this);
        _entityLinkerComp.BtlMgrCtx.btlMgrListenerUIEntity?.RemoveBtlMgrAnyUnpausedListener(this);

        _entityLinkerComp.UnLink();
        if (_tweener != null && _tweener.IsActive())
            _tweener.Kill();
        _tweener = null;
        // Zeroing these stops the Update phases that call the hooks, and SetEntity fills all four
        // delays again on reuse.
        _showDelay = 0f;
        _stopDelay = 0f;
        _boxEffDelay = 0f;
    }

    public void EntityOnDestroyEntity(IEntity entity)
    {
        EntityDestroyedEvent?.Invoke(this, new EntityDestroyedEventArgs() { GameObject = gameObject });
    }

    public override void OnBtlMgrAnyPaused(BattleManagerEntity entity)
    {
        base.OnBtlMgrAnyPaused(entity);
        _tweener?.Pause();
    }

    public override void OnBtlMgrAnyUnpaused(BattleManagerEntity entity)
    {
        base.OnBtlMgrAnyUnpaused(entity);
        _tweener?.Play();
    }
}
