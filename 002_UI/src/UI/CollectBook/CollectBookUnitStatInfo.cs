/*
 * Copies a unit's UI stat components from a WorldEntity into a plain holder for the collection
 * book. The constructor reads every component once, and the private setters keep the values fixed
 * after that. Whole-number stats such as HP, attack and defence are stored as int. Rates, dodge,
 * hit, critical, speed, delay and cooldown values are stored as float.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.Unit;
using UI.CollectBook;
using Controllers;
using Entitas;
namespace UI.CollectBook
{
    public class CollectBookUnitStatInfo
    {
        public int HP { get; private set; }
        public int HPRestore { get; private set; }
        public int AD { get; private set; }
        public int AP { get; private set; }
        public int ADDef { get; private set; }
        public int APDef { get; private set; }
        public float ADDod { get; private set; }
        public float APDod { get; private set; }
        public float AdHit { get; private set; }
        public float ApHit { get; private set; }
        public float CriRate { get; private set; }
        public float CriDmg { get; private set; }
        public float MoveSpeed { get;private set; }
        public float AtkDelay { get; private set; }
        public float CoolTime { get; private set; }

        /// <summary>
        /// kStatEntity must not be null and is read only here; later changes to the entity do not
        /// reach this object.
        /// </summary>
        public CollectBookUnitStatInfo(WorldEntity kStatEntity)
        {
            this.HP = (int)kStatEntity.worldUIStatHP.Value;
            this.HPRestore = (int)kStatEntity.worldUIStatHPRestore.Value;
            this.AD = (int)kStatEntity.worldUIStatAD.Value;
            this.AP = (int)kStatEntity.worldUIStatAP.Value;
            this.ADDef = (int)kStatEntity.worldUIStatADDef.Value;
            this.APDef = (int)kStatEntity.worldUIStatAPDef.Value;
            this.ADDod = (float)kStatEntity.worldUIStatADDod.Value;
            this.APDod = (float)kStatEntity.worldUIStatAPDod.Value;
            this.AdHit = (float)kStatEntity.worldUIStatADHit.Value;
            this.ApHit = (float)kStatEntity.worldUIStatAPHit.Value;
            this.CriRate = (float)kStatEntity.worldUIStatCriRate.Value;
            this.CriDmg = (float)kStatEntity.worldUIStatCriDmg.Value;
            this.MoveSpeed = (float)kStatEntity.worldUIStatMoveSpeed.Value;
            this.AtkDelay = (float)kStatEntity.worldUIStatAtkDelay.Value;
            this.CoolTime = (float)kStatEntity.worldUIStatCooltime.Value;
        }
    }
}
