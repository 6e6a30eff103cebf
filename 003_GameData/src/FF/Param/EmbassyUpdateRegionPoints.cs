/*
 * Declares EmbassyUpdateRegionPoints, a serializable FuncParam subtype that adds no fields.
 */
using System;

namespace FF.Param
{
  [Serializable]
  public class EmbassyUpdateRegionPoints : FENVOLIA.Backend.FuncParam
  {
  }
}
