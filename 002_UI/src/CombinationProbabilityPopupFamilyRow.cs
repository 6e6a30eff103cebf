/*
 * Header row for a unit family, showing a pooled unit icon and the base unit's family name. The
 * icon is returned to IconPool before a replacement is taken and again when the row is destroyed,
 * so each icon taken from the pool goes back to it.
 */
using Utilities;
using UnityEngine;
using UI;
using UI.Inventory;
using UI.Icons;
using UnityEngine.SceneManagement;
using Meta;
using UnityEngine.UI;
using GameData.JsonObject;
using GameEnums;

public class CombinationProbabilityPopupFamilyRow : MonoBehaviour
{
    public Transform UnitIconSlot;
    Icon _UnitIcon;
    public LocalizedText UnitNameText;
    public void Initialize(Unit dUnit)
    {
        if (_UnitIcon)
        {
            IconPool.Return(_UnitIcon);
            _UnitIcon = null;
        }

        // The icon is looked up by a value object built from the unit's id_s.
        var vo = FF.Types.Valu.ValuObj.CreateValuUNT(dUnit.id_s);
        _UnitIcon = IconPool.Instance.Get(vo);

        _UnitIcon.transform.SetParent(UnitIconSlot, false);

        UnitNameText.SetText(dUnit.FamilyNameTextID);
    }

    private void OnDestroy()
    {
        if (_UnitIcon)
        {
            IconPool.Return(_UnitIcon);
            _UnitIcon = null;
        }
    }
}
