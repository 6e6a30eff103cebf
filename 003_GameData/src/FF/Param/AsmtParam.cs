/*
 * Serializable FuncParam types naming assessments to finish, one by a single asmtID and the other
 * by a list of IDs.
 */
using System;
using System.Collections.Generic;

namespace FF.Param
{
  [Serializable]
  public class AsmtFinishAchieve : FENVOLIA.Backend.FuncParam
  {
    public string asmtID;
  }

  [Serializable]
  public class AsmtFinishAchieves : FENVOLIA.Backend.FuncParam
  {
    public List<string> asmtIDs;
  }
}
