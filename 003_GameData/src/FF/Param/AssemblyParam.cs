/*
 * Two serializable FuncParam types that each carry only an integer taskId.
 */
using System;

namespace FF.Param
{
  [Serializable]
  public class ReceiveAssembly : FENVOLIA.Backend.FuncParam
  {
    public int taskId;
  }

  [Serializable]
  public class ReceiveNewRepresentative : FENVOLIA.Backend.FuncParam
  {
    public int taskId;
  }
}
