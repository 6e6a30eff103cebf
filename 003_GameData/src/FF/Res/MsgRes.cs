/*
 * Message responses; MsgRead has no fields, while MsgRcv returns value results, an in-app mail
 * count and a new CRM.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class MsgRead : FuncResBase
  {
  }

  [Serializable]
  public class MsgRcv : FuncResBase
  {
    public List<AddValuResult> addValuResults;
    public int inAppMailCount;
    public Shop.CRM newCRM;
  }
}
