/*
 * Lets the tutorial continue only when the gear upgrade menu reports that an upgrade is ready;
 * otherwise it returns no next section.
 */
using FF;
using FENVOLIA.Backend;
using System.Linq;
using UI.GearUpgrade;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut028 {
    public class DoReinforceSection : M3TutorialSection {

        protected override TutorialSection GetNextTutorialSection()
        {
            string path = "BattleSceneUI/MenuWinBase/Reinforce";
            // Throws if nothing exists at the Reinforce window path, because Find then returns
            // null.
            var upgradeMenu = _toolkit.GetUIRoot().transform.Find(path).GetComponent<GearUpgradeMenu>();
            if (!upgradeMenu.IsReadyToUpgrade())
            {
                return null;
            }

            return NextTutorialSections.FirstOrDefault();
        }
    }
}
