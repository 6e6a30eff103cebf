/*
 * Serializable party manager state holding the list of parties.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class PartyMgr
  {
    public List<Party> arrParties;
  }
}
