/*
 * Serializable help panel content split into three lists. Each HelpStonger entry points to one
 * panel_Path, while each HelpMats entry nests its own HelpMat list, and every HelpMat has a name,
 * unlock text and a panel_Path.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
    [Serializable]
    public class HelpPanel
    {
        public List<HelpStonger> helpStonger;
        public List<HelpMats> helpMat;
        public List<HelpTeam> helpteam;

        [Serializable]
        public class HelpStonger
        {
            public string id;
            public string icon_name;
            public string item_Title;
            public string item_Desc;
            public string panel_Path;
        }
        [Serializable]
        public class HelpMats
        {
            public string id;
            public string icon_name;
            public string item_Title;
            public string item_Desc;
            public List<HelpMat> helpmat;
        }
        [Serializable]
        public class HelpMat
        {
            public string matName;
            public string unlockText;
            public string panel_Path;
        }
        /// <summary>
        /// HelpTeam declares no fields, so helpteam entries carry no data.
        /// </summary>
        [Serializable]
        public class HelpTeam
        {

        }
    }
}
