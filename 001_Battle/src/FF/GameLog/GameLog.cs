/*
 * Queues a named log record for the log server. With oneTime set, a PlayerPrefs flag keyed
 * "GameLog/" plus the record name stops any later send.
 */
using FF.GameLog.LogData;
using System.Text;
namespace FF.GameLog {
  public static class GameLog {
    //oneTime: 앱 UnInstall 전까지 최초 1회만 로그 전송처리.
    public static void Log<T_FUNCPARAM>(T_FUNCPARAM prmFunc, bool oneTime = false) where T_FUNCPARAM : BaseParamBase {
      if (oneTime) {
        StringBuilder sb = new StringBuilder("GameLog/");
        sb.Append(prmFunc.name);
        string key = sb.ToString();
        if (UnityEngine.PlayerPrefs.HasKey(key)) {
          return;
        }

        // The flag is set before the record is queued, so a second call with the same name returns
        // early.
        UnityEngine.PlayerPrefs.SetInt(key, 1);
      }

      Contexts.Start.LogServer.EnqueueCommonLog(prmFunc.name, prmFunc.GetData());
    }
  }
}
