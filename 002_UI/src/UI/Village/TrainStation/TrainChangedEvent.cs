/*
 * Serializable UnityEvent carrying an ETrainType, so handlers can be assigned in the Inspector.
 */
using UnityEngine.Events;

namespace UI.Village.TrainStation
{
  [System.Serializable]
  public class TrainChangedEvent : UnityEvent<GameEnums.ETrainType>
  {
  }
}
