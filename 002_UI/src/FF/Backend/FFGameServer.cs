/*
 * Turns server responses into client state and UI. Error types become localized popups, and
 * successful L1 responses refresh the news-ticker queue, the saved server time and the cached
 * game-opera data. OnL1Success stores a server time together with the real-time clock value at
 * which it was received. Each Update call after base.Update uses that pair to extrapolate the
 * estimated server time. Until a response has stored a positive time, no estimate is written.
 */
using System.Collections.Generic;
using FF.GameOpera;
using FF.GameOpera.JsonObject;
using FENVOLIA.Backend;
using FENVOLIA.Helper;
using UI;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Backend
{
    public class FFGameServer : FFGameServerBase
    {
        public WorldContext worldCtx;

        /// <summary>
        /// Shows a popup for an L1-level error type; any errType not matched below shows nothing.
        /// value1 is passed only to the maintenance popup.
        /// </summary>
        protected override void OpenL1ErrorAlert(string errType, string errCode, string errMsg,
            UnityEngine.Events.UnityAction OnUserAction, double value1 = 0)
        {
            switch (errType)
            {
                case "FATAL":
                    var title11 = Contexts.Meta.TextService.Get("SVRERR_POPUP_TITLE");
                    var msg11 = Contexts.Meta.TextService.Get("SVRERR_POPUP_MSG_FATAL");
                    SystemPopup.Instance.Open(title11, msg11, MsgPopup.ButtonFlag.OK, OnUserAction);
                    break;
                case "UNDER_MAINTN":
                    // The maintenance popup opens only when no system popup is already showing, so
                    // repeated maintenance errors don't stack; in that case OnUserAction is not
                    // handed to any popup.
                    if (!SystemPopup.Instance.IsPopupOn)
                    {
                        var title = Contexts.Meta.TextService.Get("MAINTN_POPUP_TITLE");
                        // A non-empty errMsg is used as a text key rather than as display text; a
                        // null or empty errMsg falls back to the default maintenance key.
                        var msg = Contexts.Meta.TextService.Get(string.IsNullOrEmpty(errMsg)
                            ? "MAINTN_POPUP_MSG"
                            : errMsg);
                        SystemPopup.Instance.OpenSceneUIPopup("ServerCheckPopup", title, msg, OnUserAction, value1);
                    }

                    break;
                case "NO_RESP":
                case "NO_CONNECTION":
                    // Network errors check Has before Get and fall back to fixed English text, so
                    // these popups still show text when the keys are missing.
                    var t = Contexts.Meta.TextService.Has("NETERR_POPUP_TITLE")
                        ? Contexts.Meta.TextService.Get("NETERR_POPUP_TITLE")
                        : "Error";
                    var m = Contexts.Meta.TextService.Has("NETERR_POPUP_MSG_RETRY")
                        ? Contexts.Meta.TextService.Get("NETERR_POPUP_MSG_RETRY")
                        : "Network Error. Please Retry.";
                    SystemPopup.Instance.Open(t, m, MsgPopup.ButtonFlag.OK, OnUserAction);
                    break;
            }
        }

        /// <summary>
        /// L2 counterpart of the alert above: an unmatched errType shows no popup, and every case
        /// but the update case passes OnUserAction straight to the popup.
        /// </summary>
        protected override void OpenL2ErrorAlert(string errType, string errCode, string errMsg,
            UnityEngine.Events.UnityAction OnUserAction)
        {
            switch (errType)
            {
                case "FATAL":
                    var title3 = Contexts.Meta.TextService.Get("SVRERR_POPUP_TITLE");
                    var msg8 = Contexts.Meta.TextService.Get("SVRERR_POPUP_MSG_FATAL");
                    SystemPopup.Instance.Open(title3, msg8, MsgPopup.ButtonFlag.OK, OnUserAction);
                    break;
                case "SES_KEY_CHANGED":
                    var title = Contexts.Meta.TextService.Get("SESKEY_POPUP_TITLE");
                    var msg = Contexts.Meta.TextService.Get("SESKEY_POPUP_MSG");
                    SystemPopup.Instance.Open(title, msg, MsgPopup.ButtonFlag.OK, OnUserAction);
                    break;
                case "REBOOT_FORCED":
                    var title2 = Contexts.Meta.TextService.Get("REBOOT_FORCED_POPUP_TITLE");
                    var msg2 = Contexts.Meta.TextService.Get("REBOOT_FORCED_POPUP_MSG");
                    SystemPopup.Instance.Open(title2, msg2, MsgPopup.ButtonFlag.OK, OnUserAction);
                    break;
                case "INVALID_FKDATA_REV":
                    var title4 = Contexts.Meta.TextService.Get("FKDATA_REV_POPUP_TITLE");
                    var msg4 = Contexts.Meta.TextService.Get("FKDATA_REV_POPUP_MSG");
                    SystemPopup.Instance.Open(title4, msg4, MsgPopup.ButtonFlag.OK, OnUserAction);
                    break;
                case "UPDATED_REQ":
                    string title5 = Contexts.Meta.TextService.Get("UPREQ_POPUP_TITLE");
                    string msg5 = Contexts.Meta.TextService.Get("UPREQ_POPUP_MSG");
                    // The update popup's callback first runs OnUserAction and then opens the store
                    // page with Application.OpenURL.
                    SystemPopup.Instance.OpenSceneUIPopup("UpdateRequirePopup", title5, msg5,
                        new UnityEngine.Events.UnityAction(() =>
                        {
                            OnUserAction.Invoke();
                            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
                        }));
                    break;
            }
        }


        protected override string GetLanguageCode()
        {
            return Contexts.Meta.LocalConfigService.GetLanguageCode();
        }

        protected override void Update()
        {
            base.Update();
            var ctxStart = Contexts.Start;
            if (ctxStart.hasStartSavedTimes)
            {
                var stc = ctxStart.startSavedTimes;
                // Estimated server time is the saved server time plus the real seconds elapsed
                // since it was saved: saved 1000 at real 50, and at real 80 the estimate is 1030.
                double newValue = stc.Server + (Time.realtimeSinceStartup - stc.Real);
                ctxStart.ReplaceStartEstimatedServerTime(newValue);
            }
        }


        protected override void OnL1Success(bool l2Ok, string strJsApiRes)
        {
            base.OnL1Success(l2Ok, strJsApiRes);

            // NewsTicker, Time, Plan을 먼저 읽어둔다
            var jsApiRes = JsonUtility.FromJson<L1CmdResMin>(strJsApiRes);
            // The ticker sync time is written both to the world context and to _syncTime.
            Contexts.World.ReplaceWorldIdleStackLastMarqueeTime(jsApiRes.newsTickerInfo.syncTime);
            _syncTime = jsApiRes.newsTickerInfo.syncTime;

            // When a queue already exists it is reused, so new ticker lines are appended after any
            // not yet shown; otherwise a new queue starts empty. The queue is written back even
            // when nothing was added.
            var famQueue = Contexts.World.hasWorldIdleStackMarqueeQueue
                ? Contexts.World.worldIdleStackMarqueeQueue.marQueeQueue
                : new Queue<string>();
            if (jsApiRes.newsTickerInfo.newsTicker is {Count: > 0})
            {
                var newsTicker = jsApiRes.newsTickerInfo.newsTicker;
                for (var i = 0; i < newsTicker.Count; i++)
                {
                    // Each entry is enqueued `times` times, and 0 counts as 1: times 3 gives three
                    // copies, times 0 gives one, and a negative value gives none.
                    var times = newsTicker[i].times != 0 ? newsTicker[i].times : 1;
                    for (var j = 0; j < times; j++)
                        famQueue.Enqueue(newsTicker[i].text);
                }
            }

            Contexts.World.ReplaceWorldIdleStackMarqueeQueue(famQueue);
            // A time of zero or less leaves the saved times untouched.
            if (jsApiRes.time > 0)
            {
                var ctxStart = Contexts.Start;
                if (!ctxStart.hasStartSavedTimes)
                {
                    ctxStart.ReplaceStartSavedTimes(jsApiRes.time, Time.realtimeSinceStartup);
                }
                else
                {
                    var stc = ctxStart.startSavedTimes;
                    double expectedServerTime = stc.Server + (Time.realtimeSinceStartup - stc.Real);
                    // The saved pair only moves forward. With 1000 saved at real 50, the expected
                    // time at real 60 is 1010: a response of 1005 is ignored, while 1012 resaves
                    // the pair as (1012, 60).
                    if (jsApiRes.time > expectedServerTime)
                    {
                        ctxStart.ReplaceStartSavedTimes(jsApiRes.time, Time.realtimeSinceStartup);
                    }
                }
            }

            // _planDoc is replaced only when a plan document arrives, and opera data further needs
            // both the operas and operaHashes lists.
            if (jsApiRes.planRes != null && jsApiRes.planRes.planDoc != null)
            {
                _planDoc = jsApiRes.planRes.planDoc;
                if (jsApiRes.planRes.operas != null && jsApiRes.planRes.operaHashes != null)
                {
                    // Computed once before the loop against the previously stored patch hash. If
                    // the response carries a non-empty opcHash that differs from it, every decoded
                    // opera overwrites its cache entry; otherwise only hashes not yet cached are
                    // added.
                    var opPatchChanged = !string.IsNullOrEmpty(jsApiRes.planRes.opcHash) &&
                                         _operaPatchHash != jsApiRes.planRes.opcHash;
                    for (var i = 0; i < jsApiRes.planRes.operas.Count; i++)
                    {
                        var z64 = jsApiRes.planRes.operas[i];
                        // operaHashes is read at the same index as operas, so it must have at
                        // least as many entries.
                        var hash = jsApiRes.planRes.operaHashes[i];
                        // Each entry is base64 text of zlib-compressed JSON; it is decoded to a
                        // string and overlaid onto a fresh GameOperaSO.
                        var json = Utils.UnBase64AndUnZlibToStr(z64);
                        var opera = ScriptableObject.CreateInstance<GameOperaSO>();
                        JsonUtility.FromJsonOverwrite(json, opera);
                        // Clean-up runs before the hash is set and before caching, so the cache
                        // holds the stripped form.
                        opera.CleanUpTests(IsServerModeTest);
                        opera.CleanUpNulls();
                        opera.CleanUpServerOnly();
                        // The cache key is the hash sent in the response, not one computed from
                        // the content.
                        opera.meta.hash = hash;
                        if (opPatchChanged || !_operas.ContainsKey(opera.meta.hash))
                            _operas[opera.meta.hash] = opera;
                    }

                    // This is stored after the loop even when empty or unchanged, so the next
                    // response compares against this value.
                    _operaPatchHash = jsApiRes.planRes.opcHash;
                }
            }
        }
    }
}
