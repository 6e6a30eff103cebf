/*
 * Responses for beginning and finishing an office search, both returning the updated slots;
 * finishing also carries addValuResults.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class OfficeBeginSearch : FuncResBase
  {
    public List<Office.Search.Slot> searchSlots;
  }

  [Serializable]
  public class OfficeFinishSearch : FuncResWithAddValuRes
  {
    public List<Office.Search.Slot> searchSlots;
  }
}
