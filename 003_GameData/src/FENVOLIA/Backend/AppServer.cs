/*
 * Sends JSON commands to backend URLs over HTTP and keeps failed ones for retry, as a Unity
 * component. SendCommand and SendLoginServerCommand start a HttpNetwork.SendRequest coroutine,
 * whose callback either hands the response to the caller's L1CBFunc or queues an L1Call. Calls
 * with retries left go to l1Retries, which Update counts down and resends. Calls out of retries,
 * or sent while the device has no network, go to l1PendRetries and raise a NO_RESP or
 * NO_CONNECTION alert; dismissing that alert moves them back into l1Retries. StopServer drops both
 * queues and turns later sends and callbacks into no-ops until ResumeServer.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using FENVOLIA.Helper;

namespace FENVOLIA.Backend
{
    /// <summary>
    /// Subclasses supply the alert UI shown for L1 errors and the language code used to pick the
    /// maintenance message.
    /// </summary>
    public abstract class AppServer : MonoBehaviour
    {
        /// <summary>
        /// ok is true only for an answered call, and then strJsCmdRes is the raw JSON body; the
        /// command-error path passes false with an empty string.
        /// </summary>
        public delegate void L1CBFunc(bool ok, string strJsCmdRes);

        /// <summary>
        /// A request waiting to be resent with the same url, body and callback. retryCountLeft is
        /// the number of further automatic retries, and isLogin makes Update resend it through
        /// SendLoginServerCommand instead of SendCommand.
        /// </summary>
        public class L1Call
        {
            public readonly string url;
            public readonly string prmCmd;
            public readonly L1CBFunc cbFunc;
            public readonly int retryCountLeft;
            public float retryDelayLeft;
            public bool isLogin;

            public L1Call(string url, string prmCmd, L1CBFunc cbFunc, int retryCountLeft, float retryDelayLeft)
            {
                this.url = url;
                this.prmCmd = prmCmd;
                this.cbFunc = cbFunc;
                this.retryCountLeft = retryCountLeft;
                this.retryDelayLeft = retryDelayLeft;
            }
        }

        /// <summary>
        /// Active retries: Update lowers each one's retryDelayLeft every frame and resends it once
        /// the delay reaches zero.
        /// </summary>
        List<L1Call> l1Retries;
        /// <summary>
        /// Retries parked behind an alert; they stay here until ContinuePendingRetries runs, which
        /// the NO_RESP and NO_CONNECTION alerts do when the user acts.
        /// </summary>
        List<L1Call> l1PendRetries;
        /// <summary>
        /// Public, but Awake sets these to 5 and 5 seconds, so values set before Awake are
        /// replaced.
        /// </summary>
        public int DefaultRetryCount;
        public float DefaultRetryDelay;

        private bool _serverStopped;

        /// <summary>
        /// Number of HTTP requests in flight: raised before each coroutine starts and lowered first
        /// thing in its callback, even when the server has been stopped meanwhile.
        /// </summary>
        protected int _sendingCount;
        /// <summary>
        /// Start time of the most recent send only, so with overlapping requests TimeSinceRequest
        /// measures from the newest one.
        /// </summary>
        protected double _requestBeginTime;

        /// <summary>
        /// Set while an alert is open; any further error is only logged, so its queued retry waits
        /// in l1Pendretries for the open alert's dismissal.
        /// </summary>
        private bool _openL1ErrorPopup;

        public AppServerL1UserEvent OnL1ErrorUserFeedback = new AppServerL1UserEvent();

        protected abstract void OpenL1ErrorAlert(string errType, string errCode, string errMsg, UnityAction OnUserAction, double value1 = 0);
        protected abstract string GetLanguageCode();

        /// <summary>
        /// Maps a command error code to fatal or recoverable. Unrecognised codes are logged and
        /// treated as fatal; CMDERR_API_CALL is non-fatal but has no branch of its own in
        /// SendCommand, so it reaches the caller as a plain failure.
        /// </summary>
        static bool IsCmdErrFatal(string cec)
        {
            switch (cec)
            {
                case "CMDERR_PARAM_PARSE":
                case "CMDERR_UNDEFINED":
                case "CMDERR_UNHANDLED":
                case "CMDERR_WRONG_API":
                    return true;
                case "CMDERR_UNDER_MAINTN":
                case "CMDERR_API_CALL":
                case "CMDERR_SERVER_NOT_READY":
                    return false;
                default:
                    Debug.LogError("L1: Unknown CMDERR " + cec);
                    return true;
            }
        }


        public bool IsServerStopped
        {
            get { return _serverStopped; }
        }

        /// <summary>
        /// Seconds since the latest send started, or 0 when nothing is in flight.
        /// </summary>
        public double TimeSinceRequest
        {
            get
            {
                if (_sendingCount <= 0) return 0;
                return Time.realtimeSinceStartup - _requestBeginTime;
            }
        }

        /// <summary>
        /// True while any retry is counting down; calls parked in l1PendRetries do not count.
        /// </summary>
        public bool HasRetryInDelay
        {
            get { return l1Retries.Count > 0; }
        }

        public bool IsSendingRequest
        {
            get { return _sendingCount > 0; }
        }

        // Use this for initialization
        void Awake()
        {
            // The lists are created here, so sending or touching the retry properties before Awake
            // would hit null lists.
            l1Retries = new List<L1Call>();
            l1PendRetries = new List<L1Call>();
            DefaultRetryCount = 5;
            DefaultRetryDelay = 5f;

            _serverStopped = false;
            _sendingCount = 0;
            _requestBeginTime = 0;
        }

        /// <summary>
        /// Clears queued and parked retries; requests already in flight are not cancelled, their
        /// callbacks just return early while _serverStopped is set.
        /// </summary>
        protected virtual void ResetStates()
        {
            l1Retries.Clear();
            l1PendRetries.Clear();
        }

        /// <summary>
        /// Set the flag before clearing, so callbacks arriving later are ignored instead of queuing
        /// new retries.
        /// </summary>
        public void StopServer()
        {
            _serverStopped = true;
            ResetStates();
        }

        /// <summary>
        /// Only clears the flag: retries dropped by StopServer are not restored.
        /// </summary>
        public void ResumeServer()
        {
            _serverStopped = false;
        }

        /// <summary>
        /// Logs every error but shows at most one alert at a time. FATAL only clears the flag,
        /// UNDER_MAINTN also raises OnL1ErrorUserFeedback with the error type, and the connection
        /// errors resume parked retries.
        /// </summary>
        void TriggerL1Error(string errType, string errCode, string errMsg, double value1 = 0)
        {
            Debug.LogWarning(errType + " - " + errCode + " - " + errMsg);
            if (_openL1ErrorPopup)
            {
                return;
            }
            _openL1ErrorPopup = true;
            switch (errType)
            {
                case "FATAL":
                    OpenL1ErrorAlert(errType, errCode, errMsg, () => {
                        _openL1ErrorPopup = false;
                    });
                    break;
                case "UNDER_MAINTN":
                    OpenL1ErrorAlert(errType, errCode, errMsg, () => {
                        _openL1ErrorPopup = false;
                        OnL1ErrorUserFeedback?.Invoke(errType);
                    }, value1);
                    break;
                case "NO_RESP":
                case "NO_CONNECTION":
                    OpenL1ErrorAlert(errType, errCode, errMsg, () =>
                    {
                        _openL1ErrorPopup = false;
                        ContinuePendingRetries();
                    });
                    break;
            }


        }

        /// <summary>
        /// Send command and bypass internet connection verification
        /// </summary>
        public void SendLoginServerCommand(
            string url,
            string prmCmd,
            L1CBFunc l1CBFunc,
            int retryCountLeft)
        {
            // Unlike SendCommand, this path skips the reachability check and does not parse a
            // command error code: any non-empty successful HTTP answer goes to the callback as ok.
            if (_serverStopped)
            {
                Debug.LogWarning("ServerStopped. ignoring " + prmCmd + " call.");
                return;
            }
            Debug.Log("---------- SendCommand" + " url=" + url
                + "/" + prmCmd
            );

            ++_sendingCount;
            _requestBeginTime = Time.realtimeSinceStartup;
            StartCoroutine(HttpNetwork.SendRequest(url, prmCmd, (bool httpSuccess, string response, Dictionary<string, string> headers) =>
            {
                --_sendingCount;

                if (_serverStopped)
                {
                    Debug.LogWarning("ServerStopped. ignoring " + prmCmd + " callback.");
                    return;
                }
                if (httpSuccess)
                {
                    l1CBFunc(true, response);
                }
                else
                {
                    Debug.Log("HTTP Failure :" + response);
                    // Failure with retries left queues a resend after DefaultRetryDelay with the
                    // count lowered by one. For example, a first call with 5 retries fails and is
                    // resent with 4, then 3, down to 0.
                    if (retryCountLeft > 0)
                    {
                        l1Retries.Add(new L1Call(url, prmCmd, l1CBFunc, retryCountLeft - 1, DefaultRetryDelay) { isLogin = true });
                        Debug.Log(string.Format("L1: SendRequest: retrying ... {0}", retryCountLeft));
                    }
                    else
                    {
                        // Out of retries: park the call with a fresh DefaultRetryCount and zero
                        // delay, so after the alert is dismissed it resends on the next Update.
                        l1PendRetries.Add(new L1Call(url, prmCmd, l1CBFunc, DefaultRetryCount, 0) { isLogin = true });
                        Debug.Log("L1: CMDERR_SERVER_NOT_READY: retry count exceeded");
                        TriggerL1Error("NO_RESP", "RETRY_COUNT_EXCEEDED", url);
                    }
                }
            }));
        }

        public void SendCommand(
            string url,
            string prmCmd,
            L1CBFunc l1CBFunc,
            int retryCountLeft,
            bool retrying = false)
        {
            if (_serverStopped)
            {
                Debug.LogWarning("ServerStopped. ignoring " + prmCmd + " call.");
                return;
            }
            Debug.Log("---------- SendCommand" + " url=" + url
                + "/" + prmCmd
            );

            // With no network the request is not sent at all; it is parked and the alert is
            // raised, so a retry happens only after the user dismisses the alert.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                    l1PendRetries.Add(new L1Call(url, prmCmd, l1CBFunc, DefaultRetryCount, 0));
                    Debug.Log("L1: Intenet Not Connected");
                    TriggerL1Error("NO_CONNECTION", "INTERNET_NOT_CONNECTED", url);

            }
            else
            {
                ++_sendingCount;
                _requestBeginTime = Time.realtimeSinceStartup;
                StartCoroutine(HttpNetwork.SendRequest(url, prmCmd, (bool httpSuccess, string response, Dictionary<string, string> headers) =>
                {
                    --_sendingCount;

                    if (_serverStopped)
                    {
                        Debug.LogWarning("ServerStopped. ignoring " + prmCmd + " callback.");
                        return;
                    }
                    if (httpSuccess)
                    {
                        // Only the minimal L1 fields are parsed here; the full response string is
                        // what the caller receives.
                        L1CmdResMin cr = JsonUtility.FromJson<L1CmdResMin>(response);
                        string cec = cr.cec;
                        if (cr.cec == "OK")
                        {
                            l1CBFunc(true, response);

                        }
                        else
                        {
                            // Fatal command errors raise an alert and never reach l1CBFunc, so the
                            // caller gets no callback for them.
                            if (IsCmdErrFatal(cec))
                            {
                                TriggerL1Error("FATAL", "SERVER_BUG", cec);
                            }
                            else if (cec.Equals("CMDERR_UNDER_MAINTN"))
                            {
                                string maintn_msg = "";
                                double maintn_end_time = 0;
                                // The message stays empty when no localMsgs entry has a language
                                // code equal to GetLanguageCode(). The end time is read only when
                                // localMsgs is non-empty and endDateT is positive; otherwise 0 is
                                // passed as value1.
                                if (cr.maintn_msg != null && cr.maintn_msg.localMsgs != null && cr.maintn_msg.localMsgs.Count > 0)
                                {
                                    var langCode = GetLanguageCode();
                                    var ml = cr.maintn_msg.localMsgs.Find(lm => lm.lc == langCode);
                                    if(ml != null)
                                    {
                                        maintn_msg = ml.msg;
                                    }
                                    if (cr.maintn_msg.endDateT > 0)
                                    {
                                        double cur_time = Utils.CurrentSystemTimeInSec();
                                        maintn_end_time = cr.maintn_msg.endDateT;
                                        Debug.Log(string.Format("endTime: {0}s", maintn_end_time));
                                    }
                                }
                                TriggerL1Error("UNDER_MAINTN", "", maintn_msg, maintn_end_time);
                            }
                            else if (cec.Equals("CMDERR_SERVER_NOT_READY"))
                            {
                                // Server not ready is retried like an HTTP failure, lowering
                                // retryCountLeft each time.
                                if (retryCountLeft > 0)
                                {
                                    l1Retries.Add(new L1Call(url, prmCmd, l1CBFunc, retryCountLeft - 1, DefaultRetryDelay));
                                    Debug.Log(string.Format("L1: CMDERR_SERVER_NOT_READY: retrying ... {0}", retryCountLeft));
                                }
                                else
                                {
                                    // Unlike the other exhausted cases, this one is parked with
                                    // DefaultRetryDelay, so after dismissal it waits that long
                                    // before resending.
                                    l1PendRetries.Add(new L1Call(url, prmCmd, l1CBFunc, DefaultRetryCount, DefaultRetryDelay));
                                    Debug.Log("L1: CMDERR_SERVER_NOT_READY: retry count exceeded");
                                    TriggerL1Error("NO_RESP", "RETRY_COUNT_EXCEEDED", url);
                                }
                            }
                            else
                            {
                                // Remaining recoverable codes reach the caller as a failure with
                                // an empty string, not the response body.
                                l1CBFunc(false, "");
                            }
                        }

                    }
                    else
                    {
                        Debug.Log("HTTP Failure :" + response);
                        if (retryCountLeft > 0)
                        {
                            l1Retries.Add(new L1Call(url, prmCmd, l1CBFunc, retryCountLeft - 1, DefaultRetryDelay));
                            Debug.Log(string.Format("L1: SendRequest: retrying ... {0}", retryCountLeft));
                        }
                        else
                        {
                            l1PendRetries.Add(new L1Call(url, prmCmd, l1CBFunc, DefaultRetryCount, 0));
                            Debug.Log("L1: CMDERR_SERVER_NOT_READY: retry count exceeded");
                            TriggerL1Error("NO_RESP", "RETRY_COUNT_EXCEEDED", url);
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Parked calls keep the delay they were given; those parked with 0 resend on the next
        /// Update.
        /// </summary>
        public void ContinuePendingRetries()
        {
            l1Retries.AddRange(l1PendRetries);
            l1PendRetries.Clear();
        }

        protected virtual void Update()
        {
            float dt = Time.unscaledDeltaTime;
            // Walks backwards so RemoveAt(i) does not shift entries not yet visited. Resending
            // here never adds to l1Retries during the loop, because additions happen in later
            // coroutine callbacks or go to l1PendRetries.
            for (int i = l1Retries.Count() - 1; i >= 0; --i)
            {
                var l1c = l1Retries[i];
                // Unscaled time, so retry delays still elapse while Time.timeScale is 0.
                l1c.retryDelayLeft -= dt;
                if (l1c.retryDelayLeft <= 0)
                {
                    l1Retries.RemoveAt(i);
                    if (l1c.isLogin)
                        SendLoginServerCommand(l1c.url, l1c.prmCmd, l1c.cbFunc, l1c.retryCountLeft);
                    else
                        SendCommand(l1c.url, l1c.prmCmd, l1c.cbFunc, l1c.retryCountLeft, true);
                }
            }
        }
    }
}
