/*
 * Gathers what a tutorial needs: UI and loading window objects, battle, world and meta contexts,
 * game data and constants, time and instance services, the story player, the event bus and scene
 * UI parts. It also offers a way to send a tutorial progress log.
 */
using Meta;
using ui;
using UnityEngine;
using World;

namespace FF.Tutorial
{
    public interface ITutorialToolkit
    {
        GameObject GetTutorialHostLoadingWindow();
        GameObject GetUIRoot();
        
        /// <summary>
        /// Battle manager and battle contexts are looked up by battle name.
        /// </summary>
        BattleManagerContext GetBattleManagerContext(string battleName);
        BattleRoot GetBattleRoot();
        BattleContext GetBattleContext(string battleName);
        WorldContext GetWorldContext();
        MetaContext GetMetaContext();
        
        GameDataService GetGameDataService();
        T GetConstant<T>(string key);
        IWorldInstService GetWorldInstService();
        ITimeService GetTimeService();
        
        global::StoryPlayer GetStoryPlayer();
        
        IEventBus GetEventBus();

        global::UIBattle GetBattleSceneUI();
        MainTabToggleBar GetMainTabToggleBar();
        
        void SendTutorialLog(string argsTutorialID, int argsSectionIndex);
    }
}
