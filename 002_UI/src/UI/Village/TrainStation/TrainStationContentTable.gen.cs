/*
 * Enumerates train station gacha button kinds, gacha availability checks, animator stages, card
 * touch and animation phases, and region selection states.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Rendering;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.EventSystems;
using System.Collections.Concurrent;
using Utilities;

namespace UI.Village.TrainStation
{
  public enum ETrainStationGachaButtonType
  {
    NONE,
    GACHA_ONE_TIME,
    GACHA_TEN_TIME,
  }

  public enum ETrainGachaOpenState 
  {
    POSSILBE_GACHA, // ガチャをおこなうことができます
    LACK_OF_CURRUNCY, // 通貨が不足しています
    EXPIRE_TIME, // 期間外です
    NO_SELECT_UNIT, // ユニットを指定してください
    EMPTY_PICKUP_COUNT, // ガチャ対象が存在しません
    HAS_NO_SCHEDULE,
    /// <summary>
    /// NONE has value 6 rather than 0.
    /// </summary>
    NONE,
    /// <summary>
    /// SUCCESS shares value 0 with POSSILBE_GACHA, which is also what an unset field of this type
    /// holds, not NONE.
    /// </summary>
    SUCCESS = POSSILBE_GACHA,
  }

  public enum TrainStationAnimatorState
  {
    Opening,
    ArrivingTrain,
    TrainStopped,
    EmptyPlatform,
  }

  public enum ETrainGachaCardTouchState
  {
    NONE,
    TOUCH_DOWN,
    
    TOUCH_HOLD,
    
    TOUCH_UP,
  }

  public enum ETrainGachaCardAnimState
  {
    NONE,
    TOUCH_DOWN,
    TOUCH_UP,
    SKIP,
    DIRECT,
    FINISH,
    /// <summary>
    /// Finished is an alias of FINISH; both are 5.
    /// </summary>
    Finished = FINISH,
  }

  public enum ERegionSelectState
  {
    NONE,
    INACTIVE,
    ACTIVE_UNSELECT,
    ACTIVE_SELECT,
    CHANGE_TARGET,
  }
}
