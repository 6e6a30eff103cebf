/*
 * Puts the family-name text id of the entity's unit into the LocalizedText cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
namespace UI.UnitCard
{
  [DisallowMultipleComponent]
  [RequireComponent(typeof(LocalizedText))]
  public class UnitNameText : MonoBehaviour
  {
    private LocalizedText _text;

    private void Awake()
    {
      _text = GetComponent<LocalizedText>();
    }

    public void OnSetWorldEntityEvent(WorldEntity entity)
    {
      _text.SetText(entity.worldGDUnit.GDUnit.FamilyNameTextID);
    }
  }
}
