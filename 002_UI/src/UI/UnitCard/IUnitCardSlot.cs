/*
 * Slot that returns its UnitCard or replaces it and returns a UnitCard; partyID is optional.
 */
namespace UI.UnitCard
{
    public interface IUnitCardSlot
    {
        UnitCard GetUnitCard();
        UnitCard ReplaceUnitCard(UnitCard unitCard, string partyID = "");
    }
}
