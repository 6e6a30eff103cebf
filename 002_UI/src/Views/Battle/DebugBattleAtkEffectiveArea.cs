/*
 * Draws debug outlines of attack and aura areas over the battle field in the "TestBattle" context.
 * Listener callbacks, and penetration attacks whose pre-attack delay has run out, each push one
 * area record through AddLines. Update then ages, shifts and redraws every record each frame
 * through DrawLines, and drops a record once its timer expires. Start must run before any callback
 * or Update, since it caches the field transform and the penetration attack group.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GameEnums;
using System.Numerics;
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;
using System;
using Vector2 = System.Numerics.Vector2;
using Vector3 = UnityEngine.Vector3;

namespace Views.Battle
{
public class DebugBattleAtkEffectiveArea : MonoBehaviour, IBattleAnySplashAttackListener, IBattleActiveSkillAnyAuraListener, IBattleTestAnyEffectiveAreaListener
{
    /// <summary>
    /// These are parallel lists, so index i in each describes the same area, and every add or
    /// remove must touch all five together. They hold the local x span, the local y span, the last
    /// world x span, the remaining seconds and the x speed per second.
    /// </summary>
    private List<Tuple<System.Numerics.Vector2, System.Numerics.Vector2>> _xPosListLocal = new List<Tuple<System.Numerics.Vector2, System.Numerics.Vector2>>();
    private List<Tuple<float, float>> _yPosListLocal = new List<Tuple<float, float>>();
    private List<Tuple<float, float>> _xPosListWorld = new List<Tuple<float, float>>();
    private List<float> _timers = new List<float>();
    private List<float> _speeds = new List<float>();
    private float _color;

    private Entitas.IGroup<BattleEntity> _peneAtkEs;
    private Transform _battleFieldTransform;

    void Start()
    {
        var e = Contexts.Battle("TestBattle").CreateEntity();
        e.AddBattleAnySplashAttackListener(this);
        e.AddBattleActiveSkillAnyAuraListener(this);
        e.AddBattleTestAnyEffectiveAreaListener(this);
        e.isDontDestroyOnReset = true;

        var br = FF.GameInst.BattleRoot;
        _battleFieldTransform = br.GetBattleField().transform;
        _peneAtkEs = Contexts.Battle("TestBattle").GetGroup(BattleMatcher.BattlePenetrationAttack);
    }

    public void OnBattleAnySplashAttack(BattleEntity entity, ObscuredFloat Radius, ObscuredFloat YRadius)
    {
        // With target info, the area is centred on the target. If that id no longer resolves,
        // nothing is drawn and there is no fallback to the attacker's position.
        if (entity.hasBattleTargetInfo)
        {
            var target = Contexts.Battle("TestBattle").GetEntityWithId(entity.battleTargetInfo.Eid);
            if (target != null)
                AddLines(target.position.Value, Radius, YRadius);
        }
        else if (entity.hasPosition)
        {
            AddLines(entity.position.Value, Radius, YRadius);
        }
    }

    public void OnBattleActiveSkillAnyAura(BattleEntity entity, int OwnerEID, AuraType Type, ObscuredFloat Duration, ObscuredFloat Radius, string EffectSetID)
    {
        if (entity.hasPosition)
        {
            // Auras pass yRadius 0, so they get the default local y band from 0 to 10.
            AddLines(entity.position.Value, Radius, 0);
        }
    }

    /// <summary>
    /// 画攻击范围
    /// </summary>
    private void AddLines(Vector2 pos, float Radius, float yRadius, float speed = 0, float showTime = 3f)
    {
        // Example: pos (5, 4), Radius 2, yRadius 1 gives an x span of 3 to 7 and a y span of 3 to
        // 5. With yRadius 0 or less, the y span stays 0 to 10. World x starts at 0 and is filled
        // in by DrawLines.
        _xPosListLocal.Add(new Tuple<Vector2, Vector2>(new Vector2(pos.X - Radius, pos.Y),
            new Vector2(pos.X + Radius, pos.Y)));
        float yRadiusY1 = 0;
        float yRadiusY2 = 10;
        if (yRadius > 0)
        {
            yRadiusY1 = pos.Y - yRadius;
            yRadiusY2 = pos.Y + yRadius;
        }
        _yPosListLocal.Add(new Tuple<float, float>(yRadiusY1, yRadiusY2));
        _xPosListWorld.Add(new Tuple<float, float>(0, 0));
        _timers.Add(showTime);
        _speeds.Add(speed);
    }

    void Update()
    {
        foreach (var e in _peneAtkEs)
        {
            if (e.battleTimerPreAtkDelay.Activated && e.battleTimerPreAtkDelay.Value <= 0)
            {
                // A showTime of 0 means the marker is drawn this frame and removed in the same
                // pass.
                AddLines(e.position.Value, 0.3f, 0, 0, 0);
            }
        }

        // The loop walks backwards so RemoveAt does not shift entries not yet visited. Each entry
        // is drawn before its expiry check, so it shows for at least one frame.
        for (int i = _timers.Count - 1; i >= 0; i--)
        {
            _timers[i] -= Time.deltaTime;
            var speedDeltaTime = _speeds[i] * Time.deltaTime;
            _xPosListLocal[i] = new Tuple<Vector2, Vector2>(new Vector2(_xPosListLocal[i].Item1.X + speedDeltaTime , _xPosListLocal[i].Item1.Y),
                new Vector2(_xPosListLocal[i].Item2.X + speedDeltaTime, _xPosListLocal[i].Item2.Y));

            DrawLines(i);

            if (_timers[i] <= 0f)
            {
                _timers.RemoveAt(i);
                _xPosListLocal.RemoveAt(i);
                _yPosListLocal.RemoveAt(i);
                _xPosListWorld.RemoveAt(i);
                _speeds.RemoveAt(i);
            }
            
        }
    }

    private void DrawLines(int index)
    {
        // Both x ends are transformed at the start point's local y, so only their world x is kept.
        var pos = _battleFieldTransform.TransformPoint(new Vector3(_xPosListLocal[index].Item1.X, _xPosListLocal[index].Item1.Y));
        var endPos = _battleFieldTransform.TransformPoint(new Vector3(_xPosListLocal[index].Item2.X, _xPosListLocal[index].Item1.Y));
        _xPosListWorld[index] = new Tuple<float, float>(pos.x, endPos.x);

        var y1pos = _battleFieldTransform.TransformPoint(new Vector3(_xPosListLocal[index].Item1.X, _yPosListLocal[index].Item1));
        var y2pos = _battleFieldTransform.TransformPoint(new Vector3(_xPosListLocal[index].Item1.X, _yPosListLocal[index].Item2));
        //线段：考虑地编的宽度变化，y坐标取0和10两个坐标点位
        Debug.DrawLine(new Vector3(_xPosListWorld[index].Item1, y1pos.y, 1), new Vector3(_xPosListWorld[index].Item1, y2pos.y,1), new Color(0f, 0f, 0f));
        Debug.DrawLine(new Vector3(_xPosListWorld[index].Item2, y1pos.y, 1), new Vector3(_xPosListWorld[index].Item2, y2pos.y,1), new Color(0f, 0f, 0f));
        //区域绘制
        var testColor = new Color(144 / 255f, 1f, 156 / 255f);  //淡绿色
        // Debug.DrawLine without a duration lasts one frame, which is why Update redraws every
        // live area. The 100 lines (i from 0 to 99) fill the band, and the last one stops one
        // hundredth short of the y2 edge.
        for (int i = 0; i < 100f; i++)
        {
            float yPos = y1pos.y + (y2pos.y - y1pos.y) / 100f * i;
            Debug.DrawLine(new Vector3(_xPosListWorld[index].Item1, yPos, 1),
                new Vector3(_xPosListWorld[index].Item2, yPos,1), testColor);
        }
        _color += 0.03f;
        if (_color > 1f)
            _color = 0f;
    }

    public void OnBattleTestAnyEffectiveArea(BattleEntity entity, Vector2 pos, float radius, float yRadius)
    {
        // The triggering entity is treated as a one-shot request and is flagged destroyed before
        // the area is recorded.
        entity.isBattleDestroyed = true;
        AddLines(pos, radius, yRadius);
    }
}
}
