/*
 * Shows a visual effect for each global skill in the named battle. Battle-manager listeners are
 * added in Start. The skill trigger and finish listeners are added on the first Update in which
 * the battle listener entity exists. In the ready state it creates a hidden effect for each new
 * skill ID and destroys effects whose IDs are gone. A trigger shows its effect, and a finish hides
 * the last triggered one. Pause and unpause freeze and resume every particle system, animator and
 * skeleton animation under this object.
 */
using ButtonComponents;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UI
{
    public class GlobalSkillUI : MonoBehaviour,
        IBtlMgrAnyStateReadyListener,
        IBattleEventAnyGlobalSkillTriggeredListener,
        IBattleEventAnyGlobalSkillFinishedListener,
        IBtlMgrAnyPausedListener,
        IBtlMgrAnyUnpausedListener
    {
        public string battleName;
        /// <summary>
        /// Becomes true once the trigger and finish listeners are registered, which stops Update
        /// from trying again.
        /// </summary>
        private bool _contextSet;
        /// <summary>
        /// Keyed by global skill ID; OnBtlMgrAnyStateReady fills and prunes it.
        /// </summary>
        private Dictionary<string, GlobalSkillEffect> _globalSkillEffects = new Dictionary<string, GlobalSkillEffect>();
        /// <summary>
        /// The skill ID from the latest trigger; the finish handler hides the effect stored under
        /// this ID.
        /// </summary>
        private string _triggeredSkillID;
        private const float EFFECT_HEIGHT = 512f;

        private void Start()
        {
            var battleContext = Contexts.BattleManager(battleName);
            battleContext.btlMgrListenerUIEntity.AddBtlMgrAnyStateReadyListener(this);
            battleContext.btlMgrListenerUIEntity.AddBtlMgrAnyPausedListener(this);
            battleContext.btlMgrListenerUIEntity.AddBtlMgrAnyUnpausedListener(this);
        }

        private void OnDestroy()
        {
            BattleManagerContext battleManagerContext = Contexts.BattleManager(battleName);
            // Each listener is removed only if the listener entity and that listener component
            // still exist.
            if (battleManagerContext.isBtlMgrListenerUI)
            {
                if (battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyStateReadyListener)
                    battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateReadyListener(this, true);
                if (battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyPausedListener)
                    battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyPausedListener(this, true);
                if (battleManagerContext.btlMgrListenerUIEntity.hasBtlMgrAnyUnpausedListener)
                    battleManagerContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyUnpausedListener(this, true);
            }
            BattleContext battleContext = Contexts.Battle(battleName);
            if (battleContext.isBattleListenerUI)
            {
                battleContext.battleListenerUIEntity.RemoveBattleEventAnyGlobalSkillTriggeredListener(this, true);
                battleContext.battleListenerUIEntity.RemoveBattleEventAnyGlobalSkillFinishedListener(this, true);
            }
        }

        private void Update()// Map Context setter가 Start보다 늦게 호출됌
        {
            if (_contextSet) return;

            var battleContext = Contexts.Battle(battleName);
            // The battle's listener entity may not exist yet, so this check runs again every frame
            // until it does.
            if (!battleContext.isBattleListenerUI) return; // null체크
            battleContext.battleListenerUIEntity.AddBattleEventAnyGlobalSkillTriggeredListener(this);
            battleContext.battleListenerUIEntity.AddBattleEventAnyGlobalSkillFinishedListener(this);
            _contextSet = true;

        }

#region UpdateEffectSize
        public void LateUpdate()// 창이 열리는 무빙의 끝에 사이즈 업데이트
        {
            // hasChanged is cleared here, so the resize runs once per transform change rather than
            // every frame.
            if (transform.hasChanged)
            {
                transform.hasChanged = false;
                UpdateAllEffectSize();
            }
        }

        private void UpdateAllEffectSize()
        {
            foreach (var globalSkillEffect in _globalSkillEffects.Values)
                globalSkillEffect.GetComponent<GlobalSkillEffect>().UpdateEffectSize();
        }
        #endregion
        
        public void OnBtlMgrAnyStateReady(BattleManagerEntity entity)
        {
            var globalSkillGroup = Contexts.Battle(battleName).GetGroup(BattleMatcher.BattleGlobalSkillInst);
            // These are the skill IDs now present in the battle, and any effect key missing from
            // this list is removed below. For example, with effects for A and B and skills B and C
            // in the battle, C is created and A is destroyed.
            var newGlobalSkillIDs = globalSkillGroup.AsEnumerable().Select(e => e.battleGlobalSkillInst.GlobalSkill.id).ToList();
            foreach (var globalSkill in globalSkillGroup)
            {
                if (_globalSkillEffects.ContainsKey(globalSkill.battleGlobalSkillInst.GlobalSkill.id)) continue;
                var skillInfo = globalSkill.battleGlobalSkillInst.GlobalSkill;
                var go = Contexts.Meta.AssetService.LoadAssetPrefabUI(skillInfo.prefabPath).CreateInst(transform);
                go.SetActive(false);
                _globalSkillEffects.Add(skillInfo.id, go.GetComponent<GlobalSkillEffect>());
            }
            // ToList copies the keys first, so entries can be removed from the dictionary inside
            // the loop.
            foreach (var removedSkillID in _globalSkillEffects.Keys.Except(newGlobalSkillIDs).ToList())
            {
                Destroy(_globalSkillEffects[removedSkillID].gameObject);
                _globalSkillEffects.Remove(removedSkillID);
            }
        }

        // subscription
        public void OnBattleEventAnyGlobalSkillTriggered(BattleEntity entity, string skillID, GameEnums.TeamType team)
        {
            // The indexer throws if no effect was created for this ID in the ready state.
            _globalSkillEffects[skillID].gameObject.SetActive(true);
            _triggeredSkillID = skillID;
        }

        // subscription
        public void OnBattleEventAnyGlobalSkillFinished(BattleEntity entity, string skillID, GameEnums.TeamType team)
        {
            // This uses the stored trigger ID rather than skillID, so it hides whichever effect
            // was triggered last.
            _globalSkillEffects[_triggeredSkillID].gameObject.SetActive(false);
        }

        public void OnBtlMgrAnyPaused(BattleManagerEntity entity)
        {
            foreach (var p in GetComponentsInChildren<ParticleSystem>())
            {
                if (p) p.Pause();
            }
            foreach (var a in GetComponentsInChildren<Animator>())
            {
                // Speed 0 freezes each animator; unpause sets it to 1, not to the value it had
                // before the pause.
                a.speed = 0f;
            }
            foreach (var s in GetComponentsInChildren<Spine.Unity.SkeletonAnimation>())
            {
                s.timeScale = 0f;
            }
        }
        public void OnBtlMgrAnyUnpaused(BattleManagerEntity entity)
        {
            foreach (var p in GetComponentsInChildren<ParticleSystem>())
            {
                // Only paused systems are played again, so systems that were stopped stay stopped.
                if (p && p.isPaused) p.Play();
            }

            foreach (var a in GetComponentsInChildren<Animator>())
            {
                a.speed = 1f;
            }
            foreach (var s in GetComponentsInChildren<Spine.Unity.SkeletonAnimation>())
            {
               s.timeScale = 1f;
            }
        }
    }
}
