/*
 * Enumerates states for ranking reward animations, ranking kinds and search animations; SubList is
 * an alias of Sub, not a new value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace UI.Village.Office
{
  public enum ERankingRewardAnimState
  {
    None,
    Unable,
    Get,
    Completed,
  }
 
  public enum ERankingType
  {
    None,
    Main,
    Sub,
    SubList = Sub,
  }
  
  public enum ESearchAnimState
  {
    None,
    Dispatch,
    Dispatched,
    Reward,
    Completed,
  }
}
