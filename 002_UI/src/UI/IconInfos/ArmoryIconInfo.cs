/*
 * Copies one world entity's armory cold-gear data for an icon. Init looks the entity up by id,
 * parses its stored gear ID, copies its count and resets the selected count to zero. The values
 * are read only once, so later changes to the entity show up only after Init runs again.
 */
using FF.Types;

namespace UI.IconInfos
{
    public class ArmoryIconInfo : IconInfo
    {
        /// <summary>
        /// Stays -1 until Init has run.
        /// </summary>
        protected int _entityID = -1;
        public int EntityID { get { return _entityID; } protected set { _entityID = value; } }

        protected ColdGearID _coldGearID;
        protected int _count;
        protected int _selectedCount;

        public void Init(int eid)
        {
            EntityID = eid;

            var entity = Contexts.World.GetEntityWithId(eid);
            _coldGearID = ColdGearID.ParseColdGearID(entity.worldArmoryColdGearID.Value);
            _count = entity.worldArmoryColdGearCount.Value;
            _selectedCount = 0;
        }

        public override string GetIconType() { return "ColdGearIcon"; }

        public ColdGearID GetColdGearID() { return _coldGearID; }
        public int GetCount() { return _count; }
        public int GetSelectedCount() { return _selectedCount; }
    }
}
