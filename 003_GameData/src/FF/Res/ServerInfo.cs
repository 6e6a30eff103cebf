/*
 * Serializable server entry. port, online_count and open_time are strings, with the open time also
 * given as the long iOpenTime, and is_recommend is an int.
 */
using System;

namespace FF.Res
{
  [Serializable]
  public class ServerInfo
  {
    public int id;
    public int server_id;
    public string name;
    public string ip;
    public string port;
    public string online_count;
    public string open_time;
    public long iOpenTime;
    public string zone_range;
    public int zone_order;
    public bool is_working;
    public int is_recommend;
  }
}
