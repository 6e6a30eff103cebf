/*
 * Manages the row of train selection buttons. A tap or a swipe picks a train, checks its unlock
 * requirement, recentres the scrolling list, moves the selection mark onto the chosen button and
 * raises m_funcTrainChangedEvent with the new train type. The field index holds the list position,
 * and m_eTrainType holds the type derived from it. Badge dots are kept per train type and receive
 * target IDs through AddTrainBadgeDotTargetID.
 */
using System.Collections.Generic;
using FF;
using GameEnums;
using UI.Badge;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Village.TrainStation
{
  public class TrainButtonListBoard : MonoBehaviour
  {
    [SerializeField]
    private List<GameObject> m_listTrainButtons;
    [SerializeField]
    private List<BadgeDot> m_listTrainBadgeDots;
    [SerializeField]
    private AutoFocusingGameObjectListPanel m_kTrainButtonListPanel;
    [SerializeField]
    private GameObject m_kSelectedMark;
    private GameEnums.ETrainType m_eTrainType = GameEnums.ETrainType.NORMAL_TRAIN;
    public string swipeSFX_ID;
    public TrainChangedEvent m_funcTrainChangedEvent;
    private int index;

    public ETrainType TrainType
    {
      get => this.m_eTrainType;
      private set => this.m_eTrainType = value;
    }

    private void Start()
    {
      // The starting position equals the default type's numeric value, so the list opens centred
      // on that train.
      this.index = (int) this.m_eTrainType;
      this.m_kTrainButtonListPanel.Init((int) this.m_eTrainType);
      this.m_kTrainButtonListPanel.SetCenterGameObjectIndex((int) this.m_eTrainType, false);
    }

    public void AddTrainBadgeDotTargetID(ETrainType eTrainType, string strTargetID)
    {
      // Badge dots are indexed by train type value. A missing list or a type past its end is
      // ignored, and an ID already present is not added a second time.
      if (this.m_listTrainBadgeDots == null || this.m_listTrainBadgeDots.Count <= (int) eTrainType)
        return;
      BadgeDot listTrainBadgeDot = this.m_listTrainBadgeDots[(int) eTrainType];
      if (listTrainBadgeDot.TargetIDs.Contains(strTargetID))
        return;
      listTrainBadgeDot.AddTargetID(strTargetID);
    }

    public void OnSwipeEvent(SwipeDirection direction)
    {
      int index = this.index;
      switch (direction)
      {
        case SwipeDirection.Left:
          --index;
          break;
        case SwipeDirection.Right:
          ++index;
          break;
      }
      int count = this.m_listTrainButtons.Count;
      // Swipes wrap around: with 4 buttons, left from 0 gives 3 and right from 3 gives 0.
      if (index < 0)
        index = count - 1;
      else if (index >= count)
        index = 0;
      // The sound plays only when the selection was accepted, not when a locked train blocks it.
      if (!this.SelectTrain(index))
        return;
      Controllers.AudioController.PlaySFX(this.swipeSFX_ID, false);
    }

    public void OnClickTrainButton(int index) => this.SelectTrain(index);

    public bool SelectTrain(int index)
    {
      // The position maps to a type by modulo 4, so position 5 selects type 1.
      GameEnums.ETrainType eTrainType = (GameEnums.ETrainType) (index % 4);
      string unlockId = this.GetUnlockID(eTrainType);
      // A locked train shows the unlock toast and leaves the current selection and position
      // unchanged.
      if (!string.IsNullOrEmpty(unlockId) && !Contexts.World.IsUnlocked(unlockId))
      {
        UIOpener.OpenRequireUnlockToastMessage(unlockId);
        return false;
      }
      this.index = index;
      this.m_kTrainButtonListPanel.SetCenterGameObjectIndex(index, false);
      GameObject trainButton = this.m_listTrainButtons[index];
      this.m_kSelectedMark.transform.SetParent(trainButton.transform, false);
      // Sibling index 1 places the mark right after the button's first child, so it draws above
      // that child.
      this.m_kSelectedMark.transform.SetSiblingIndex(1);
      this.m_eTrainType = eTrainType;
      this.m_funcTrainChangedEvent.Invoke(this.m_eTrainType);
      return true;
    }

    private string GetUnlockID(ETrainType trainType)
    {
      switch (trainType)
      {
        case ETrainType.FREE_TRAIN:
          return "station_friend_gatch";
        case ETrainType.PICKUP_TRAIN:
          return "station_pickup_gatch";
        default:
          return "";
      }
    }

    private void SetTrain(ETrainType eTrainType)
    {
      this.m_eTrainType = eTrainType;
      GameObject trainButton = this.m_listTrainButtons[(int) eTrainType];
      this.m_kSelectedMark.transform.SetParent(trainButton.transform, false);
      this.m_kSelectedMark.transform.SetSiblingIndex(1);
    }
  }
}
