/*
 * Serializable FuncParam type whose single field is the mkPrdListId string.
 */
using System;

namespace FF.Param
{
  [Serializable]
  public class SpecialGetPrdsGuid : FENVOLIA.Backend.FuncParam
  {
    public string mkPrdListId;
  }
}
