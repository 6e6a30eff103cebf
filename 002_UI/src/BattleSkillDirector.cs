/*
 * Turns battle entity events into view-side playback. At Start, one listener entity is created in
 * each named battle context, registered for effect-data, effect-group and sound events, and
 * flagged isDontDestroyOnReset. Activated effects are handed to BattleEffectController under the
 * battle field transform, and sounds are queued on AudioController. The triggering entity is then
 * marked destroyed; inactive effect events are left untouched.
 */
using System.Collections.Generic;

using UnityEngine;

using Entitas;
using Entitas.Unity;
using Controllers;
using Views.Effect;

public class BattleSkillDirector : MonoBehaviour, IBattleViewAnyEffectDataListener, IBattleViewAnyEffectGroupListener, IBattleSoundAnyEffectListener
{
    List<BattleEntity> _skillEffectListenerEs = new List<BattleEntity>();
    BattleRoot         _battleRoot;

    // Start is called before the first frame update
    void Start()
    {
        // Effects are placed under the battle field transform that this parent BattleRoot
        // provides.
        _battleRoot = GetComponentInParent<BattleRoot>();

        foreach (var name in GameConsts.BattleNameConst.BattleNames)
        {
            var e = Contexts.Battle(name).CreateEntity();
            e.AddBattleViewAnyEffectDataListener(this);
            e.AddBattleViewAnyEffectGroupListener(this);
            e.AddBattleSoundAnyEffectListener(this);

            e.isDontDestroyOnReset = true;
            _skillEffectListenerEs.Add(e);
        }
    }

    public void OnBattleViewAnyEffectData(BattleEntity entity, EffectData Data, float Delay, bool Activated)
    {
        // An inactive event returns early, and its entity is not marked destroyed.
        if (!Activated)
            return;

        // The context name routes the effect to the battle the event came from.
        var contextName = entity.contextInfo.name;
        BattleEffectController.AddEffectData(Data, Delay, _battleRoot.GetBattleFieldTransform(), contextName);
        entity.isBattleDestroyed = true;
    }

    public void OnBattleViewAnyEffectGroup(BattleEntity entity, Views.Effect.EditableEffectGroupData Data, bool Activated)
    {
        if (!Activated)
            return;

        var contextName = entity.contextInfo.name;
        BattleEffectController.AddEffectGroup(Data, _battleRoot.GetBattleFieldTransform(), contextName);
        entity.isBattleDestroyed = true;
    }

    public void OnBattleSoundAnyEffect(BattleEntity entity, string soundID, float Delay)
    {
        // Sound events carry no activation flag, so every one is queued with its delay and then
        // marked destroyed.
        AudioController.instance.QueueSFX(soundID, Delay);
        entity.isBattleDestroyed = true;
    }
}
