/*
 * Runs at most one tutorial at a time. Init builds a map from each tutorial to its prerequisite
 * tutorials, using PriorTutorial game data. When nothing is running, Update takes the first
 * registered player that is not cleared, has all its prerequisites cleared and reports ready, then
 * marks it started and starts it. On finish, the flag is cleared, the player is removed and a
 * finished event goes out on the bus. While a tutorial runs, account level-up is refused and the
 * back button is blocked.
 */
using System;
using System.Collections.Generic;
using FF.Tutorial.TutorialPlayers;
using GameData.JsonObject;
using UnityEngine;

namespace FF.Tutorial
{
    public class M1TutorialHost : TutorialHost
    {
        private bool _isStartedTutorialPlayerExist;

        public override bool IsStartedTutorialPlayerExist
        {
            get => _isStartedTutorialPlayerExist;
            // In test builds the skip panel is shown only while a tutorial plays.
            protected set
            {
                _isStartedTutorialPlayerExist = value;

                if (Build.IsTestBuild)
                {
                    TutorialSkipButtonPanel.SetActive(value);
                }
            }
        }

        /// <summary>
        /// Maps a tutorial ID to its distinct prerequisite IDs. A missing key means the tutorial
        /// has no prerequisites.
        /// </summary>
        private Dictionary<string, List<string>> _priorTutorialIDsByTutorialID;

        /// <summary>
        /// Set on each Init call, so it refers to the host initialized last.
        /// </summary>
        public static TutorialHost Instance;

        public GameObject TutorialSkipButtonPanel;
        
        
        private ITutorialToolkit _toolkit;

        public override void Init(ITutorialToolkit toolkit)
        {
            _toolkit = toolkit;
            
            Instance = this;
            // The panel is hidden first, and destroyed outside test builds. The property setter
            // touches it only in test builds, so the destroyed panel is never accessed afterwards.
            TutorialSkipButtonPanel.SetActive(false);
            
            if (!Build.IsTestBuild)
            {
                Destroy(TutorialSkipButtonPanel);
            }

            _priorTutorialIDsByTutorialID = new Dictionary<string, List<string>>();
            // Duplicate rows are dropped. For example, rows (A,B), (A,B) and (A,C) give A -> [B,
            // C].
            foreach (PriorTutorial priorTutorial in _toolkit.GetGameDataService().GetList<PriorTutorial>())
            {
                String tutorialID = priorTutorial.tutorialID;
                String priorTutorialID = priorTutorial.priorTutorialID;

                if (!_priorTutorialIDsByTutorialID.ContainsKey(tutorialID))
                {
                    _priorTutorialIDsByTutorialID[tutorialID] = new List<string>();
                }

                if (!_priorTutorialIDsByTutorialID[tutorialID].Contains(priorTutorialID))
                {
                    _priorTutorialIDsByTutorialID[tutorialID].Add(priorTutorialID);
                }
            }
        }

        /// <summary>
        /// Returns true when the ID has no entry. Otherwise every prerequisite must be done: with A
        /// -&gt; [B, C], B done and C not, the result is false.
        /// </summary>
        private bool IsPriorTutorialCleared(String tutorialID)
        {
            if (!(_priorTutorialIDsByTutorialID.ContainsKey(tutorialID)))
            {
                return true;
            }
            
            foreach (string priorTutorialID in _priorTutorialIDsByTutorialID[tutorialID])
            {
                if (!(IsTutorialCleared(priorTutorialID)))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsTutorialCleared(String tutorialID)
        {
            return _toolkit.GetWorldContext().IsTutoDone(tutorialID);
        }

        /// <summary>
        /// While a player is running, no new one is chosen. TutorialHostPump calls this each frame.
        /// </summary>
        public override void Update()
        {
            if (IsStartedTutorialPlayerExist)
            {
                return;
            }

            TutorialPlayer tutorialPlayer = GetPlayableTutorialPlayer();
            if (tutorialPlayer == null)
            {
                return;
            }
            
            // The flag is set before Start, so later frames skip selection. In test builds,
            // setting it also shows the skip panel.
            IsStartedTutorialPlayerExist = true;

            // The handler is attached before Start, so it is in place even if the player finishes
            // during Start. Removing the player keeps it from being picked again.
            tutorialPlayer.PlayerFinishedEvent += (sender, args) =>
            {
                IsStartedTutorialPlayerExist = false;

                _tutorialPlayers.Remove(tutorialPlayer);

                _toolkit.GetEventBus().TriggerTutorialFinishedEvent(this, new TutorialEventFinishedArgs
                {
                    TutorialID = tutorialPlayer.GetTutorialID()
                });
            };
            
            tutorialPlayer.Start();
        }
        
        /// <summary>
        /// List order is priority: the first player that passes all three checks wins. Cleared
        /// players are skipped but stay in the list. Returns null when no player qualifies.
        /// </summary>
        private TutorialPlayer GetPlayableTutorialPlayer()
        {
            for (int i = 0; i < _tutorialPlayers.Count; ++i)
            {
                TutorialPlayer tutorialPlayer = _tutorialPlayers[i];
                
                if (IsTutorialCleared(tutorialPlayer.GetTutorialID()))
                {
                    continue;
                }
                
                if (!IsPriorTutorialCleared(tutorialPlayer.GetTutorialID()))
                {
                    continue;
                }

                if (tutorialPlayer.IsReady())
                {
                    return tutorialPlayer;
                }
            }

            return null;
        }

        public override bool IsPossibleAccountLevelUp()
        {
            if (IsStartedTutorialPlayerExist)
            {
                return false;
            }

            return true;
        }

        public override bool IsBlockingBackButton()
        {
            return IsStartedTutorialPlayerExist;
        }
    }
}
