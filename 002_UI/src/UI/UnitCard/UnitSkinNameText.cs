/*
 * Writes a unit's skin-name text id into the LocalizedText on this object, taking it from raw unit
 * data, an entity or a given string.
 */
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
namespace UI.UnitCard
{
  using Unit = GameData.JsonObject.Unit;
  [DisallowMultipleComponent]
  [RequireComponent(typeof(LocalizedText))]
  public class UnitSkinNameText : MonoBehaviour
  {
    private LocalizedText _text;

    public void OnSetUnitDataEvent(Unit gdUnit)
    {
      GetNameText().SetText(gdUnit.SkinNameTextID);
    }

    public void OnSetUnitEntityEvent(WorldEntity entity)
    {
      GetNameText().SetText(entity.worldGDUnit.GDUnit.SkinNameTextID);
    }

    private LocalizedText GetNameText()
    {
      // Fetched on first use, so the setters also work when they run before Awake; Unity's truth
      // test also refetches after the component is destroyed.
      if (!_text)
      {
        _text = GetComponent<LocalizedText>();
      }
      return _text;
    }

    public void SetNameText(string name)
    {
      GetNameText().SetText(name);
    }
  }
}
