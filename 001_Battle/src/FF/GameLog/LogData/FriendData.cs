/*
 * A log record that names a friend by two identifiers. SetCommonData fills both of them and the
 * inherited rsn field in one call.
 */
using System;
using UnityEngine;

namespace FF.GameLog.LogData {
  [Serializable]
  public class FriendData : PlayerGameData {
    public string friend_nid;
    public string friend_gnid;
    public void SetCommonData(string friendNid, string friendGnid, string rsn) {
      this.friend_nid = friendNid;
      this.friend_gnid = friendGnid;
      this.rsn = rsn;
    }
  }
}
