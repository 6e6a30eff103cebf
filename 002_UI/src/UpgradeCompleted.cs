using UnityEngine.UI;

namespace UI.Temple
{
    /// <summary>
    /// Popup that shows one unit on a unit card under a title: the unit just upgraded, or a unit
    /// picked from a probability list.
    /// </summary>
    public class UpgradeCompleted : T2MenuUI
    {
        public Text TitleText;
        public UI.UnitCard.UnitCard UnitCard;

        public void Init(int unitEid)
        {
            var unitE = Contexts.World.GetEntityWithId(unitEid);
            if (UnitCard != null && unitE != null)
            {
                UnitCard.SetUnitEntity(unitE);
            }
        }
    }
}
