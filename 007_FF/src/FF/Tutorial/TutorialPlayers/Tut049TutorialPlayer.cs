/*
 * Ready when incident_quick_battle is unlocked and the topmost menu is the incident dungeon lobby
 * with its auto-finish button not disabled. Always playable.
 */
namespace FF.Tutorial.TutorialPlayers
{
    using System.Linq;
    using UI;
    using UnityEngine;

    public class Tut049TutorialPlayer : M1TutorialPlayer
    {
        public Tut049TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            if (!Contexts.World.IsUnlocked("incident_quick_battle"))
            {
                return false;
            }

            // The last entry of the menu stack is taken as the top, and an empty stack gives null,
            // which fails.
            GameObject topUi = _toolkit.GetBattleSceneUI().GetMenuUIStack().LastOrDefault();
            if (topUi == null)
            {
                return false;
            }

            IncidentDungeonLobby incidentDungeonLobby = topUi.GetComponent<IncidentDungeonLobby>();
            if (incidentDungeonLobby == null || incidentDungeonLobby.AutoFinishButton.State == ButtonComponents.DarkableButtonComponents.ButtonState.Disabled)
            {
                return false;
            }

            return true;
        }
    }
}
