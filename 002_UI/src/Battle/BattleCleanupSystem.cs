/*
 * Destroys short-lived battle entities during each frame's cleanup pass. It removes every entity
 * that carries one of eight proxy components (damage, drop, heal, push, dispel, recovery, CC,
 * heal-bonus percentage), and every entity flagged as destroyed. The constructor looks up one
 * group per matcher once. Cleanup then walks the groups in a fixed order, copying each group into
 * its own reusable list before destroying anything.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public sealed class BattleCleanupSystem : ICleanupSystem
    {
        /// <summary>
        /// Groups are fetched once and the context keeps their membership current, so each Cleanup
        /// sees the entities present at that moment without a new lookup.
        /// </summary>
        IGroup<BattleEntity> _proxyDamage;
        IGroup<BattleEntity> _proxyDrop;
        IGroup<BattleEntity> _proxyHeal;
        IGroup<BattleEntity> _proxyPush;
        IGroup<BattleEntity> _proxyDispel;
        IGroup<BattleEntity> _proxyRecovery;
        IGroup<BattleEntity> _proxyCC;
        IGroup<BattleEntity> _proxyAddHealBonusPct;

        /// <summary>
        /// This group is processed last. An entity that is both a proxy and flagged destroyed is
        /// already gone before this group is copied, so it is not destroyed a second time.
        /// </summary>
        IGroup<BattleEntity> _destroyed;

        /// <summary>
        /// There is one buffer per group. GetEntities clears and refills it, so the lists are
        /// reused every frame without fresh allocations and never carry entities over from an
        /// earlier frame.
        /// </summary>
        readonly List<BattleEntity> _proxyDamageBuffer = new List<BattleEntity>();
        readonly List<BattleEntity> _proxyDropBuffer = new List<BattleEntity>();
        readonly List<BattleEntity> _proxyHealBuffer = new List<BattleEntity>();
        readonly List<BattleEntity> _proxyPushBuffer = new List<BattleEntity>();
        readonly List<BattleEntity> _proxyDispelBuffer = new List<BattleEntity>();
        readonly List<BattleEntity> _proxyRecoveryBuffer = new List<BattleEntity>();
        readonly List<BattleEntity> _proxyCCBuffer = new List<BattleEntity>();
        readonly List<BattleEntity> _proxyAddHealBonusPctBuffer = new List<BattleEntity>();
        readonly List<BattleEntity> _destroyedBuffer = new List<BattleEntity>();

        public BattleCleanupSystem(BattleContext battleContext)
        {
            _proxyDamage = battleContext.GetGroup(BattleMatcher.BattleProxyDamage);
            _proxyDrop = battleContext.GetGroup(BattleMatcher.BattleProxyDrop);
            _proxyHeal = battleContext.GetGroup(BattleMatcher.BattleProxyHeal);
            _proxyPush = battleContext.GetGroup(BattleMatcher.BattleProxyPush);
            _proxyDispel = battleContext.GetGroup(BattleMatcher.BattleProxyDispel);
            _proxyRecovery = battleContext.GetGroup(BattleMatcher.BattleProxyRecovery);
            _proxyCC = battleContext.GetGroup(BattleMatcher.BattleProxyCC);
            _proxyAddHealBonusPct = battleContext.GetGroup(BattleMatcher.BattleProxyAddHealBonusPct);

            _destroyed = battleContext.GetGroup(BattleMatcher.BattleDestroyed);
        }

        public void Cleanup()
        {
            // Destroying an entity removes it from its group, so iterating the group itself would
            // change it mid-loop; the buffer snapshot avoids that. Each snapshot is taken just
            // before its own loop, so entities destroyed by an earlier loop have already left the
            // later groups.
            foreach (var entity in _proxyDamage.GetEntities(_proxyDamageBuffer))
            {
                entity.Destroy();
            }

            foreach (var entity in _proxyDrop.GetEntities(_proxyDropBuffer))
            {
                entity.Destroy();
            }

            foreach (var entity in _proxyHeal.GetEntities(_proxyHealBuffer))
            {
                entity.Destroy();
            }

            foreach (var entity in _proxyPush.GetEntities(_proxyPushBuffer))
            {
                entity.Destroy();
            }

            foreach (var entity in _proxyDispel.GetEntities(_proxyDispelBuffer))
            {
                entity.Destroy();
            }

            foreach (var entity in _proxyRecovery.GetEntities(_proxyRecoveryBuffer))
            {
                entity.Destroy();
            }
            
            foreach (var entity in _proxyCC.GetEntities(_proxyCCBuffer))
            {
                entity.Destroy();
            }
            
            foreach (var entity in _proxyAddHealBonusPct.GetEntities(_proxyAddHealBonusPctBuffer))
            {
                entity.Destroy();
            }
            
            // Only entities still flagged destroyed after the proxy loops remain in this snapshot.
            foreach (var entity in _destroyed.GetEntities(_destroyedBuffer))
            {
                entity.Destroy();
            }
        }
    }
}
