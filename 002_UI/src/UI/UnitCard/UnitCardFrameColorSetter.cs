/*
 * Converts a unit's rarity into a grade name and hands it to the frame color component, taking the
 * rarity from raw unit data or from a world entity; the created object from Setup is returned.
 */
using GameData.JsonObject;
using System;
using UnityEngine;

namespace UI.UnitCard
{
  using Unit = GameData.JsonObject.Unit;
  [RequireComponent(typeof(ValuCardFrameColorGrade))]
  public class UnitCardFrameColorSetter : MonoBehaviour
  {
    public ValuCardFrameColorGrade valuCardFrameColorGrade;
    public GameObject OnSetUnitDataEvent(Unit gdUnit)
    {
      return SetByRarity(gdUnit.rarity_s);
    }

    public GameObject OnSetUnitEntityEvent(WorldEntity entity)
    {
      return SetByRarity(entity.worldGDUnit.GDUnit.rarity_s);
    }

    public GameObject SetByRarity(int rarity)
    {

      GameEnums.GradeName gradeName = GameEnums.GradeConvert.UnitRarityToName(rarity);
      // A rarity with no grade throws instead of showing an undefined frame.
      if (gradeName == GameEnums.GradeName.NULL_VAL)
      {
        throw new ArgumentOutOfRangeException(nameof(rarity), rarity, $"Invalid unity rarity given - {rarity} ");
      }
      return valuCardFrameColorGrade.Setup(gradeName, true);
    }
	}
}
