/*
 * Serializable record that lists cleared daily battles as string identifiers.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class ClearedBattle
  {
    public List<string> dailyBattle;
  }
}
