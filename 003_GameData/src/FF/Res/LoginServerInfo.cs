/*
 * Server list response carrying per-server ServerInfo and LoginInfo records, plus a
 * SaveLoginServer response that returns one res string.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class LoginServerInfo : FuncResBase
  {
    public List<Res.ServerInfo> servers;
    public List<Res.LoginInfo> login;
  }

  [Serializable]
  public class SaveLoginServer : FuncResBase
  {
    public string res;
  }
}
