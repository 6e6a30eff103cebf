/*
 * Gathers account values for game log records from the start context: account GUID, server player
 * GUID, country code and the list of connected sign-in platforms. Each single-value getter catches
 * any exception and returns a fixed fallback, so building a log never throws on missing account
 * data.
 */
using System;
using System.Collections.Generic;

namespace FF.GameLog.LogData.Util
{
    public static class AccountUtil
    {
        public const string platform_guest = "Guest";

        public static readonly Dictionary<string, string> platform_names = new Dictionary<string, string>()
        {
            { "AP", "AppleSignIn" },
            { "GG", "GoogleSignIn" },
            { "FB", "Facebook" },
        };

        public static string V_gnid
        {
            get
            {
                try
                {
                    return Contexts.Start.startAccInfoService.accInfoLoad.GetAccInfo().Guid;
                }
                catch (Exception) { return ""; }
            }
        }

        public static string V_nid
        {
            get
            {
                try
                {
                    return Contexts.Start.Server.PlayerGUID;
                }
                catch (Exception) { return ""; }
            }
        }

        public static string GetPlatformName(string connType)
        {
            // A code missing from platform_names yields an empty string rather than an exception.
            if (!platform_names.ContainsKey(connType))
                return "";
            return platform_names[connType];
        }

        public static List<string> V_platform
        {
            get
            {
                List<string> platformList = new List<string>();

                foreach (var e in StartContext.ConnTypes)
                {
                    // The "GC" code is skipped before the connection check, so it never appears in
                    // the list.
                    if(e == "GC") continue;
                    if (Contexts.Start.IsAccountConnected(e))
                    {
                        platformList.Add(GetPlatformName(e));
                    }
                }

                // Example: with nothing connected the result is a one-item list holding "Guest",
                // while a connected but unmapped code adds an empty string instead.
                if (platformList.Count == 0) platformList.Add(platform_guest);

                return platformList;
            }
        }

        public static string V_country_ip
        {
            get
            {
                try
                {
                    return Contexts.Start.startAccInfoService.accInfoLoad.GetAccInfo().CountryCode;
                }
                catch (Exception) { return "__"; }
            }
        }
    }
}
