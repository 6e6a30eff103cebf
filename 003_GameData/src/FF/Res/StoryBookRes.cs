/*
 * Story book responses that return a startVal; the assessment-finish response also returns value
 * results.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class StoryBookBegin : FuncResBase
  {
    public int startVal;
  }

  [Serializable]
  public class StoryFinishAsmt : FuncResBase
  {
    public int startVal;
    public List<AddValuResult> addValuResults;
  }
}
