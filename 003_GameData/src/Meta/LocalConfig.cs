/*
 * Serializable local configuration that groups system switches, test options, the asset bundle
 * source, play bot, feature, debug logging and chat settings, plus a list of game server entries.
 * Each server entry is identified by its serverMode. The getter methods look an entry up by that
 * mode and return one of its URLs.
 */
using System;
using System.Collections.Generic;

namespace Meta
{
    [System.Serializable] 
    public class LocalConfig
    {
        [System.Serializable] 
        public class LocalConfigGameSvr
        {
            public string serverMode;

            public string logUrl;
            public string baseUrl;

            public string gdCliUrl;
            public string gdAbUrl;
            public string gdTxtUrl;
        }

        [System.Serializable] 
        public class LocalConfigSystemSettings
        {
            public bool useAssetBundle;
            public bool useGameDataFromServer;
        }

        [System.Serializable] 
        public class LocalConfigTestMode
        {
            public bool isOn;
            public string modeType;
            public bool enableTestMain;
            public bool showFPS;
        }

        [System.Serializable] 
        public class AssetBundle
        {
            public bool forceBuiltIn;
            public string baseUrl;
        }

        [System.Serializable] 
        public class PlayBot
        {
            public string launchScript;
        }

        [System.Serializable] 
        public class Feature
        {
            public Publish publish;

            [System.Serializable] 
            public class Publish
            {
                public bool tordenix;
            }
        }
        
        [System.Serializable]
        public class DebugLogMode
        {
            public bool showUnitPowerLog;
            public bool showActiveSkillDesc;
        }
        
        [System.Serializable]
        public class Chat
        {
            public bool enabled;
            public string address;
            public int port;
        }

        public LocalConfigSystemSettings systemSettings;
        public LocalConfigTestMode testMode;
        public AssetBundle assetBundle;
        public PlayBot playBot;
        public Feature feature;
        public DebugLogMode debugLogMode;
        public Chat chat;
        /// <summary>
        /// Server entries; each URL getter picks the first entry whose serverMode equals its
        /// argument exactly, case included.
        /// </summary>
        public List<LocalConfigGameSvr> gameSvrs;
        public string defaultServerMode;

        public string GetServerBaseURLFor(string serverMode)
        {
            // If no entry has that serverMode, Find returns null and reading baseUrl throws
            // NullReferenceException, so callers must pass a mode that exists in gameSvrs; the
            // other getters behave the same way.
            return gameSvrs.Find(e => e.serverMode == serverMode).baseUrl;
        }

        public string GetGameLogBaseURLFor(string serverMode)
        {
            return gameSvrs.Find(e => e.serverMode == serverMode).logUrl;
        }

        public string GetDataCliURLFor(string serverMode)
        {
            return gameSvrs.Find(e => e.serverMode == serverMode).gdCliUrl;
        }

        public string GetDataTxtURLFor(string serverMode)
        {
            return gameSvrs.Find(e => e.serverMode == serverMode).gdTxtUrl;
        }

        public string GetDataABURLFor(string serverMode)
        {
            return gameSvrs.Find(e => e.serverMode == serverMode).gdAbUrl;
        }
    }
}
