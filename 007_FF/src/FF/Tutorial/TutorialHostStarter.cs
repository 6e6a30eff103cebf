/*
 * Decides at scene start whether the tutorial system runs at all and, if it does, wires it up.
 * When the "IgnoreTutorial" preference is positive, it removes the host and this starter and
 * starts the idle battle at once. Otherwise it builds one event bus and one toolkit, which the
 * host and every tutorial player share. It then keeps only the players whose IDs appear in game
 * data, ordered by their orderNumber, and registers the unfinished, playable ones with the host.
 * Finally it chains the idle battle to the end of the opening tutorial and destroys itself.
 */
using FF.Tutorial.TutorialPlayers;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UI;
using UnityEngine.EventSystems;

namespace FF.Tutorial
{
    public class TutorialHostStarter : MonoBehaviour
    {
        const string TheLastStartTutorialID = "TUT_001_G";
        public TutorialHost TutorialHost;
        public AccountLevelUpDetector AccountLevelUpDetector;
        public GameObject TutorialHostLoadingWindow;

        void Start()
        {
            // Any positive value skips the whole tutorial; TutorialSkipEventHandler sets it to 1.
            // Unity defers Destroy to the end of the frame, so StartIdleBattle still runs here,
            // and the early return keeps the rest of Start from touching the destroyed host.
            if (PlayerPrefs.GetInt("IgnoreTutorial", 0) > 0)
            {
                Destroy(TutorialHost.gameObject);
                Destroy(gameObject);
                StartIdleBattle();
                return;
            }

            var eventBus = new EventBus();

            // Marks a finished tutorial as done only when it is not done already, so a second
            // finish event for the same ID does not call SetTutoDoneCallPre again.
            eventBus.TutorialFinishedEvent += delegate(object sendar, TutorialEventFinishedArgs args)
            {
                string tutorialID = args.TutorialID;
                if(Contexts.World.IsTutoDone(tutorialID)) return;
                
                Contexts.World.SetTutoDoneCallPre(tutorialID);
            };

            eventBus.TutorialFinishedEvent += delegate(object sender, TutorialEventFinishedArgs args)
            {
                if (args.TutorialID == TheLastStartTutorialID) return;
            };

            // Any exception reported through the bus is shown to the player as an OK-only message
            // box with its message, file name and line number.
            eventBus.ExceptionOccuredEvent += delegate(object sendar, ExceptionOccuredEventArgs args)
            {
                UIOpener.OpenMessageBox($"{args.Message}\n{args.FileName}\n{args.LineNumber}", MsgPopup.ButtonFlag.OK);
            };

            // The single toolkit is handed to the host and to each player's Init.
            // UIBattle.Instance must already exist when Start runs, because the toolkit reads it
            // four times here.
            var toolkit = new TutorialToolkit
            {
                UIRoot = UIBattle.Instance.gameObject,
                EventBus = eventBus,
                UIBattle = UIBattle.Instance,
                MainTabToggleBar = UIBattle.Instance.GetMainTabToggleBar(),
                TutorialHostLoadingWindow = TutorialHostLoadingWindow,
            };
            TutorialHost.Init(toolkit);

            // Kept in its own variable because its finish event is chained to the idle battle
            // further down.
            var openingTutorialPlayer = new OpeningTutorialPlayer();

            IOrderedEnumerable<GameData.JsonObject.Tutorial> orderedTutorial = Contexts.GameData.GetList<GameData.JsonObject.Tutorial>().OrderBy(item => item.orderNumber);


            // The order of this list does not decide play order; game data does. Several IDs reuse
            // M2TutorialPlayer. An ID with no game-data row is never played.
            var tutorialPlayers = new List<TutorialPlayer>()
            {
                openingTutorialPlayer,
                new Tut001ATutorialPlayer( "TUT_001_A", "TutorialChapters/Tut001ATutorialChapter"),
                new Tut001BTutorialPlayer( "TUT_001_B", "TutorialChapters/Tut001BTutorialChapter"),
                new Tut001CTutorialPlayer( "TUT_001_C", "TutorialChapters/Tut001CTutorialChapter"),
                new Tut001DTutorialPlayer( "TUT_001_D", "TutorialChapters/Tut001DTutorialChapter"),
                new Tut001ETutorialPlayer ( "TUT_001_E", "TutorialChapters/Tut001ETutorialChapter"),
                new M2TutorialPlayer      ( "TUT_001_F", "TutorialChapters/Tut001FTutorialChapter"),
                new Tut001GTutorialPlayer ( "TUT_001_G", "TutorialChapters/Tut001GTutorialChapter"),
                new Tut001HTutorialPlayer ( "TUT_001_H", "TutorialChapters/Tut001HTutorialChapter"),
                new Tut001ITutorialPlayer ( "TUT_001_I", "TutorialChapters/Tut001ITutorialChapter"),
                new Tut001JTutorialPlayer ( "TUT_001_J", "TutorialChapters/Tut001JTutorialChapter"),
                new Tut001KTutorialPlayer ( "TUT_001_K", "TutorialChapters/Tut001KTutorialChapter"),
                new Tut002TutorialPlayer  ( "TUT_002",   "TutorialChapters/Tut002TutorialChapter"),
                new Tut050TutorialPlayer  ( "TUT_050",   "TutorialChapters/Tut050TutorialChapter"),
                new M2TutorialPlayer      ( "TUT_026",   "TutorialChapters/Tut026TutorialChapter"),
                new Tut010TutorialPlayer  ( "TUT_010",   "TutorialChapters/Tut010TutorialChapter"),
                new M2TutorialPlayer      ( "TUT_011",   "TutorialChapters/Tut011TutorialChapter"),
                new Tut004TutorialPlayer  ( "TUT_004",   "TutorialChapters/Tut004TutorialChapter"),
                new Tut020TutorialPlayer  ( "TUT_020",   "TutorialChapters/Tut020TutorialChapter"),
                new Tut005TutorialPlayer  ( "TUT_005",   "TutorialChapters/Tut005TutorialChapter"),
                new M2TutorialPlayer      ( "TUT_027",   "TutorialChapters/Tut027TutorialChapter"),
                new Tut012TutorialPlayer  ( "TUT_012",   "TutorialChapters/Tut012TutorialChapter"),
                new Tut013TutorialPlayer  ( "TUT_013",   "TutorialChapters/Tut013TutorialChapter"),
                new Tut015TutorialPlayer  ( "TUT_015",   "TutorialChapters/Tut015TutorialChapter"),
                new Tut039TutorialPlayer  ( "TUT_039",   "TutorialChapters/Tut039TutorialChapter"),
                new Tut028TutorialPlayer  ( "TUT_028",   "TutorialChapters/Tut028TutorialChapter"),
                new Tut040TutorialPlayer  ( "TUT_040",   "TutorialChapters/Tut040TutorialChapter"),
                new Tut022TutorialPlayer  ( "TUT_022",   "TutorialChapters/Tut022TutorialChapter"),
                new Tut029TutorialPlayer  ( "TUT_029",   "TutorialChapters/Tut029TutorialChapter"),
                new Tut024TutorialPlayer  ( "TUT_024",   "TutorialChapters/Tut024TutorialChapter"),
                new Tut031TutorialPlayer  ( "TUT_031",   "TutorialChapters/Tut031TutorialChapter"),
                new Tut007TutorialPlayer  ( "TUT_007",   "TutorialChapters/Tut007TutorialChapter"),
                new Tut021TutorialPlayer  ( "TUT_021",   "TutorialChapters/Tut021TutorialChapter"),
                new Tut049TutorialPlayer  ( "TUT_049",   "TutorialChapters/Tut049TutorialChapter"),
                new Tut051TutorialPlayer  ( "TUT_051",   "TutorialChapters/Tut051TutorialChapter"),
                new Tut052TutorialPlayer   ( "TUT_052",   "TutorialChapters/Tut052TutorialChapter"),
                new TutloserTutorialPlayer ( "TUT_loser", "TutorialChapters/TutloserTutorialChapter"),
            };

            // Example: game-data rows (orderNumber 1, "TUT_001_B"), (2, "TUT_001_A"), (3, an ID
            // with no player) give [B player, A player]. FindIndex returns the first match, so if
            // two players share an ID only the earlier one is used.
            var orderedTutorialPlayers = new List<TutorialPlayer>();
            for (int i = 0; i < orderedTutorial.Count(); i++)
            {
                GameData.JsonObject.Tutorial gdTutorial = orderedTutorial.ElementAt(i);
                int index = tutorialPlayers.FindIndex(item => item.GetTutorialID().Equals(gdTutorial.id));
                if (index >= 0)
                {
                    orderedTutorialPlayers.Add(tutorialPlayers[index]);
                }
            }

            // Every ordered player is initialised, even one that is then skipped. Finished players
            // are dropped. Unplayable ones are marked done without playing. The rest go to the
            // host in orderNumber order.
            orderedTutorialPlayers.ForEach(tutorialPlayer =>
            {
                tutorialPlayer.Init(toolkit, TutorialHost.TutorialChapterBoard);

                if (tutorialPlayer.IsFinishedTutorialPlayer())
                {
                    return;
                }

                if (false == tutorialPlayer.IsPlayable())
                {
                    toolkit.GetWorldContext().SetTutoDoneCallPre(tutorialPlayer.GetTutorialID());
                    return;
                }

                if(null == Contexts.GameData.Get<GameData.JsonObject.Tutorial>(tutorialPlayer.GetTutorialID())) return;

                TutorialHost.AddTutorialPlayer(tutorialPlayer);
            });

            // Registered only after all players have been added to the host.
            AccountLevelUpDetector.RegistDetectTarget(TutorialHost);

            // If game data has no row for the opening tutorial, neither branch below runs, and
            // this method never starts the idle battle.
            GameData.JsonObject.Tutorial g = Contexts.GameData.Get<GameData.JsonObject.Tutorial>(openingTutorialPlayer.GetTutorialID());

            if(null != g)
            {
                // A finished or unplayable opening tutorial starts the idle battle at once;
                // otherwise the battle waits for that player's finish event.
                if (openingTutorialPlayer.IsFinishedTutorialPlayer() || false == openingTutorialPlayer.IsPlayable())
                {
                    StartIdleBattle();
                }
                else
                {
                    openingTutorialPlayer.PlayerFinishedEvent += delegate(object sender, System.EventArgs args)
                    {
                        StartIdleBattle();
                    };
                }
            }

            GameInst.EventManager.TriggerEvent<IAddBackButtonBlockableObjectEventHandler>(delegate (IAddBackButtonBlockableObjectEventHandler handler, BaseEventData data)
            {
                handler.AddBackButtonBlockableObject(TutorialHost);
            });

            // StartIdleBattle uses only Contexts and GameInst, not members of this component, so
            // the delegate registered above can still call it after this object is destroyed.
            Destroy(gameObject);
        }

        /// <summary>
        /// Creates a world entity that carries an "IdleBattle" status-changed event, then asks
        /// every IBattleViewEventHandler to show the view with that same name and flag.
        /// </summary>
        void StartIdleBattle() {
            WorldEntity worldEntity = Contexts.World.CreateEntity();
            worldEntity.AddWorldBattleStatusChangedEvent("IdleBattle", true);

            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate(IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
        }
    }
}
