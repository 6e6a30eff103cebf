/*
 * Serializable badge state made of four lists of Alert entries, each an id with an on flag;
 * WIChange reuses Alert for single badge values.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class Badge
  {
    public List<Alert> arrAlerts;
    public List<Alert> arrContDefers;
    public List<Alert> arrNewCGs;
    public List<Alert> arrNewCRs;

    [Serializable]
    public class Alert
    {
      public string id;
      public bool on;
    }
  }
}
