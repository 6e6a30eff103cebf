/*
 * Counts down timed status effects on battle units once per frame. Each system holds an Entitas
 * group for one status component and subtracts the battle manager's frame delta from that
 * component's Duration. When Duration reaches zero or below, the status ends in one of three ways.
 * Charm, puppet, fear, taunt, silence and super armor go through a LogicService remove call. The
 * immunity and nontargetable statuses flag their entity as destroyed. HILL stun removes its
 * component directly. Grabbed has no timer and lasts only while its grabber missile exists. Every
 * Execute returns early while the battle context is ready to deactivate.
 */
using Entitas;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Ticks down the charm duration and hands expiry to LogicService.RemoveCharm.
    /// </summary>
    public class TimerUnitStatusCharmDurationSystem : IExecuteSystem
    {
        /// <summary>
        /// Source of the group and of the LogicService used for removal.
        /// </summary>
        private readonly BattleContext _battleContext;
        /// <summary>
        /// Resolved once in the constructor by battle name, so battleName must already be set when
        /// the system is built.
        /// </summary>
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _charmUnits;
        /// <summary>
        /// Reused snapshot list that GetEntities clears and refills each frame, so replacing or
        /// removing components inside the loop never changes the collection being iterated and no
        /// list is allocated per frame.
        /// </summary>
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusCharmDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _charmUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusCharm);
        }

        public void Execute()
        {
            // While the battle shuts down no duration moves, so every status stays frozen at its
            // current value.
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _charmUnits.GetEntities(_buffer))
            {
                // Replace rather than mutate, so the next line reads the new value and any Entitas
                // listeners see the change; with Duration 0.25 and delta 0.1 it goes 0.15, 0.05,
                // then -0.05 and is removed on the third frame.
                e.ReplaceBattleUnitStatusCharm(e.battleUnitStatusCharm.Duration - deltaTime);

                // Exactly zero also expires; a negative remainder is not clamped and is never
                // written back after removal.
                if (e.battleUnitStatusCharm.Duration <= 0)
                {
                    _battleContext.LogicService.RemoveCharm(e);
                }
            }
        }
    }

    /// Puppet¿¡ ¸¸·á µî Á¶°Ç¿¡ µû¶ó ÇØÁ¦µÇ´Â »óÅÂ È¿°ú°¡ ÇöÀç Æ©Åä¸®¾ó »ó¼ö¿ÍÀÇ ¿¬µ¿¿¡ ¹®Á¦°¡ ÀÖÀÌ¼­ ¿¹¿Ü Ã³¸®ÇÕ´Ï´Ù.
    public class TimerUnitStatusPuppetDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _puppetUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusPuppetDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _puppetUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusPuppet);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _puppetUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusPuppet(e.battleUnitStatusPuppet.Duration - deltaTime);

                if (e.battleUnitStatusPuppet.Duration <= 0)
                {
                    _battleContext.LogicService.RemovePuppet(e);
                }
            }
        }
    }

    /// <summary>
    /// Ticks down fear and removes it through LogicService.RemoveFear.
    /// </summary>
    public class TimerUnitStatusFearDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _fearUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusFearDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _fearUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusFear);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _fearUnits.GetEntities(_buffer))
            {
                // Replace needs every field, so the caster's CastUnitEid is passed through
                // unchanged.
                e.ReplaceBattleUnitStatusFear(e.battleUnitStatusFear.Duration - deltaTime, e.battleUnitStatusFear.CastUnitEid);

                if (e.battleUnitStatusFear.Duration <= 0)
                {
                    _battleContext.LogicService.RemoveFear(e);
                }
            }
        }
    }

    /// <summary>
    /// Ticks down taunt and removes it through LogicService.RemoveTaunt.
    /// </summary>
    public class TimerUnitStatusTauntDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _tauntUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusTauntDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _tauntUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusTaunt);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _tauntUnits.GetEntities(_buffer))
            {
                // CastUnitEid is carried over unchanged, as for fear.
                e.ReplaceBattleUnitStatusTaunt(e.battleUnitStatusTaunt.Duration - deltaTime, e.battleUnitStatusTaunt.CastUnitEid);

                if (e.battleUnitStatusTaunt.Duration <= 0)
                {
                    _battleContext.LogicService.RemoveTaunt(e);
                }
            }
        }
    }

    /// <summary>
    /// Ticks down silence and removes it through LogicService.RemoveSilence.
    /// </summary>
    public class TimerUnitStatusSilenceDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _silenceUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusSilenceDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _silenceUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusSilence);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _silenceUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusSilence(e.battleUnitStatusSilence.Duration - deltaTime);

                if (e.battleUnitStatusSilence.Duration <= 0)
                {
                    _battleContext.LogicService.RemoveSilence(e);
                }
            }
        }
    }

    /// <summary>
    /// Ticks down immunity to all crowd control and ends it by marking its entity destroyed instead
    /// of calling LogicService.
    /// </summary>
    public class TimerUnitStatusImmuneToAllCCDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _immuneUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusImmuneToAllCCDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _immuneUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusImmuneToAllCC);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _immuneUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusImmuneToAllCC(e.battleUnitStatusImmuneToAllCC.Duration - deltaTime);

                // Expiry only raises the destroyed flag; removing the entity is left to whatever
                // system handles isBattleDestroyed.
                if (e.battleUnitStatusImmuneToAllCC.Duration <= 0)
                {
                    e.isBattleDestroyed = true; // ¿ÏÀü ¸éÁ¨ »óÅÂ´Â À§ÀÇ ÄÄÆ÷³ÍÆ®ÀÖ´Â °ÍÀÌ ÀÖÀ¸¹Ç·Î BattleUnitStatus·Î Âï»ê
                }
            }
        }
    }

    /// <summary>
    /// Same countdown as the other immunities, for the bad effect immunity component.
    /// </summary>
    public class TimerUnitStatusImmuneToBadEffectDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _immuneUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusImmuneToBadEffectDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _immuneUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusImmuneToBadEffect);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _immuneUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusImmuneToBadEffect(e.battleUnitStatusImmuneToBadEffect.Duration - deltaTime);

                if (e.battleUnitStatusImmuneToBadEffect.Duration <= 0)
                {
                    e.isBattleDestroyed = true; // ¿ÏÀü ¸éÁ¨ »óÅÂ´Â À§ÀÇ ÄÄÆ÷³ÍÆ®ÀÖ´Â °ÍÀÌ ÀÖÀ¸¹Ç·Î BattleUnitStatus·Î Âï»ê
                }
            }
        }
    }

    /// <summary>
    /// Same countdown and destroy-flag expiry for the good effect immunity component.
    /// </summary>
    public class TimerUnitStatusImmuneToGoodEffectDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _immuneUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusImmuneToGoodEffectDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _immuneUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusImmuneToGoodEffect);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _immuneUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusImmuneToGoodEffect(e.battleUnitStatusImmuneToGoodEffect.Duration - deltaTime);

                if (e.battleUnitStatusImmuneToGoodEffect.Duration <= 0)
                {
                    e.isBattleDestroyed = true; // ¿ÏÀü ¸éÁ¨ »óÅÂ´Â À§ÀÇ ÄÄÆ÷³ÍÆ®ÀÖ´Â °ÍÀÌ ÀÖÀ¸¹Ç·Î BattleUnitStatus·Î Âï»ê
                }
            }
        }
    }

    /// <summary>
    /// Same countdown and destroy-flag expiry for the damage immunity component.
    /// </summary>
    public class TimerUnitStatusImmuneToDamageDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _immuneUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusImmuneToDamageDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _immuneUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusImmuneToDamage);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _immuneUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusImmuneToDamage(e.battleUnitStatusImmuneToDamage.Duration - deltaTime);

                if (e.battleUnitStatusImmuneToDamage.Duration <= 0)
                {
                    e.isBattleDestroyed = true; // ¿ÏÀü ¸éÁ¨ »óÅÂ´Â À§ÀÇ ÄÄÆ÷³ÍÆ®ÀÖ´Â °ÍÀÌ ÀÖÀ¸¹Ç·Î BattleUnitStatus·Î Âï»ê
                }
            }
        }
    }

    /// <summary>
    /// Same countdown and destroy-flag expiry for the heal immunity component.
    /// </summary>
    public class TimerUnitStatusImmuneToHealDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _immuneUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusImmuneToHealDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _immuneUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusImmuneToHeal);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _immuneUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusImmuneToHeal(e.battleUnitStatusImmuneToHeal.Duration - deltaTime);

                if (e.battleUnitStatusImmuneToHeal.Duration <= 0)
                {
                    e.isBattleDestroyed = true; // ¿ÏÀü ¸éÁ¨ »óÅÂ´Â À§ÀÇ ÄÄÆ÷³ÍÆ®ÀÖ´Â °ÍÀÌ ÀÖÀ¸¹Ç·Î BattleUnitStatus·Î Âï»ê
                }
            }
        }
    }

    /// <summary>
    /// Same countdown and destroy-flag expiry for the RcvyDsp immunity component.
    /// </summary>
    public class TimerUnitStatusImmuneToRcvyDspDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _immuneUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusImmuneToRcvyDspDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _immuneUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusImmuneToRcvyDsp);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _immuneUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusImmuneToRcvyDsp(e.battleUnitStatusImmuneToRcvyDsp.Duration - deltaTime);

                if (e.battleUnitStatusImmuneToRcvyDsp.Duration <= 0)
                {
                    e.isBattleDestroyed = true; // ¿ÏÀü ¸éÁ¨ »óÅÂ´Â À§ÀÇ ÄÄÆ÷³ÍÆ®ÀÖ´Â °ÍÀÌ ÀÖÀ¸¹Ç·Î BattleUnitStatus·Î Âï»ê
                }
            }
        }
    }

    /// <summary>
    /// Has no countdown: the grabbed status lasts exactly as long as the missile that holds the
    /// unit.
    /// </summary>
    public class TimerUnitStatusGrabbedDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _grabbedUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusGrabbedDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _grabbedUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusGrabbed);
        }
        
        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            // Delta time is not read here because nothing is decremented.
            foreach (var e in _grabbedUnits.GetEntities(_buffer))
            {
                // The grabber is found by its missile entity id each frame.
                BattleEntity grabber = _battleContext.GetEntityWithId(e.battleUnitStatusGrabbed.GrabberMissileEid);
                // Null covers a missile already gone from the context; the destroyed flag covers
                // one marked but not yet removed.
                if (grabber == null || grabber.isBattleDestroyed)
                {
                    // Dropping the component takes the unit out of the group; the snapshot in
                    // _buffer keeps the loop valid.
                    e.RemoveBattleUnitStatusGrabbed();
                }
            }
        }
    }

    /// <summary>
    /// Ticks down HILL stun and removes the component itself on expiry, with no LogicService call
    /// and no destroy flag.
    /// </summary>
    public class TimerUnitStatusHILLStunDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _stunUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusHILLStunDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _stunUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusHILLStun);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _stunUnits.GetEntities(_buffer))
            {
                // HILLEid is passed through so the stun keeps its source while counting down.
                e.ReplaceBattleUnitStatusHILLStun(
                    e.battleUnitStatusHILLStun.Duration - deltaTime,
                    e.battleUnitStatusHILLStun.HILLEid
                );

                if (e.battleUnitStatusHILLStun.Duration <= 0)
                {
                    e.RemoveBattleUnitStatusHILLStun();
                }
            }
        }
    }

    /// <summary>
    /// Counts down nontargetable-to-opponent, optionally scaled by the owning unit's skill speed
    /// rate.
    /// </summary>
    public class TimerUnitStatusNontargetableToOpponentDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _nontargetableUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusNontargetableToOpponentDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _nontargetableUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusNontargetableToOpponent);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _nontargetableUnits.GetEntities(_buffer))
            {
                // The owner unit is looked up each frame through the status's owner eid, cast to
                // int for GetEntityWithId.
                var ownerUnitEntity = _battleContext.GetEntityWithId((int)e.battleUnitStatusOwnerEid.Value);
                // With UseSkillSpeedRate the step is delta times the owner's rate; with delta 0.1
                // and rate 1.5 a Duration of 0.3 drops by 0.15 and expires in two frames instead
                // of three. Without the flag the step is plain delta.
                e.ReplaceBattleUnitStatusNontargetableToOpponent(
                    e.battleUnitStatusNontargetableToOpponent.Duration - deltaTime * (e.battleUnitStatusNontargetableToOpponent.UseSkillSpeedRate ? ownerUnitEntity.battleUnitSkillSpeedRate.Value : 1),
                    e.battleUnitStatusNontargetableToOpponent.UseSkillSpeedRate);

                if (e.battleUnitStatusNontargetableToOpponent.Duration <= 0)
                {
                    e.isBattleDestroyed = true; // ¿ÏÀü ¸éÁ¨ »óÅÂ´Â À§ÀÇ ÄÄÆ÷³ÍÆ®ÀÖ´Â °ÍÀÌ ÀÖÀ¸¹Ç·Î BattleUnitStatus·Î Âï»ê
                }
            }
        }
    }

    public class TimerUnitStatusNontargetableToAllyDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _nontargetableUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusNontargetableToAllyDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _nontargetableUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusNontargetableToAlly);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _nontargetableUnits.GetEntities(_buffer))
            {
                var ownerUnitEntity = _battleContext.GetEntityWithId((int)e.battleUnitStatusOwnerEid.Value);
                // Same scaled countdown as the opponent version; UseSkillSpeedRate is written back
                // unchanged.
                e.ReplaceBattleUnitStatusNontargetableToAlly(
                    e.battleUnitStatusNontargetableToAlly.Duration - deltaTime * (e.battleUnitStatusNontargetableToAlly.UseSkillSpeedRate ? ownerUnitEntity.battleUnitSkillSpeedRate.Value : 1),
                    e.battleUnitStatusNontargetableToAlly.UseSkillSpeedRate);

                if (e.battleUnitStatusNontargetableToAlly.Duration <= 0)
                {
                    e.isBattleDestroyed = true; // ¿ÏÀü ¸éÁ¨ »óÅÂ´Â À§ÀÇ ÄÄÆ÷³ÍÆ®ÀÖ´Â °ÍÀÌ ÀÖÀ¸¹Ç·Î BattleUnitStatus·Î Âï»ê
                }
            }
        }
    }
    
    /// <summary>
    /// Ticks down super armor and removes it through LogicService.RemoveBtlUnitStatusSuperArmor.
    /// </summary>
    public class TimerUnitStatusSuperArmorDurationSystem : IExecuteSystem
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;
        private IGroup<BattleEntity> _SuperArmorUnits;
        private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        public TimerUnitStatusSuperArmorDurationSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _SuperArmorUnits = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusSuperArmor);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var e in _SuperArmorUnits.GetEntities(_buffer))
            {
                e.ReplaceBattleUnitStatusSuperArmor(e.battleUnitStatusSuperArmor.Duration - deltaTime);

                if (e.battleUnitStatusSuperArmor.Duration <= 0)
                {
                    _battleContext.LogicService.RemoveBtlUnitStatusSuperArmor(e);
                }
            }
        }
    }
}
