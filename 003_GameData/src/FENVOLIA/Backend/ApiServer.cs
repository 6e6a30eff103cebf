/*
 * Sends backend API commands in three forms: bare, with session credentials added, and
 * sequence-numbered. Bare and session calls go out at once. Sequence-numbered calls are stored in
 * _seqNoCalls by number and sent one per Update frame, and only when every sent call has been
 * answered. Three counters track how many calls are queued, sent and received. Every response
 * passes through HandleApiRes, which reads the status code, runs the success callback on "OK",
 * turns known error codes into L2 alerts and otherwise runs the fail callback. Session calls fail
 * until PlayerGUID and SessionKey are set, as SetupForSession does.
 */
using System;
using System.Collections.Generic;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.Events;

namespace FENVOLIA.Backend
{
  /// <summary>
  /// Carries the L2 error type string; TriggerL2Error raises it through OnL2ErrorUserFeedback once
  /// the user responds to an alert.
  /// </summary>
  [Serializable]
  public class ApiServerL2UserEvent : UnityEvent<string>
  {
  }


  /// <summary>
  /// Subclasses must implement OpenL2ErrorAlert; T_GAMEPRM is the game parameter type carried in
  /// every CmdParam built here.
  /// </summary>
  public abstract class
    ApiServer<T_GAMEPRM> : AppServer
  {
    /// <summary>
    /// IsServerModeTest compares this value to "local" and to the prefix "internal".
    /// </summary>
    public string ServerMode;

    /// <summary>
    /// BaseURL is a format string: GetURLFor puts the command at {0}.
    /// </summary>
    public string BaseURL;
    /// <summary>
    /// CallLoginServerAPI puts the command at {0} and its parameter string at {1}.
    /// </summary>
    public string LoginURL;

    /// <summary>
    /// In normal flow queued &gt;= sent &gt;= received. For example, after
    /// SetupForSession(nextSeqNo: 5) all three are 4. Queuing two calls raises queued to 6. Update
    /// sends call 5, so sent is 5; its answer moves received to 5; then call 6 goes out.
    /// </summary>
    private int _lastQueueSeqNo;
    private int _lastSentSeqNo;
    private int _lastRcvdSeqNo;

    /// <summary>
    /// IsSessionActive needs both values non-empty, while MakeParamsForSessionAPI only needs them
    /// non-null.
    /// </summary>
    public string PlayerGUID;
    public string SessionKey;

    /// <summary>
    /// Updated only from OK responses whose seqNoRes.newSeqNo is above zero.
    /// </summary>
    private double _lastActionDate;

    public ApiServerL2UserEvent OnL2ErrorUserFeedback = new ApiServerL2UserEvent();

    /// <summary>
    /// Calls waiting to be sent or answered, keyed by sequence number. This stays null until
    /// SetupForSession or ResetStates creates it, so CallSeqNoAPI needs one of them first.
    /// </summary>
    private Dictionary<int, L2Call> _seqNoCalls;

    /// <summary>
    /// Runs after cbGood, but only for the three commands named in CallSeqNoAPI.
    /// </summary>
    public UnityAction<L3FuncRes> SeqNoCB;

    /// <summary>
    /// Holds everything Update needs to send a queued call later: the split command, the final URL,
    /// the serialized parameters and both callbacks.
    /// </summary>
    private class L2Call
    {
      public readonly string ctrl;
      public readonly string func;

      public readonly string url;
      public readonly string prmCmd;

      public readonly L2CBFunc cbGood;
      public readonly L2CBFail cbFail;

      public L2Call(string ctrl, string func, string url, string prmCmd, L2CBFunc cbGood, L2CBFail cbFail)
      {
        this.ctrl = ctrl;
        this.func = func;
        this.url = url;
        this.prmCmd = prmCmd;
        this.cbGood = cbGood;
        this.cbFail = cbFail;
      }
    }

    protected class ReqInfo
    {
      public ReqInfo(string ctrl, string func)
      {
      }
    }

    /// <summary>
    /// False when ServerMode is null. True for "local" or any mode starting with "internal", such
    /// as "internal-2".
    /// </summary>
    public bool IsServerModeTest
    {
      get { return ServerMode != null && (ServerMode == "local" || ServerMode.StartsWith("internal")); }
    }

    public string GetURLFor(string cmd)
    {
      return string.Format(BaseURL, cmd);
    }

    public bool IsSessionActive
    {
      get { return !string.IsNullOrEmpty(PlayerGUID) && !string.IsNullOrEmpty(SessionKey); }
    }

    /// <summary>
    /// True once the answer for seqNo has been counted. For example, with received at 7 this is
    /// true for 7 and any lower number.
    /// </summary>
    public bool IsSeqNoRcvd(int seqNo)
    {
      return _lastRcvdSeqNo >= seqNo;
    }

    public bool IsPendingSeqNoResp()
    {
      return _lastSentSeqNo > _lastRcvdSeqNo;
    }

    public double LastActionDate
    {
      get { return _lastActionDate; }
    }

    public bool HasSeqNoInQueue
    {
      get { return _lastQueueSeqNo > _lastSentSeqNo; }
    }

    // Session Management
    public void SetupForSession(string playerGUID, string sessionKey, int nextSeqNo, double lastActionDate)
    {
      // All three counters start one below nextSeqNo, so the first queued call gets nextSeqNo.
      // Replacing the dictionary drops any calls still queued.
      PlayerGUID = playerGUID;
      SessionKey = sessionKey;

      _lastQueueSeqNo = nextSeqNo - 1;
      _lastSentSeqNo = nextSeqNo - 1;
      _lastRcvdSeqNo = nextSeqNo - 1;
      _lastActionDate = lastActionDate;

      _seqNoCalls = new Dictionary<int, L2Call>();
    }

    /// <summary>
    /// With the counters at zero, the next queued call after a reset gets sequence number 1.
    /// </summary>
    private void ClearSession()
    {
      PlayerGUID = null;
      SessionKey = null;

      _lastQueueSeqNo = 0;
      _lastSentSeqNo = 0;
      _lastRcvdSeqNo = 0;

      _seqNoCalls = new Dictionary<int, L2Call>();
    }

    protected override void ResetStates()
    {
      base.ResetStates();
      ClearSession();
    }

    /// <summary>
    /// Sends at most one queued call per frame, which spaces out the requests.
    /// </summary>
    protected override void Update()
    {
      base.Update();

      // The first two conditions reduce to sent == received: nothing is awaiting an answer, and at
      // least one queued call has not been sent.
      if (_lastSentSeqNo <= _lastRcvdSeqNo && _lastRcvdSeqNo == _lastSentSeqNo && _lastQueueSeqNo > _lastSentSeqNo)
      {
        // 응답 대기중인 요청이 없고, 보낸 요청이 있고 모두 수신 완료했고, 보낼 요청이 있으면 하나 보낸다
        // 패킷 사이에 딜레이를 약간 넣어주기 위해 프레임마다 하나씩 보내게 한다
        var currSeqNo = _lastSentSeqNo + 1;
        // The indexer throws if currSeqNo is not in the dictionary, so every number between sent
        // and queued must have an entry.
        L2Call call = _seqNoCalls[currSeqNo];
        var strCtrl = call.ctrl;
        var strFunc = call.func;
        var cbGood = call.cbGood;
        var cbFail = call.cbFail;
        ReqInfo reqInfo = new ReqInfo(strCtrl, strFunc);

        // There are three outcomes. removeCalls means the call is dropped and received moves up.
        // abort leaves received behind sent, so Update sends nothing more. Neither flag is set
        // only for APIERR_SEQ_NO_DUPL, which goes through the pruning below.
        var l1CBFunc = new L1CBFunc((bool l1Success, string strJsCmdRes) =>
        {
          (bool removeCalls, bool abort) result =
            HandleApiRes(l1Success, reqInfo, strJsCmdRes, cbGood, cbFail);

          if (result.removeCalls)
          {
            _seqNoCalls.Remove(currSeqNo);
            ++_lastRcvdSeqNo;
          }
          else if (!result.abort)
          {
            // 이전 응답이 늦게 도착하는 경우에 대해 대기중인 요청을 제거한다
            bool fatalTriggered = false;
            {
              // Fails and drops each newer queued call, walking down from the newest. For example,
              // with sent at 5 and queued at 8, calls 8, 7 and 6 get their fail callbacks and
              // queued ends at 5.
              while (_lastQueueSeqNo > _lastSentSeqNo)
              {
                if (_seqNoCalls.ContainsKey(_lastQueueSeqNo))
                {
                  var newerCall = _seqNoCalls[_lastQueueSeqNo];
                  var newerCBackFail = newerCall.cbFail;
                  if (newerCBackFail != null)
                  {
                    CallL2CBFail(new ReqInfo(newerCall.ctrl, newerCall.func), newerCBackFail);
                  }
                  else
                  {
                    // A newer call with no fail callback raises a fatal alert, but the loop still
                    // removes it and goes on.
                    TriggerL2Error("FATAL", "L2_SEQ_NO_DUPL_NOT_HANDLED", "UNDEFINED");
                    fatalTriggered = true;
                  }

                  _seqNoCalls.Remove(_lastQueueSeqNo);
                }

                --_lastQueueSeqNo;
              }
            }

            // After a fatal alert, received is not advanced, so Update stops sending.
            if (fatalTriggered)
              return;

            // 이제 seqNo 에 대응하는 콜백이 1개만 있으므로 fail 이 아닌 경우는 위에서 걸렸어야 한다
            var lastCall = _seqNoCalls[currSeqNo];
            // Fails the current call itself and moves received up, so sent == received again.
            // Since the queue was cut back above, sending resumes only when new calls are queued.
            var cBackFail = lastCall.cbFail;
            if (cBackFail != null)
            {
              CallL2CBFail(new ReqInfo(lastCall.ctrl, lastCall.func), cBackFail);
              ++_lastRcvdSeqNo;
            }
            else
            {
              // With no fail callback, received stays behind sent and no more sequence-numbered
              // calls go out.
              TriggerL2Error("FATAL", "L2_SEQ_NO_DUPL_NOT_HANDLED", "UNDEFINED");
            }
          }
        });

        // The sent counter moves up right after SendCommand, so the next frame's condition sees
        // this call as awaiting an answer.
        SendCommand(call.url, call.prmCmd, l1CBFunc, DefaultRetryCount, false);
        ++_lastSentSeqNo;
      }
    }

    /// <summary>
    /// Holds only the function parameters. The session and sequence-number builders below add their
    /// parts on top of this one.
    /// </summary>
    protected virtual CmdParam<T_FUNCPARAM, T_GAMEPRM> MakeParamsForBareAPI<T_FUNCPARAM>(T_FUNCPARAM prmFunc)
      where T_FUNCPARAM : FuncParam
    {
      return new CmdParam<T_FUNCPARAM, T_GAMEPRM>
      {
        prmFunc = prmFunc
      };
    }


    protected virtual CmdParam<T_FUNCPARAM, T_GAMEPRM> MakeParamsForSessionAPI<T_FUNCPARAM>(T_FUNCPARAM prmFunc)
      where T_FUNCPARAM : FuncParam
    {
      // A null return tells CallSessionAPI to give false and CallSeqNoAPI to give 0, and nothing
      // is sent.
      if (PlayerGUID == null || SessionKey == null)
        return null;

      var prmsForAPICmd = MakeParamsForBareAPI(prmFunc);
      prmsForAPICmd.prmSes = new SessionParam(PlayerGUID, SessionKey);
      return prmsForAPICmd;
    }

    protected virtual CmdParam<T_FUNCPARAM, T_GAMEPRM> MakeParamsForSeqNoAPI<T_FUNCPARAM>(T_FUNCPARAM prmFunc, int seqNo)
      where T_FUNCPARAM : FuncParam
    {
      var prmsForAPICmd = MakeParamsForSessionAPI(prmFunc);
      if (prmsForAPICmd == null)
        return null;

      prmsForAPICmd.prmSeqNo = new SeqNoParam(seqNo);
      return prmsForAPICmd;
    }

    /// <summary>
    /// Subclasses show the alert and must call OnUserAction when the user responds; TriggerL2Error
    /// hangs its follow-up work on that call.
    /// </summary>
    protected abstract void OpenL2ErrorAlert(string errType, string errCode, string errMsg, UnityAction OnUserAction);

    /// <summary>
    /// HandleApiRes turns any code in this list into a FATAL alert with code SERVER_BUG and the API
    /// code as the message.
    /// </summary>
    private static bool IsApiErrFatal(string aec)
    {
      // NOTE: 기획이 변경되면 이 목록도 수정해 주어야 합니다.
      if (aec == "APIERR_PARAM_ERR_SES" ||
          aec == "APIERR_PARAM_ERR_SEQNO" ||
          aec == "APIERR_PARAM_ERR_FUNC" ||
          aec == "APIERR_SEQ_NO_SAME_BUT_FAIL" || aec == "APIERR_SEQ_NO_MISS" || aec == "APIERR_SEQ_NO_BEHIND" ||
          aec == "APIERR_PLAYER_GUID" || //클라 설정을 비교하는 에러
          aec == "APIERR_FUNC_EXECUTE" ||
          aec == "APIERR_PLAN_NOT_READY_YET" || //가 어드민에서 ready 상태로 바뀌지 않은 경우
          aec == "APIERR_META_NO_PLT" ||
          aec == "APIERR_INVALID_PLATFORM" ||
          aec == "APIERR_META_NO_CLIV")
        return true;

      return false;
    }

    /// <summary>
    /// API Server 에서 사용하던 오류 코드.
    /// 지금은 오류 처리 방식이 바뀌었으므로, Snap Server, Login Server 를 위하여 남겨놓는다.
    /// 지원을 곧 그만 둘 예정이니 사용 금지
    /// </summary>
    private static bool IsApiErrNotFatal(string aec)
    {
      if (aec == "APIERR_PLAYER_SESKEY" ||
          aec == "APIERR_PLAYER_REBOOT_FORCED" ||
          aec == "APIERR_FKDATA_OUT_OF_RANGE" ||
          aec == "APIERR_INVALID_FKDATA_REV" ||
          aec == "APIERR_SEQ_NO_DUPL" ||
          aec == "APIERR_PLAN_FORCE_UP" ||
          aec == "APIERR_META_MN2_LOW" ||
          aec == "APIERR_DEVTEST_CLIMINREV")
        return true;

      return false;
    }

    /// <summary>
    /// Logs a warning for every call. The four types in the first group raise OnL2ErrorUserFeedback
    /// when the user responds. UPDATED_REQ also stops the server. Any other type is only logged.
    /// </summary>
    private void TriggerL2Error(string errType, string errCode, string errMsg)
    {
      Debug.LogWarning("TriggerL2Error " + errType + " - " + errCode + " - " + errMsg);
      switch (errType)
      {
        case "FATAL":
        case "SES_KEY_CHANGED":
        case "REBOOT_FORCED":
        case "INVALID_FKDATA_REV":
        {
          OpenL2ErrorAlert(errType, errCode, errMsg, () =>
          {
            OnL2ErrorUserFeedback?.Invoke(errType);
          });
          break;
        }

        case "UPDATED_REQ":
        {
          OpenL2ErrorAlert(errType, errCode, errMsg, () =>
          {
            OnL2ErrorUserFeedback?.Invoke(errType);
            StopServer();
          });
          break;
        }
      }
    }

    /// <summary>
    /// Reads only funcRes.fec from the JSON and wraps it with the full response text.
    /// WillCallL2CBGood runs before the callback and OnL2Success runs after it.
    /// </summary>
    private void CallL2CBGood(ReqInfo reqInfo, L2CBFunc l2CBFunc, string strJsApiRes)
    {
      var l3Res = JsonUtility.FromJson<L3FuncResMin>(strJsApiRes);
      var l3FuncRes = new L3FuncRes(l3Res.funcRes.fec, strJsApiRes);
      WillCallL2CBGood(reqInfo, l3FuncRes);

      if (l2CBFunc != null)
      {
        l2CBFunc(l3FuncRes);
      }

      OnL2Success(reqInfo, l3FuncRes);
    }

    private void CallL2CBFail(ReqInfo reqInfo, L2CBFail l2CbFail)
    {
      if (l2CbFail != null)
      {
        // The fail callback always receives null.
        l2CbFail(null);
      }
    }

    /// <summary>
    /// Returns removeCalls = true only for "OK", and abort = true for every outcome except "OK" and
    /// APIERR_SEQ_NO_DUPL. The callback built in Update uses these flags to drive the counters;
    /// bare and session calls ignore them.
    /// </summary>
    private (bool removeCalls, bool abort) HandleApiRes(bool l1Success, ReqInfo reqInfo, string strJsApiRes,
      L2CBFunc l2CBGood, L2CBFail l2CBFail)
    {
      bool removeCalls = false;
      bool abort = false;

      if (l1Success)
      {
        L2ApiResMin apiRes = JsonUtility.FromJson<L2ApiResMin>(strJsApiRes);

        var apiStatCode = apiRes.aec;

        if (apiStatCode.Equals("OK"))
        {
          // Only responses that carry a new sequence number update the last action date.
          if (apiRes.seqNoRes.newSeqNo > 0)
          {
            _lastActionDate = apiRes.seqNoRes.lastActionDate;
          }

          if (l2CBGood != null)
          {
            CallL2CBGood(reqInfo, l2CBGood, strJsApiRes);
          }

          // Set even when cbGood is null, so the queued call is still dropped and counted as
          // received.
          removeCalls = true;
        }
        else if (IsApiErrFatal(apiStatCode))
        {
          // Critical Error
          TriggerL2Error("FATAL", "SERVER_BUG", apiStatCode);
          abort = true;
        }
        else if (apiStatCode == "APIERR_PLAYER_SESKEY")
        {
          TriggerL2Error("SES_KEY_CHANGED", null, null);
          abort = true;
        }
        else if (apiStatCode == "APIERR_PLAYER_REBOOT_FORCED")
        {
          TriggerL2Error("REBOOT_FORCED", null, null);
          abort = true;
        }
        else if (apiStatCode == "APIERR_INVALID_FKDATA_REV" || apiStatCode == "APIERR_FKDATA_OUT_OF_RANGE")
        {
          TriggerL2Error("INVALID_FKDATA_REV", null, null);
          abort = true;
        }
        else if (apiStatCode == "APIERR_SEQ_NO_DUPL")
        {
          // Sets neither flag, so the sequence-number path prunes the queue.
          Debug.Log("ApiServer - APIERR_SEQ_NO_DUPL - will be handled");
        }
        else if (apiStatCode == "APIERR_PLAN_FORCE_UP" ||
                 apiStatCode == "APIERR_META_MN2_LOW" ||
                 apiStatCode == "APIERR_DEVTEST_CLIMINREV")
        {
          TriggerL2Error("UPDATED_REQ", null, null);
          abort = true;
        }
        else
        {
          // backend API error (exceeed failCount:1)
          if (l2CBFail != null)
          {
            CallL2CBFail(reqInfo, l2CBFail);
          }
          else
          {
            // Miss Handlers
            TriggerL2Error("FATAL", "NO_HANDLER_FOR_L2_ERROR", "UNDEFINED");
          }

          abort = true;
        }

        // Runs for every response that parsed, whatever its status; l2Ok is true only for "OK".
        OnL1Success(removeCalls, strJsApiRes);
      }
      else
      {
        // communication error (exceeed failCount:1)
        if (l2CBFail != null)
        {
          CallL2CBFail(reqInfo, l2CBFail);
        }
        else
        {
          // Miss Handlers
          TriggerL2Error("FATAL", "NO_HANDLER_FOR_L1_ERROR", "UNDEFINED");
        }

        abort = true;
      }

      return (removeCalls, abort);
    }

    /// <summary>
    /// Sends an empty JSON object as the body; the command and its parameters go only into the URL.
    /// </summary>
    public void CallLoginServerAPI(string cmd, string prmCmd, L1CBFunc l1CBFunc)
    {
      string endPoint = string.Format(LoginURL, cmd, prmCmd);
      SendLoginServerCommand(endPoint, "{}", l1CBFunc, DefaultRetryCount);
    }

    /// <summary>
    /// cmd must have the form "ctrl/func", because the second part is read without a check. Sends
    /// at once, outside the sequence queue, and always returns true.
    /// </summary>
    public bool CallBareAPI<T_FUNCPARAM>(string cmd, T_FUNCPARAM prmFunc, L2CBFunc cbGood, L2CBFail cbFail = null)
      where T_FUNCPARAM : FuncParam
    {
      var strCtrlFuncSplit = cmd.Split('/');
      Debug.Log("ApiServer - BareAPI: " + strCtrlFuncSplit[0] + "/" + strCtrlFuncSplit[1]);
      ReqInfo reqInfo = new ReqInfo(strCtrlFuncSplit[0], strCtrlFuncSplit[1]);

      var prmsForAPICmd = MakeParamsForBareAPI(prmFunc);
      SendCommand(GetURLFor(cmd), JsonUtility.ToJson(prmsForAPICmd),
        (ok, res) =>
        {
          HandleApiRes(ok, reqInfo, res, cbGood, cbFail);
        }, DefaultRetryCount, false);

      APICalled(cmd);
      return true;
    }

    /// <summary>
    /// Returns false without sending when no session credentials are set.
    /// </summary>
    public bool CallSessionAPI<T_FUNCPARAM>(string cmd, T_FUNCPARAM prmFunc, L2CBFunc cbGood, L2CBFail cbFail = null)
      where T_FUNCPARAM : FuncParam
    {
      var strCtrlFuncSplit = cmd.Split('/');
      Debug.Log("ApiServer - SessionAPI: " + strCtrlFuncSplit[0] + "/" + strCtrlFuncSplit[1]);
      ReqInfo reqInfo = new ReqInfo(strCtrlFuncSplit[0], strCtrlFuncSplit[1]);

      var prmsForAPICmd = MakeParamsForSessionAPI(prmFunc);
      if (prmsForAPICmd == null)
        return false;

      SendCommand(GetURLFor(cmd), JsonUtility.ToJson(prmsForAPICmd),
        (ok, res) => { HandleApiRes(ok, reqInfo, res, cbGood, cbFail); }, DefaultRetryCount, false);

      APICalled(cmd);
      return true;
    }

    /// <summary>
    /// Queues the call for Update and returns its sequence number, or 0 when there is no session.
    /// The number is claimed only after the parameters are built, so a failed call leaves the
    /// counter unchanged.
    /// </summary>
    public int CallSeqNoAPI<T_FUNCPARAM>(string cmd, T_FUNCPARAM prmFunc, L2CBFunc cbGood, L2CBFail cbFail = null)
      where T_FUNCPARAM : FuncParam
    {
      var strCtrlFuncSplit = cmd.Split('/');
      Debug.Log("ApiServer - SeqNoAPI: " + strCtrlFuncSplit[0] + "/" + strCtrlFuncSplit[1]);
      var strCtrl = strCtrlFuncSplit[0];
      var strFunc = strCtrlFuncSplit[1];

      var currSeqNo = _lastQueueSeqNo + 1;
      var prmsForAPICmd = MakeParamsForSeqNoAPI(prmFunc, currSeqNo);
      if (prmsForAPICmd == null)
        return 0;
      _lastQueueSeqNo = currSeqNo;

      var l2CBwithSeqNo = cbGood;
      // For these three commands cbGood is called without a null check, so callers must pass one.
      if (cmd == "field/finishBattle" || cmd == "infidgn/finishBattleV2" || cmd == "unit/ascendV2")
      {
        l2CBwithSeqNo = (L3FuncRes L3FuncRes) =>
        {
          cbGood(L3FuncRes);
          SeqNoCB?.Invoke(L3FuncRes);
        };
      }

      var call = new L2Call(strCtrl, strFunc, GetURLFor(cmd), JsonUtility.ToJson(prmsForAPICmd), l2CBwithSeqNo, cbFail);
      _seqNoCalls[currSeqNo] = call;

      APICalled(cmd);

      GetPrmJson(call.prmCmd);
      return currSeqNo;
    }

    protected void GetPrmJson(string prmCmd)
    {
      var strCmdInJson = JsonUtility.ToJson(prmCmd);
    }

    /// <summary>
    /// Hook for subclasses, called after each response that parsed.
    /// </summary>
    protected virtual void OnL1Success(bool l2Ok, string strJsApiRes)
    {
    }

    /// <summary>
    /// Hook called once a bare, session or sequence-numbered call has been sent or queued.
    /// </summary>
    protected virtual void APICalled(string cmd)
    {
    }

    // Notification Event
    protected virtual void WillCallL2CBGood(ReqInfo reqInfo, L3FuncRes l3FuncRes)
    {
    }

    /// <summary>
    /// Hook called after the success callback has run.
    /// </summary>
    protected virtual void OnL2Success(ReqInfo reqInfo, L3FuncRes l3Res)
    {
    }
  }
}
