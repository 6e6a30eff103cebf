/*
 * Gives tutorial code a single access point to game state. The scene references are public fields
 * that TutorialHostStarter fills in its object initializer, and their getters return null until
 * then. Every other getter forwards on each call to the static Contexts or GameInst, so it
 * reflects current state, with no caching.
 */
using FF.GameLog.LogData;
using UnityEngine;

namespace FF.Tutorial
{
    public class TutorialToolkit : ITutorialToolkit
    {
        public GameObject TutorialHostLoadingWindow;
        public GameObject UIRoot;
        public IEventBus EventBus;
        public UIBattle UIBattle;
        public ui.MainTabToggleBar MainTabToggleBar;

        public GameObject GetTutorialHostLoadingWindow() { return TutorialHostLoadingWindow; }

        /// <summary>
        /// Looked up by battle name on every call.
        /// </summary>
        public BattleManagerContext GetBattleManagerContext(string battleName)
        {
            return Contexts.BattleManager(battleName);
        }

        public BattleContext GetBattleContext(string battleName)
        {
            return Contexts.Battle(battleName);
        }

        public WorldContext GetWorldContext()
        {
            return Contexts.World;
        }

        public global::World.IWorldInstService GetWorldInstService()
        {
            return Contexts.WorldInstService;
        }

        public GameObject GetUIRoot()
        {
            return UIRoot;
        }

        public Meta.ITimeService GetTimeService()
        {
            return Contexts.Meta.TimeService;
        }

        public StoryPlayer GetStoryPlayer() { return  GameInst.StoryPlayer; }

        public IEventBus GetEventBus()
        {
            return EventBus;
        }

        public UIBattle GetBattleSceneUI()
        {
            return UIBattle;
        }

        public ui.MainTabToggleBar GetMainTabToggleBar()
        {
            return MainTabToggleBar;
        }

        /// <summary>
        /// Sends a common_tutorial record built from the tutorial ID, a constant 0 and the section
        /// index, passing false as the second argument to GameLog.Log.
        /// </summary>
        public void SendTutorialLog(string tutorialID, int sectionIndex)
        {
            GameLog.GameLog.Log(new common_tutorial(tutorialID, 0, sectionIndex), false);
        }

        public MetaContext GetMetaContext()
        {
            return Contexts.Meta;
        }

        public BattleRoot GetBattleRoot()
        {
            return GameInst.BattleRoot;
        }

        public Meta.GameDataService GetGameDataService()
        {
            return Contexts.GameData;
        }

        public T GetConstant<T>(string key)
        {
            return Contexts.GetConstant<T>(key);
        }
    }
}
