/*
 * Holds the game operations configuration as a Unity ScriptableObject: content openings, messages,
 * play servers, chat servers and a metadata hash. Each content opening can carry a fixed schedule
 * and a repeating loop schedule. GetSchedLoopIdx maps a game time to one loop window, and
 * ContOpenInst records such a resolved window with its times. OpenIDFor and ParseOpenID convert
 * between a feature, instance ID and loop index and a single string ID. MsgCont serves localized
 * text and URLs, falling back to the plain field, and the CleanUp methods prune entries by ID
 * prefix or feature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;

namespace FF.GameOpera.JsonObject {
    [Serializable]
    public class GameOperaSO : ScriptableObject {
        public Meta meta;
        public List<ContOpen> ContOpen;
        public List<MsgCont> MsgCont;
        public List<PlayServer> PlayServer; // for country-specific server on-off, multi local-language support
        public List<ChatServer> ChatServer; // for allowed chat servers management

        /// <summary>
        /// Lazily built map from message id to message; it is built once on the first GetMsgCont
        /// and never rebuilt, so later changes to the MsgCont list are not seen after that.
        /// </summary>
        private Dictionary<string, MsgCont> _dictMsgCont;

        public MsgCont GetMsgCont(string id)
        {
            // cache and look up
            if (_dictMsgCont == null)
            {
                _dictMsgCont = new Dictionary<string, MsgCont>();
                foreach (var mc in MsgCont)
                {
                    // Indexer assignment means a duplicate id keeps the last entry instead of
                    // throwing as Add would.
                    _dictMsgCont[mc.id] = mc;
                }
            }
            // An unknown id gives null.
            if (!_dictMsgCont.TryGetValue(id, out var getMsgCont)) return null;
            return getMsgCont;
        }

        /// <summary>
        /// Entries whose id or instID starts with "test" in any case are removed only when
        /// isServerModeTest is false, while "clibot" entries are removed in both modes; every id
        /// and instID must be non-null because ToLower is called on each.
        /// </summary>
        public void CleanUpTests(bool isServerModeTest) {
            if (!isServerModeTest) {
                ContOpen.RemoveAll(co => co.instID.ToLower().StartsWith("test"));
                MsgCont.RemoveAll(mc => mc.id.ToLower().StartsWith("test"));
            }
            ContOpen.RemoveAll(co => co.instID.ToLower().StartsWith("clibot"));
            MsgCont.RemoveAll(mc => mc.id.ToLower().StartsWith("clibot"));
        }

        public void CleanUpNulls() {
            foreach (var co in ContOpen) {
            }
        }

        /// <summary>
        /// Compares the raw feature string, case-sensitive, not the parsed Feature.
        /// </summary>
        public void CleanUpServerOnly() {
            ContOpen.RemoveAll(co => co.feature == "ArenaLoopBot");
        }
    }

    [Serializable]
    public class ChatServer {
        public const string CategoryServer = "server";
        public const string CategoryLang = "lang";

        public string category;
        public string type; // lang: locale code
        public int channelNo;
        public string address;
        public int port;

        public bool enabled;

        /// <summary>
        /// Builds the channel key. Category "server" with channelNo 3 gives "server_3"; "lang" with
        /// type "en" and channelNo 1 gives "lang_en_1"; any other category gives null, which
        /// ToString prints as an empty part.
        /// </summary>
        public string ChannelID {
            get {
                switch (category) {
                    case CategoryServer: return $"{CategoryServer}_{channelNo}";
                    case CategoryLang: return $"{CategoryLang}_{type}_{channelNo}";
                    default: return null;
                }
            }
        }

        public override string ToString() => $"{ChannelID}_{address}:{port}_on={enabled}";
    }

    public class OpenID {
        public ContOpenFeat Feature { get; private set; }
        public string InstID { get; private set; }
        public int LoopIdx { get; private set; }

        /// <summary>
        /// Format: feature@instID or feature@instID#n. An unknown feature becomes NULL_VAL instead
        /// of failing. With no "#n" part, LoopIdx is -1. OpenIDFor writes loopIdx+1, so n-1 is
        /// stored and a round trip gives the same index back.
        /// </summary>
        public static OpenID ParseOpenID(string openID) {
            // Exactly one '@' is required; "a@b@c" splits into three parts and throws.
            var ff_bb = openID.Split('@');
            if (ff_bb.Length != 2) throw new FFException("invalid openID " + openID);
            if (!Enum.TryParse<ContOpenFeat>(ff_bb[0], out var feat)) feat = ContOpenFeat.NULL_VAL; // special use; no check here

            // A second '#' gives three parts and throws, and an empty instID such as "a@#2" throws
            // below.
            var ii_ll = ff_bb[1].Split('#');
            if (ii_ll.Length != 2 && ii_ll.Length != 1) throw new FFException("invalid openID " + openID);

            var instID = ii_ll[0];
            if (String.IsNullOrEmpty(instID)) throw new FFException("invalid instID in openID " + openID);

            var loopIdx = -1;
            // TryParse sets loopIdx to 0 on failure, but the throw follows, so the -1 default
            // survives only when there is no '#'.
            if (ii_ll.Length > 1 && !int.TryParse(ii_ll[1], out loopIdx)) {
                throw new FFException("invalid loopIdx in openID " + openID);
            }

            // Example: "X@inst#3" gives LoopIdx 2, which OpenIDFor turns back into "#3";
            // "X@inst#0" gives -1, the same as no suffix.
            return new OpenID() {
                Feature = feat,
                InstID = instID,
                LoopIdx = (ii_ll.Length > 1) ? loopIdx - 1 : loopIdx,
            };
        }

        // type conversion for building dictionary more conveniently
        public static implicit operator OpenID(string strID) {
            // Assigning any string to an OpenID parses it, so a malformed string throws
            // FFException at the assignment.
            return ParseOpenID(strID);
        }
    }

    [Serializable]
    public class ContOpenBase : Base {
        /// <summary>
        /// Cache for Feature; NULL_VAL means not parsed yet, so an unparsable feature string is
        /// parsed again on every read.
        /// </summary>
        private ContOpenFeat _coFeat = ContOpenFeat.NULL_VAL;

        public string feature;
        public string instID;

        // Fixed time schedule fields
        public int schFixPreSec;
        public double schFixStT;
        public double schFixEdT;
        public int schFixPostSec;

        // Loop schedule fields
        public double schLoopStT;
        public int schLoopPeriodSec;
        public int schLoopPreSec;
        public int schLoopDurSec;
        public int schLoopPostSec;
        public int schLoopCnt;

        /// <summary>
        /// Once a parse succeeds, the value is cached, and later changes to feature are not picked
        /// up.
        /// </summary>
        public ContOpenFeat Feature {
            get {
                if (_coFeat == ContOpenFeat.NULL_VAL) {
                    if (Enum.TryParse<ContOpenFeat>(feature, out var coFeat)) {
                        _coFeat = coFeat;
                    }
                }
                return _coFeat;
            }
        }

        /// <summary>
        /// Compares names as strings, so it works even when feature does not parse; case must
        /// match.
        /// </summary>
        public bool IsFeat(ContOpenFeat coFeat) { return coFeat.ToString() == feature; }

        public override bool IsTestData() { return IsTestPrefixed(instID); }

        // 0. to check if it's a scheduled content event
        public bool IsSchedFix() { return schFixStT != 0 && schFixEdT != 0; }
        /// <summary>
        /// A zero start, duration or period switches loop scheduling off; the period is also the
        /// divisor in GetSchedLoopIdx.
        /// </summary>
        public bool IsSchedLoop() { return schLoopStT != 0 && schLoopDurSec != 0 && schLoopPeriodSec != 0; }

        // 1. to check if the content event should be launched with some pre-launch time to set up
        public bool IsInSchedFix(double gameTime) { return IsSchedFix() && (schFixStT <= gameTime && gameTime < schFixEdT); }
        /// <summary>
        /// The pre-window is [start - preSec, start), which is empty when preSec is 0.
        /// </summary>
        public bool IsInSchedFixPre(double gameTime) { return IsSchedFix() && (schFixStT - schFixPreSec <= gameTime && gameTime < schFixStT); }
        /// <summary>
        /// The post-window is [end, end + postSec), which is empty when postSec is 0.
        /// </summary>
        public bool IsInSchedFixPost(double gameTime) { return IsSchedFix() && (schFixEdT <= gameTime && gameTime < schFixEdT + schFixPostSec); }
        /// <summary>
        /// Each window is pre, then start, then end, then post. Returns -1 with all outs set to 0
        /// when outside a window. Example: with start 1000, period 100, pre 10, duration 50 and
        /// post 5, time 1195 gives index 2 and 1190/1200/1250/1255. The index is counted from the
        /// start of each pre-window, so a pre-window of any loop maps to that loop's index.
        /// </summary>
        public int GetSchedLoopIdx(double gameTime, out double prT, out double stT, out double edT, out double poT) {
            prT = 0;
            stT = 0; edT = 0; poT = 0;
            if (!IsSchedLoop()) return -1;

            var gameTimeLoopOrigin = schLoopStT - schLoopPreSec;
            if (gameTime < gameTimeLoopOrigin) return -1;
            // The difference is not negative after the check above, so truncating to int acts as
            // floor.
            var loopIdx = (int)((gameTime - gameTimeLoopOrigin) / schLoopPeriodSec);
            // A schLoopCnt of 0 or below means unlimited loops; otherwise indexes from schLoopCnt
            // on lie past the last loop.
            if (schLoopCnt > 0 && loopIdx >= schLoopCnt) return -1;

            var loopPrT = gameTimeLoopOrigin + loopIdx * schLoopPeriodSec;
            var loopStT = schLoopStT + loopIdx * schLoopPeriodSec;
            var loopEdT = loopStT + schLoopDurSec;
            var loopPoT = loopEdT + schLoopPostSec;

            // Times in the gap after a post-window and before the next pre-window give -1: with
            // the summary's numbers, 1270 computes index 2 but is at or past 1255.
            if (loopPrT <= gameTime && gameTime < loopPoT) {
                prT = loopPrT;
                stT = loopStT;
                edT = loopEdT;
                poT = loopPoT;
                return loopIdx;
            }
            return -1;
        }

        // converter functions between openID and ff_bb & ii_ll
        public static string OpenIDFor(string feature, string instID, int loopIdx) {
            // The text number is loopIdx + 1, so ("a", "b", 0) gives "a@b#1"; a negative index
            // drops the '#' part, matching ParseOpenID's -1.
            return (loopIdx < 0)
                ? $"{feature}@{instID}"
                : $"{feature}@{instID}#{(loopIdx + 1)}";
        }
        /// <summary>
        /// Same format, using the enum member name as the feature.
        /// </summary>
        public static string OpenIDFor(ContOpenFeat feature, string instID, int loopIdx) {
            return (loopIdx < 0)
                ? $"{feature}@{instID}"
                : $"{feature}@{instID}#{(loopIdx + 1)}";
        }

        // ScriptableObject has no constructor, need to provide help method
        public static ContOpenBase CopyFrom(ContOpenBase other) {
            // Copies only the feature, instance and schedule fields listed here; a ContOpen passed
            // in comes back as a plain ContOpenBase, and the Feature cache starts unset.
            return new ContOpenBase() {
                feature = other.feature,
                instID = other.instID,
                schFixPreSec = other.schFixPreSec,
                schFixStT = other.schFixStT,
                schFixEdT = other.schFixEdT,
                schFixPostSec = other.schFixPostSec,
                schLoopStT = other.schLoopStT,
                schLoopPeriodSec = other.schLoopPeriodSec,
                schLoopPreSec = other.schLoopPreSec,
                schLoopDurSec = other.schLoopDurSec,
                schLoopPostSec = other.schLoopPostSec,
                schLoopCnt = other.schLoopCnt,
            };
        }
    }

    [Serializable]
    public class ContOpen : ContOpenBase {
        // commands
        public string cmTypeID;
        /// <summary>
        /// Zero means no play limit; see CanPlayMore.
        /// </summary>
        public int cmPlayCnt;

        // timed dungeon specifics
        public string tdType;
        public string tdUILoc;

        // shopper specifics; deals table in gd is only materialized currently
        public string shprTab; // simple addressing; shopper search gd.unt_shopTbl.Find_shopTab(shprTab)->ShopTab->ShopDeal
        public string shprTag; // complex addressing: since there can be custom tag expansion rule logic, search selected shopper for tag->tabName->tabDeal
        public int shprLimitTSec;

        // server presentation only override content
        public ValuObj svpValu; // available in Purchase only
        public List<int> svpPrices; // available in ArenaRankRewardBonus only

        // sun-server mod
        public string arenaRewTbl;
        public string arenaRankRewTbl;

        // arena patch
        public double alFightTimeSec;

        /// <summary>
        /// Example: with cmPlayCnt 3 and playCountAdded 1, playedCount 3 gives true and 4 gives
        /// false; cmPlayCnt 0 always gives true.
        /// </summary>
        public bool CanPlayMore(int playedCount, int playCountAdded = 0) {
            return cmPlayCnt == 0 || (playedCount < (cmPlayCnt + playCountAdded));
        }

        public GameEnums.TimedDgnType TDType { get; protected set; }

        /// <summary>
        /// TDType keeps its default until Customize runs; an empty or unknown tdType gives NONE.
        /// </summary>
        public override void Customize(IGameData gameData) {
            base.Customize(gameData);
            TDType = Enum.TryParse<GameEnums.TimedDgnType>(tdType, out var val) ? val : GameEnums.TimedDgnType.NONE;
        }
    }

    /// <summary>
    /// One resolved window of a ContOpen; the loop index and four times line up with the outputs of
    /// GetSchedLoopIdx.
    /// </summary>
    public class ContOpenInst {
        public ContOpen oContOpen;
        public int loopIdx;

        public string openID;
        public double prT;
        public double stT;
        public double edT;
        public double poT;

        /// <summary>
        /// -1 is the no-loop index that OpenIDFor and ParseOpenID also use.
        /// </summary>
        public ContOpenInst() { loopIdx = -1; }

        public ContOpenInst(ContOpen oContOpen, int loopIdx, string openId, double prT, double stT, double edT, double poT) {
            this.oContOpen = oContOpen;
            this.loopIdx = loopIdx;
            this.openID = openId;
            this.prT = prT;
            this.stT = stT;
            this.edT = edT;
            this.poT = poT;
        }

        /// <summary>
        /// Never negative: any time past edT gives 0.
        /// </summary>
        public double GetTimeLeft(double currTime) => Math.Max(0, edT - currTime);
        /// <summary>
        /// Both ends are inclusive, unlike the half-open windows in ContOpenBase, so currTime equal
        /// to edT still counts.
        /// </summary>
        public bool InBetweenStartEnd(double currTime) => stT <= currTime && currTime <= edT;
    }

    [Serializable]
    public class Meta {
        public string hash;
    }

    [Serializable]
    public class LocalText {
        public string lc;
        public string text;
    }

    [Serializable]
    public class MsgCont : IMessage {
        public string id;
        [SerializeField] protected string title;
        [SerializeField] protected List<LocalText> titleLocal;
        [SerializeField] protected string body;
        [SerializeField] protected List<LocalText> bodyLocal;
        [SerializeField] protected string imageURL;
        [SerializeField] protected List<LocalText> imageURLLocal;
        [SerializeField] protected string linkURL;
        [SerializeField] protected List<LocalText> linkURLLocal;
        [SerializeField]
        protected List<FF.Types.Valu.ValuObj> arrValus;

        [SerializeField]
        protected string context;

        #region message interface
        /// <summary>
        /// This and the next three getters use the first entry whose lc equals langCode exactly; if
        /// that entry has empty text, the plain field is returned without trying later entries for
        /// the same code.
        /// </summary>
        protected string GetTitle(string langCode) {
            if (titleLocal != null) {
                var lt = titleLocal.FirstOrDefault(i => i.lc == langCode);
                if (lt != null && !string.IsNullOrEmpty(lt.text)) return lt.text;
            }
            return title;
        }

        protected string GetBody(string langCode) {
            if (bodyLocal != null) {
                var lt = bodyLocal.FirstOrDefault(i => i.lc == langCode);
                if (lt != null && !string.IsNullOrEmpty(lt.text)) return lt.text;
            }
            return body;
        }

        public string GetImageURL(string langCode) {
            if (imageURLLocal != null) {
                var lt = imageURLLocal.FirstOrDefault(i => i.lc == langCode);
                if (lt != null && !string.IsNullOrEmpty(lt.text)) return lt.text;
            }
            return imageURL;
        }

        public string GetLinkURL(string langCode) {
            if (linkURLLocal != null) {
                var lt = linkURLLocal.FirstOrDefault(i => i.lc == langCode);
                if (lt != null && !string.IsNullOrEmpty(lt.text)) return lt.text;
            }
            return linkURL;
        }

        /// <summary>
        /// Every message reports the fixed sender type "SYSTEM".
        /// </summary>
        public string GetMessageFromType() {
            return "SYSTEM";
        }

        public string GetMessageTitle(string langCode) {
            return GetTitle(langCode);
        }

        public string GetMessageBody(string langCode) {
            return GetBody(langCode);
        }

        public string GetMessageImageURL(string langCode) {
            return GetImageURL(langCode);
        }

        public string GetMessageLinkURL(string langCode) {
            return GetLinkURL(langCode);
        }

        /// <summary>
        /// A null list and an empty list both count as having no items.
        /// </summary>
        public bool HasMessageValu() {
            return arrValus != null && arrValus.Count > 0;
        }

        /// <summary>
        /// Returns null when arrValus is null, so callers check HasMessageValu first.
        /// </summary>
        public IEnumerable<FF.Types.Valu.ValuObj> GetMessageValus() {
            return arrValus;
        }

        public bool IsMessageNoRcvAll() {
            return false;
        }
        #endregion
    }

    [Serializable]
    public class PlayServer {
        public int serverNo;
        public string serverID;
        public bool open;
        public bool recommended;
        public bool primary;
    }
}
