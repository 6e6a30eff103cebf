/*
 * Copies the item ID and count from one world inventory entity into an icon's data. The values are
 * read once in Init and are not refreshed afterwards; EntityID stays -1 until Init runs.
 */
namespace UI.IconInfos
{
    public class InvenIconInfo : IconInfo
    {
        protected int _entityID = -1;
        public int EntityID { get { return _entityID; } protected set { _entityID = value; } }

        protected string _itemID;
        protected int _count;

        public void Init(int eid)
        {
            EntityID = eid;

            var entity = Contexts.World.GetEntityWithId(eid);
            _itemID = entity.worldInvenItemID.Value;
            _count = entity.worldInvenItemCount.Value;
        }

        public override string GetIconType() { return "ItemIcon"; }

        public string GetItemID() { return _itemID; }
        public int GetCount() { return _count; }
    }
}
