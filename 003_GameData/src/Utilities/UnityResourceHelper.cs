/*
 * Names the asset bundles the game loads and tells which of them are built in. GetABNames loads
 * the AssetBundleMap asset from Resources on every call and filters its entries by their builtIn
 * flag according to a BUNDLE_TYPE. IsBuiltIn is a membership test over that built-in list. Story
 * bundle names are made by lowercasing story IDs, and GetLoadAtStartInitABNames returns a fixed
 * list of seven names taken from the constants.
 */
using System.Collections.Generic;

namespace Utilities
{
    public static class UnityResourceHelper
    {
        /// <summary>
        /// Selects which map entries GetABNames returns. BUILT_IN and DOWNLOAD split the entries by
        /// their builtIn flag, so together they cover exactly what ALL returns.
        /// </summary>
        public enum BUNDLE_TYPE
        {
            ALL,
            BUILT_IN,
            DOWNLOAD
        }

        /// <summary>
        /// Bundle name strings. When passed to IsBuiltIn, they are matched exactly against the
        /// names in the map, so their lowercase spelling matters.
        /// </summary>
        public const string Root = "root";
        public const string BuiltInSound = "builtin_sound";
        public const string UIBuiltIn = "ui_new";
        public const string Bgm = "bgm";
        public const string Sound = "sound";
        public const string Effects = "effects";
        public const string Battle = "battle";
        public const string Backgrounds = "backgrounds";
        public const string SOs = "so";
        public const string BgmBattle = "bgm_battle";
        public const string BgmRelic = "bgm_relic";
        public const string Units = "units";
        public const string UI = "ui";
        public const string Tutorial = "tutorial";
        public const string Market = "ui_market";
        public const string VillageStation = "ui_villagestation";
        public const string VillageMarket = "ui_villagemarket";
        public const string VillageEmbassy = "ui_villageembassy";
        public const string VillageConcert = "ui_villageconcert";
        public const string VillageOffice = "ui_villageoffice";
        public const string VillageHall = "ui_villagehall";
        public const string Friend = "ui_friend";
        public const string Pub = "ui_pub";
        public const string Inven = "ui_inven";
        public const string UnitDetailInfo = "ui_unitdetailinfo";
        public const string TestBattle = "ui_testbattle";
        public const string ManageParty = "ui_manageparty";
        public const string HeroMap = "ui_heromap";
        public const string Gear = "ui_gear";
        public const string OptionMenu = "ui_optionmenu";
        public const string MailBox = "ui_mailbox";
        public const string UIBattle = "ui_battle";
        public const string FieldBattle = "ui_fieldbattle";
        public const string Incident = "ui_incident";
        public const string Abyss = "ui_abyss";
        public const string Assault = "ui_assault";
        public const string Clash = "ui_clash";
        public const string Nightmare = "ui_nightmare";
        public const string Eclipse = "ui_eclipse";
        public const string Event = "ui_event";
        public const string ContTest = "ui_conttest";

        public const string ThumbnailImage = "ui_thumbnailimage";
        public const string UnitIconThumbnail = "ui_uniticonthumbnail";
        public const string UnitCardThumbnail = "ui_unitcardthumbnail";
        public const string CurrencyThumbnail = "ui_currencythumbnail";
        public const string EtcThumbnail = "ui_etcthumbnail";
        public const string GearIconThumbnail = "ui_geariconthumbnail";
        public const string GearCardThumbnail = "ui_gearcardthumbnail";
        public const string ItemThumbnail = "ui_itemthumbnail";
        public const string RelicThumbnail = "ui_relicthumbnail";
        public const string ScoreThumbnail = "ui_scorethumbnail";
        public const string UnitCard = "ui_unitcard";
        public const string Icon = "ui_icon";
        public const string HelpPanel = "ui_help";
        public const string PopupGift = "ui_popup_gift";
        public const string Activity = "ui_activity";
        public const string Explain = "ui_explain";
        public const string Arena = "ui_arena";

        public static List<string> GetABNames(BUNDLE_TYPE bundleType)
        {
            // Resources.Load returns null when no AssetBundleMap asset of this type is found, and
            // the loop below then throws NullReferenceException.
            var map = UnityEngine.Resources.Load<AssetBundleMap>("AssetBundleMap");
            var abList = new List<string>();

            // Names are appended in the map's order, and duplicates are kept.
            foreach (var a in map.assetBundleData)
            {
                var isItem = false;

                switch (bundleType)
                {
                    case BUNDLE_TYPE.BUILT_IN:
                        isItem = a.builtIn;
                        break;
                    case BUNDLE_TYPE.DOWNLOAD:
                        isItem = !a.builtIn;
                        break;
                    case BUNDLE_TYPE.ALL:
                    // A value outside the enum, such as a cast int, lands here and is treated as
                    // ALL.
                    default:
                        isItem = true;
                        break;
                }

                if (isItem)
                {
                    abList.Add(a.name);
                }
            }

            return abList;
        }

        /// <summary>
        /// Rebuilds the built-in list from the map on every call and searches it linearly with an
        /// exact, case-sensitive string match.
        /// </summary>
        public static bool IsBuiltIn(string abName)
        {
            var builtInList = GetABNames(BUNDLE_TYPE.BUILT_IN);
            return builtInList.Contains(abName);
        }

        public static string GetStoryABName(string storyId)
        {
            // ToLower uses the current culture, and the bundle name is just the lowercased ID, so
            // "Story01" becomes "story01". A null ID throws.
            var storyAB = storyId.ToLower();
            return storyAB;
        }

        /// <summary>
        /// Returns one name per ID in input order; a null list throws.
        /// </summary>
        public static List<string> GetStoryABNames(List<string> storyIds)
        {
            var ret = new List<string>();

            foreach (var storyId in storyIds)
            {
                ret.Add(GetStoryABName(storyId));
            }

            return ret;
        }

        public static List<string> GetLoadAtStartInitABNames()
        {
            // Builds a new list on each call, so callers may change it without affecting later
            // calls. The seven names always come in this order.
            var ret = new List<string>();

            ret.Add(UnityResourceHelper.Bgm);
            ret.Add(UnityResourceHelper.Sound);
            ret.Add(UnityResourceHelper.SOs);
            ret.Add(UnityResourceHelper.Effects);
            ret.Add(UnityResourceHelper.Backgrounds);
            ret.Add(UnityResourceHelper.Battle);
            ret.Add(UnityResourceHelper.BgmBattle);

            return ret;
        }
    }
}
