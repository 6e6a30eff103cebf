using UnityEngine;
using UnityEngine.UI;
using UI.Common;
using DG.Tweening;
using Cysharp.Threading.Tasks;
using UniRx;
using Extensions;
using Message;
using Message.GameCache;
using Message.Server;
using AllafenFramework;
using AllafenFramework.Audio;
using AllafenFramework.Engine;
using AllafenFramework.ResourceManagement;
using AllafenFramework.UI.Animation;
using GameBase;
using Local.Data.CSV;

namespace UI.Village.Office
{
  /// <summary>
  /// Progress of a ranking reward's animation; None is the default value.
  /// </summary>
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
  
  /// <summary>
  /// Search dispatch steps, in the order their values are listed.
  /// </summary>
  public enum ESearchAnimState
  {
    None,
    Dispatch,
    Dispatched,
    Reward,
    Completed,
  }
}
