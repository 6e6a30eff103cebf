/*
 * Parses the unit's specialty string into the enum, looks up its prefab path in PrefabPaths and
 * creates the icon under this transform. Any earlier icon is destroyed first, and SetNone shows
 * the shared NONE placeholder instead.
 */
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UnitCard
{
  using Unit = GameData.JsonObject.Unit;
  [DisallowMultipleComponent]
  public class UnitSpecialtyIcon : MonoBehaviour
  {
    /// <summary>
    /// Inspector entry pairing a specialty with a prefab path under Images/ in the "ui" bundle.
    /// </summary>
    [Serializable]
    public class PrefabPath
    {
      public GameEnums.Specialty Specialty;
      public string Path;
    }
    private UnityEngine.GameObject _icon;
    public List<PrefabPath> PrefabPaths;

    public void OnSetUnitDataEvent(Unit gdUnit)
    {
      // Enum.Parse is case-sensitive and throws ArgumentException for a string that names no
      // specialty.
      GameEnums.Specialty spec = (GameEnums.Specialty)Enum.Parse(typeof(GameEnums.Specialty), gdUnit.specialty_s);
      SetSpecialty(spec);
    }

    public void OnSetUnitEntityEvent(WorldEntity entity)
    {
      GameEnums.Specialty spec = (GameEnums.Specialty)Enum.Parse(typeof(GameEnums.Specialty), entity.worldGDUnit.GDUnit.specialty_s);
      SetSpecialty(spec);
    }

    public GameObject SetSpecialty(GameEnums.Specialty specialty)
    {
      Clear();
      // The first entry whose Specialty matches is used; Find yields null when none does.
      var prefabData = PrefabPaths.Find(value => value.Specialty == specialty);
      var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"Images/{prefabData.Path}");
      _icon = prefabAsset.CreateInst(transform);
      return _icon;
    }

    public void Clear()
    {
      if (_icon == null)
      {
        return;
      }
      // Destroy takes effect at the end of the frame, and the field is reassigned right after by
      // each caller shown.
      Destroy(_icon);
    }

    public void SetNone()
    {
      Clear();
      var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI($"Common/RelicSetIcon/NONE");
      _icon = prefabAsset.CreateInst(transform);
    }
  }
}
