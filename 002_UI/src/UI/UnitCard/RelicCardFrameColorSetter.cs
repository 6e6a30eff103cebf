/*
 * Sets a relic card's frame color grade from a relic grade number; both event handlers pass grade
 * 0 whatever relic they receive.
 */
using GameData.JsonObject;
using System;
using UnityEngine;

namespace UI.UnitCard
{
  [RequireComponent(typeof(ValuCardFrameColorGrade))]
  public class RelicCardFrameColorSetter : MonoBehaviour
  {
    public ValuCardFrameColorGrade valuCardFrameColorGrade;
    
    public void OnSetRelicDataEvent(Relic gdRelic)
    {
      SetByRelicGrade(0);
    }

    public void OnSetRelicEntityEvent(WorldEntity relicE)
    {
      SetByRelicGrade(0);
    }

    public void SetByRelicGrade(int grade)
    {
      var gradeName = GameEnums.GradeConvert.RelicGradeToName(grade);
      
      // A converted value of 99999 throws before the frame is set up.
      if ((int) gradeName==99999) 
        throw new ArgumentOutOfRangeException("grade",grade, $"Invalid relic grade given - {grade} ");

      valuCardFrameColorGrade.Setup(gradeName, false);
    }
  }
}
