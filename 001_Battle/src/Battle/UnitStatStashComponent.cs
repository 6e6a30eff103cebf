/*
 * Defines stash records for active effects, plus a unique component that keeps HP, skill cooldowns
 * and active-effect lists in dictionaries keyed by int. AEStashData carries the fields that every
 * effect shares, and each subclass adds the values its own effect type needs. Because a
 * List<AEStashData> can mix subclasses, readers must test the runtime type of each entry. A second
 * unique component keeps a set of eids.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

namespace Battle
{
    public class AEStashData
    {
        public ObscuredString EffectID;

        public GameEnums.ActiveSkillEffectType AEType;

        public ObscuredFloat RemainDuration;

        public ObscuredString PrefabPath;
        
        public ObscuredBool IsGoodEffect;

        public ObscuredBool Permanent;
    }

    /// <summary>
    /// Adds the stat affected, how it is applied, and the amount.
    /// </summary>
    public class AEBuffDebuffStashData : AEStashData
    {
        public GameEnums.StatTypeEnum StatTypeEnum;

        public GameEnums.StatApplyTypeEnum StatApplyTypeEnum;

        public ObscuredFloat Value;
    }

    public class AEDotHealStashData : AEStashData
    {
        public ObscuredLong DotValue;

        public ObscuredFloat DotDuration;

        public ObscuredString HealerUnitID;
    }

    /// <summary>
    /// Adds a dot value, eight AD/AP modifiers, the dot duration, and the attacker's team and ID.
    /// </summary>
    public class AEDotDmgStashData : AEStashData
    {
        public ObscuredFloat DotValue;

        public ObscuredFloat ADRate, APRate, ADIgnoreDef, APIgnoreDef, ADPene, APPene, ADAmp, APAmp;

        public ObscuredFloat DotDuration;

        public GameEnums.TeamType AttackerUnitTeam;

        public ObscuredString AttackerUnitID;

        public ObscuredBool IsHPBaseDot;
    }

    public class AEDotRemoveStashData : AEStashData
    {
        public ObscuredFloat DotDuration;
    }

    public class AEShieldStashData : AEStashData
    {
        public ObscuredLong MaxShieldHP;

        public ObscuredLong CurShieldHP;
    }

    public class AEProtectorStashData : AEStashData
    {
        public ObscuredInt ProtectorCount;
    }

    public class AEPassiveEffectStashData : AEStashData
    {
        public ObscuredString PsvEffID;
    }

    public class AEDmgImmuneData : AEStashData
    {
        public GameEnums.StatTypeEnum ImmuneStat;
    }
    
    public class AEDmgRestoreData : AEStashData
    {
        public ObscuredFloat Value;
        
        public ObscuredLong AccumHP;
    }
    
    /// <summary>
    /// Has the same fields as AEDmgRestoreData; only the type tells the two apart.
    /// </summary>
    public class AEDmgAccData : AEStashData
    {
        public ObscuredFloat Value;
        
        public ObscuredLong AccumHP;
    }
    
    /// <summary>
    /// A unique component, so one entity in the Battle context holds the whole stash.
    /// </summary>
    [Battle]
    [Unique]
    public class UnitStatStashComponent : Entitas.IComponent
    {
        public Dictionary<int, ObscuredLong> DicHP;

        public Dictionary<int, ObscuredFloat> DicSkillCooltime;

        /// <summary>
        /// Each key maps to a list, so one key can stash several effects of mixed subclasses.
        /// </summary>
        public Dictionary<int, List<AEStashData>> DicActiveEffect;
    }

    /// <summary>
    /// A unique component whose HashSet keeps each eid at most once; adding an eid already present
    /// changes nothing.
    /// </summary>
    [Battle]
    [Unique]
    public class PersevereTriggeredWorldUnitEids : Entitas.IComponent
    {
        // 근성 트리거가 발동되었던 유닛 eid들이 차례대로 들어는 Set
        public HashSet<int> Eids;
    }
}
