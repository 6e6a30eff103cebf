/*
 * Serializable login record that holds the login time both as a string and as the long iLoginTime.
 */
using System;

namespace FF.Res
{
  [Serializable]
  public class LoginInfo
  {
    public int server_id;
    public string login_time;
    public long iLoginTime;
    public string login_count;
  }
}
