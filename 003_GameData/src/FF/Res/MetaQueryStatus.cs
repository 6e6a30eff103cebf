using System;

namespace FF.Res
{
  /// <summary>
  /// Server status reply. The md5 flags report check results, and gameTime is not a timestamp.
  /// </summary>
  [Serializable]
  public class MetaQueryStatus : FuncResBase
  {
    public string serverStatus;
    public double gameTime;    // 이건 타임스탬프가 아님. 서버 시작 이후 흐른 시간임.
    public bool md5cliOK;
    public bool md5abOK;
    public string fkdataRaw;
    public bool md5txtOK;
    public string fkdataText;
    public string gdHash;
  }
}
