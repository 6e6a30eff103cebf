/*
 * Waits until the lobby is free for popups (notice board unlocked, no covering UI, map animation,
 * tutorial or guide active, and the quests tab selected), then runs five window-opening commands
 * in one frame and destroys its own GameObject. Start must run first, since it builds the command
 * list and caches the progress map manager that LateUpdate reads.
 */
using System.Collections.Generic;
using FF.Commands;
using UnityEngine;

namespace FF
{
    public class GreetingUIOpener : MonoBehaviour
    {
        private List<Command> _commands;

        public FF.Tutorial.TutorialHost TutorialHost;
        public Guide.GuideHost GuideHost;

        private UI.MainLobby.ProgressMapManager _progressMapManager;

        public void Start()
        {
            // Each command carries its own string key, and the list order is the order in which
            // they execute within that frame.
            this._commands = new List<Command>(new Command[]
            {
                new TryOpenAttendanceEventWindowCommand("NEWONE"),
                new TryOpenConnAccountEventWindowCommand("AccConn1"),
                new TryOpenFirstpaymentEventWindowCommand("FIRST_BUY"),
                new TryOpenFreshmanRepresentEventWindowCommand("nbachi"),
                new TryOpenNewbieEventWindowCommand("NewbiePack"),
            });

            this._progressMapManager = UIBattle.Instance.GetProgressMapManager;
        }

        private void LateUpdate()
        {
            if (!Contexts.World.IsUnlocked("noticeboard_open"))
            {
                return;
            }

            if (UIBattle.Instance.IsAnyBaseCoveringUIOpen())
            {
                return;
            }

            if (this._progressMapManager.IsAutoGoToNext || this._progressMapManager.IsPlayingAnimation)
            {
                return;
            }

            if (this.TutorialHost.IsStartedTutorialPlayerExist)
            {
                return;
            }

            if (this.GuideHost.IsPlayingGuideExists())
            {
                return;
            }

            if (UIBattle.Instance.GetMainTabIndexSeleced () !=  ui.MainTabIndex.Quests)
            {
                return;
            }

#pragma warning disable 612
            foreach (var command in this._commands)
            {
                command.Execute();
            }
#pragma warning restore 612

            // Destroying the object after one pass means the commands run at most once per
            // instance.
            Destroy(this.gameObject);
        }
    }
}
