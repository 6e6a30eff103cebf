/*
 * Response whose single value is the 64-bit curValI.
 */
using System;

namespace FF.Res
{
  [Serializable]
  public class PlayerGetWorldStateI : FuncResBase
  {
    public long curValI;
  }
}
