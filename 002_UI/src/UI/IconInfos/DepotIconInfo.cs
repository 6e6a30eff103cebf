/*
 * Copies one world entity's depot cold-relic data for an icon. Init looks the entity up by id,
 * parses its stored relic ID, copies its count and resets the selected count to zero. The values
 * are read only once, so later changes to the entity show up only after Init runs again.
 */
using FF.Types;

namespace UI.IconInfos
{
    public class DepotIconInfo : IconInfo
    {
        /// <summary>
        /// Stays -1 until Init has run.
        /// </summary>
        protected int _entityID = -1;
        public int EntityID { get { return _entityID; } protected set { _entityID = value; } }

        protected ColdRelicID _coldRelicID;
        protected int _count;
        protected int _selectedCount;

        public void Init(int eid)
        {
            EntityID = eid;

            var entity = Contexts.World.GetEntityWithId(eid);
            _coldRelicID = ColdRelicID.ParseColdRelicID(entity.worldDepotColdRelicID.Value);
            _count = entity.worldDepotColdRelicCount.Value;
            _selectedCount = 0;
        }

        public override string GetIconType() { return "ColdRelicIcon"; }

        public ColdRelicID GetColdRelicID() { return _coldRelicID; }
        public int GetCount() { return _count; }
        public int GetSelectedCount() { return _selectedCount; }
    }
}
