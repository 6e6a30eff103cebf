/*
 * Holds a snapshot of one monster type's stats for the log. It records how many share it, integer
 * combat values and HP, and float rates for critical hits, movement and attack delay.
 */
namespace Battle.Logger            {
    [Battle]
    public class MonsterStatComponent    : Entitas.IComponent
    {
        public string UnitID;
        public int Count;
        public int Level;
        public int AD; // ATK
        public int AP;
        public int ADDef; //DEF
        public int APDef; //DEF
        public int HP;
        public float CriRate;
        public float CriDmg;
        public float MoveSpeed;
        public float AtkDelay;
    }
}
