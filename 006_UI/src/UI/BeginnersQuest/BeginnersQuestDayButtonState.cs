/*
 * Three display states of a beginners-quest day button.
 */
namespace UI.BeginnersQuest
{
    public enum BeginnersQuestDayButtonState
    {
        Locked,
        Unlocked,
        Selected
    }
}
