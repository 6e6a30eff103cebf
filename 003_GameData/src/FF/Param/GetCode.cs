/*
 * Serializable FuncParam carrying CodeStr; it is marked Obsolete, so any reference raises an
 * obsolescence warning.
 */
using System;

namespace FF.Param
{
  [Serializable]
  [Obsolete]
  public class GetCode : FENVOLIA.Backend.FuncParam
  {
    public string CodeStr;
  }
}
