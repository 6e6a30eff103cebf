/*
 * Inventory filter choices: all, items only, or gear only.
 */
namespace UI.Inventory
{
    public enum EInventoryFilter
    {
        ALL,
        ITEM,
        GEAR
    }
}
