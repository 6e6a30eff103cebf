/*
 * Serializable FuncParam type whose only field is a unitID string.
 */
using System;

namespace FF.Param
{
  [Serializable]
  public class ColBookTakeUnitOpenReward : FENVOLIA.Backend.FuncParam
  {
    public string unitID;
  }
}
