/*
 * Batches game-log records and posts them to a log backend through the AppServer command channel.
 * EnqueueCommonLog turns each record into a name plus a JSON string and appends it to the shared
 * _logDatas list. Update counts unscaled time, and once more than 0.3 s has passed, the
 * parameterless SendCommonLog moves the whole list into one gamelog/sendCommons request. The
 * generic SendCommonLog instead sends a single parameter object at once through CallSendLog. Both
 * paths wrap their parameters with MakeParamsForBareAPI and build the address with GetURLFor.
 */
using FENVOLIA.Backend;
using System;
using System.Collections.Generic;
using FF;
using UnityEngine;

using UnityEngine.Events;

namespace FF.GameLog.Server 
{
    using Debug = UnityEngine.Debug;

    /// <summary>
    /// DEV infra : 로그 서버
    /// </summary>
    public class LogServer : FENVOLIA.Backend.AppServer
    {
        public string BaseURL;      

        // ==============================================
        // GameLogs

        private const float SEND_LOG_DELAY = 0.3f;
        private float curLogDelay;
        public List<FF.Param.GameLogSendCommons.LogData> _logDatas = new List<FF.Param.GameLogSendCommons.LogData>();

        /// <summary>
        /// BaseURL is used as a composite format string, so it needs a {0} slot: ".../{0}" with cmd
        /// "gamelog/sendCommons" gives ".../gamelog/sendCommons". Any other unescaped brace in
        /// BaseURL makes string.Format throw.
        /// </summary>
        public string GetURLFor(string cmd) { return string.Format(this.BaseURL, cmd); }

        protected override void Update()
        {
            base.Update();

            // The tick that passes the threshold resets and flushes without adding its own delta,
            // so the next interval starts from zero.
            if (this.curLogDelay > SEND_LOG_DELAY)
            {
                curLogDelay = 0;
                this.SendCommonLog();
            }
            else this.curLogDelay += Time.unscaledDeltaTime;
        }

        /// <summary>
        /// Only writes a warning to the log; the user-action callback is not invoked here.
        /// </summary>
        override protected void OpenL1ErrorAlert(string errType, string errCode, string errMsg, UnityAction OnUserAction, double value1 = 0)
        {
            Debug.LogWarning("GameLog.LogServer:OpenL1ErrorAlert - " + errType + ", " + errCode + ", " + errMsg);
        }

        override protected string GetLanguageCode()
        {
            return null;
        }

        #region -- PRIVATE

        /// <summary>
        /// Wraps the function parameter with the player platform and the four client version parts
        /// from Build, using GameParamEmpty as the second type argument.
        /// </summary>
        protected virtual CmdParam<T_FUNCPARAM, GameParamEmpty> MakeParamsForBareAPI<T_FUNCPARAM>(T_FUNCPARAM prmFunc)
        {
            return new CmdParam<T_FUNCPARAM, GameParamEmpty>()
            {
                prmFunc = prmFunc,
                plt = Build.PlayerPlatform,
                cliVer = new CmdParamCliVer()
                {
                    mj = Build.VerMJ,
                    mn1 = Build.VerMN1,
                    mn2 = Build.VerMN2,
                    rev = Build.BuildNo
                }
            };
        }

        private void HandleApiRes(bool l1Success, string cmd, string logName, string strJsApiRes)
        {
            if (l1Success)
            {
                L3FuncResLog jsonRes = JsonUtility.FromJson<L3FuncResLog>(strJsApiRes);
                if (jsonRes.aec.Equals("OK"))
                {
                    if (jsonRes.funcRes.IsOK)
                    {

                    }
                    else
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as the command is handed to SendCommand; the outcome reaches
        /// HandleApiRes only later, through the callback.
        /// </summary>
        protected bool CallSendLog<T_FUNCPARAM>(string cmd, T_FUNCPARAM prmFunc) 
            where T_FUNCPARAM : BaseParamBase
        {
            var jsn = JsonUtility.ToJson(MakeParamsForBareAPI<T_FUNCPARAM>(prmFunc));
            SendCommand(GetURLFor(cmd), jsn, (ok, res) => { HandleApiRes(ok, cmd, prmFunc.name, res); }, DefaultRetryCount);
            return true;
        }
        #endregion

        public void SendCommonLog<T_FUNCPARAM>(T_FUNCPARAM prmFunc)
            where T_FUNCPARAM : BaseParamBase
        {
            Debug.Log("GameLog.LogServer: SendLog " + prmFunc.name);

            CallSendLog("gamelog/sendCommon", prmFunc);
        }

        /// <summary>
        /// Name-Data 셋으로 데이터를 모아서 보낸다.
        /// </summary>
        public void EnqueueCommonLog(string logName, LogData.BaseData logData)
        {
            Debug.Log("GameLog.LogServer: SendLog " + logName);

            // The record is turned into a JSON string right here, so changes made to logData after
            // this call do not affect the queued entry.
            FF.Param.GameLogSendCommons.LogData l = new Param.GameLogSendCommons.LogData()
            {
                name = logName,
                datastr = JsonUtility.ToJson(logData)
            };

            this._logDatas.Add(l);
        }

        void SendCommonLog()
        {
            if (this._logDatas.Count <= 0) return;
            // Copy first, then clear, so the request holds its own list and entries enqueued from
            // now on start the next batch.
            List<Param.GameLogSendCommons.LogData> logDatas = new List<Param.GameLogSendCommons.LogData>();
            logDatas.AddRange(this._logDatas);
            this._logDatas.Clear();

            var prmFunc = new Param.GameLogSendCommons()
            {
                logs = logDatas
            };
            var jsn = JsonUtility.ToJson(MakeParamsForBareAPI<Param.GameLogSendCommons>(prmFunc));

            var cmd = "gamelog/sendCommons";
            SendCommand(GetURLFor(cmd), jsn, (ok, res) => { HandleApiRes(ok, cmd, "multi", res); }, DefaultRetryCount);
        }
    }
}
