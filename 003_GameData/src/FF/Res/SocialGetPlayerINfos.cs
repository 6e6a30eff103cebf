/*
 * Response carrying a list of PlayerInfo entries.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class SocialGetPlayerINfos : FuncResBase
  {
    public List<PlayerInfo> plInfos;
  }
}
