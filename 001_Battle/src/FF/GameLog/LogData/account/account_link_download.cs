/*
 * Builds the log record for an account-link download, storing the filter value and the linked
 * platform's display name at construction. FillStaticValues runs the base PlayerData filling
 * first, then sets server id, story progress, hero level and the connected platform list; those
 * fields keep their defaults until it runs.
 */
using FF.GameLog.LogData.Util;
using System;
using System.Collections.Generic;

namespace FF.GameLog.LogData.account
{
    [Serializable]
    public class account_link_download : BaseParam<account_link_download.Data>
    {
        public account_link_download(int filter, string linkConnType)
        {
            data.filter = filter;
            // An unmapped connection code leaves link_platform as an empty string.
            data.link_platform = AccountUtil.GetPlatformName(linkConnType);
        }

        [Serializable]
        public class Data : PlayerData
        {
            public int filter;
            public string link_platform;
            //common
            public string server_id;
            public int max_story; //玩家通關的關卡，例如：第二關_根_原野
            public int pl; //英雄等級，例如：3級

            public override void FillStaticValues()
            {
                base.FillStaticValues();
                server_id = V_server_id;
                max_story = PlayerUtil.V_maxStory;
                pl = PlayerUtil.V_pl;
                platform = AccountUtil.V_platform;
            }

            /// <summary>
            /// 玩家登入平台，例如：苹果
            /// </summary>
            public List<string> platform = new List<string>();
        }
    }
}
