/*
 * Static registry of shared game services and views, reachable from any code through GameInst
 * fields. Each field is null (or zero for the int) until something assigns it, so readers must
 * cope with unset values.
 */
using Utilities;
using FF.PlayBot;
using UI.UnitViewWorld;
using FENVOLIA.Backend;
using UnityEngine;

namespace FF
{
    public static class GameInst
    {
        public static IGameObjectCacheBase GameObjectCacheBase;
        public static GameObjectPoolController GOPC;
        public static StoryPlayer StoryPlayer;
        public static UnitViewWorld UnitViewWorld;
        public static UI.Abyss.AbyssFloorView AbyssFloorBackgroundView;
        /// <summary>
        /// This count is a separate int; nothing in this class ties it to
        /// AbyssFloorViewStack.Count.
        /// </summary>
        public static int AbyssFloorViewStackSize;
        public static System.Collections.Generic.Stack<UI.Abyss.AbyssFloorView> AbyssFloorViewStack;
        public static BattleRoot BattleRoot;
        public static EventManager EventManager;
        public static Downloader Downloader;
        public static BotManager BotManager;
        public static WebImageCache WebImageCache;
        public static Controllers.BattleResourceManager BattleResourceManager;
    }
}
