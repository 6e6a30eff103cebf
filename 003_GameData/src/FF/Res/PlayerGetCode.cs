/*
 * Response carrying a backCode string together with inherited addValuResults.
 */
using System;

namespace FF.Res
{
  [Serializable]
  public class PlayerGetCode : FuncResWithAddValuRes
  {
    public string backCode;
  }
}
