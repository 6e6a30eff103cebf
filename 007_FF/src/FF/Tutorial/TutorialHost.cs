/*
 * Base for tutorial hosts. It holds the players in registration order, and AddTutorialPlayer
 * appends to that list. Subclasses decide which player runs in Update and report the started flag,
 * account level-up and back-button checks.
 */
using System.Collections.Generic;
using FF.Tutorial.TutorialPlayers;
using UnityEngine;

namespace FF.Tutorial
{
    public abstract class TutorialHost : MonoBehaviour, IAccountLevelUpCheckable, IBackButtonBlockableObject
    {
        public GameObject TutorialChapterBoard;

        public abstract bool IsStartedTutorialPlayerExist { get; protected set; }

        public abstract void Init(ITutorialToolkit toolkit);

        public abstract bool IsPossibleAccountLevelUp();

        public abstract bool IsBlockingBackButton();

        protected readonly List<TutorialPlayer> _tutorialPlayers = new List<TutorialPlayer>();
        
        public abstract void Update();

        public void AddTutorialPlayer(TutorialPlayer tutorialPlayer)
        {
            _tutorialPlayers.Add(tutorialPlayer);
        }
    }
}
