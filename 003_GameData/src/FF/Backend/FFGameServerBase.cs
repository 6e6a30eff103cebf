/*
 * Adds game-specific request parameters to the generic API server. Each builder override first
 * gets the base object and then stamps this class's state onto it: bare calls get the plan, patch
 * hash, platform, client version and ticker time, session calls get the data hash, and
 * sequence-numbered calls get an empty FFGameParam. Requests carry whatever values were stored
 * before they were built.
 */
using System.Collections.Generic;
using FENVOLIA.Backend;
using FENVOLIA.Backend.Plan;
using FF.GameOpera.JsonObject;

namespace FF.Backend
{
    /// <summary>
    /// Has no fields, so each prmGame it fills is an empty object.
    /// </summary>
    [System.Serializable]
    public class FFGameParam
    {
    }

    public abstract class FFGameServerBase : ApiServer<FFGameParam>
    {
        /// <summary>
        /// May be null: the bare-call builder then leaves planID as the base set it, while
        /// GetGameOperaHashFor needs it set.
        /// </summary>
        protected PlanDoc                                _planDoc;
        private   string                                 _gdHash;
        /// <summary>
        /// Keyed by hash and created empty in the constructor, so lookups never meet a null
        /// dictionary.
        /// </summary>
        protected Dictionary<string, GameOperaSO>        _operas;
        protected string                                 _operaPatchHash;
        protected double                                 _syncTime;

        public PlanDoc PlanDoc
        {
            get { return _planDoc; }
        }

        /// <summary>
        /// Write-only; only MakeParamsForSessionAPI reads it, so it must be set before session
        /// requests are built if they are to carry it.
        /// </summary>
        public string GDHash
        {
            set { _gdHash = value; }
        }

        public string OperaPatchHash
        {
            get { return _operaPatchHash; }
        }

        public double SyncTime
        {
            get { return _syncTime; }
        }

        public FFGameServerBase() : base()
        {
            _operas = new Dictionary<string, GameOperaSO>();
        }

        /// <summary>
        /// Returns null for an unknown hash instead of throwing; a null hash makes TryGetValue
        /// throw ArgumentNullException.
        /// </summary>
        public GameOperaSO GetGameOpera(string hash)
        {
            GameOperaSO so;

            return _operas.TryGetValue(hash, out so) ? so : null;
        }

        public string GetGameOperaHashFor(double gameTime)
        {
            return _planDoc.GetGameOperaHashFor(gameTime);
        }

        protected override CmdParam<T_FUNCPARAM, FFGameParam> MakeParamsForBareAPI<T_FUNCPARAM>(T_FUNCPARAM prmFunc)
        {
            var cmdParam = base.MakeParamsForBareAPI(prmFunc);

            if (null != _planDoc)
                cmdParam.planID = _planDoc.planID;

            // Copied without a check, so a null hash is sent as null.
            cmdParam.opcHash = _operaPatchHash;
            cmdParam.plt = Build.PlayerPlatform;
            // A new version object is built from the Build constants on every call.
            cmdParam.cliVer = new CmdParamCliVer()
            {
                mj = Build.VerMJ,
                mn1 = Build.VerMN1,
                mn2 = Build.VerMN2,
                rev = Build.BuildNo
            };
            // Sends the stored _syncTime; nothing in this class changes it.
            cmdParam.prmNewsTickerInfo = new PrmNewsTickerInfo()
	    {
                newsTickerSyncTime = _syncTime
	    };

            return cmdParam;
        }

        protected override CmdParam<T_FUNCPARAM, FFGameParam> MakeParamsForSessionAPI<T_FUNCPARAM>(
            T_FUNCPARAM prmFunc)
        {
            var cmdParam = base.MakeParamsForSessionAPI(prmFunc);

            // Only session-level calls carry the game data hash. Bare calls do not. (None without a session: the base's null.)
            if (cmdParam != null) cmdParam.gdHash = _gdHash;

            return cmdParam;
        }

        protected override CmdParam<T_FUNCPARAM, FFGameParam> MakeParamsForSeqNoAPI<T_FUNCPARAM>(T_FUNCPARAM prmFunc,
            int seqNo)
        {
            var cmdParam = base.MakeParamsForSeqNoAPI(prmFunc, seqNo);

            // Guarded like the session builder, so the parameter is attached only when the base
            // returned an object.
            if (cmdParam != null) cmdParam.prmGame = new FFGameParam();
            
            return cmdParam;
        }
    }
}
