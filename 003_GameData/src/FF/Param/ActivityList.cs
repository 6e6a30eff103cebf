/*
 * Declares ActivityList, a serializable FuncParam subtype that adds no fields of its own.
 */
using System;

namespace FF.Param
{
  [Serializable]
  public class ActivityList : FENVOLIA.Backend.FuncParam
  {
  }
}
