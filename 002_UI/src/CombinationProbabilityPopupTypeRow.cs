/*
 * Shows a faction icon, the localized faction name and a chance percentage for one unit. The icon
 * prefab comes from Images/FactionIcons/<Faction>. A missing prefab leaves the slot empty while
 * the text still updates, and any earlier icon is destroyed when the row is initialized again.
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

public class CombinationProbabilityPopupTypeRow : MonoBehaviour
{
    public Transform TypeIconSlot;
    GameObject TypeIcon;
    public LocalizedText TypeText;
    public UnityEngine.UI.Text ProbText;
    public void Initialize(Unit dUnit, double rate)
    {
        if(TypeIcon!=null)
        {
            Destroy(TypeIcon);
        }
        var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"Images/FactionIcons/{dUnit.Faction}");
        if(prefab!=null)
        {
            TypeIcon = prefab.CreateInst(TypeIconSlot);
        }
        TypeText.SetText(Contexts.Meta.TextService.Get(dUnit.FactionName));
        // The caller has already scaled the rate to percent; 12.5 shows "12.5%".
        ProbText.text = $"{rate:0.##}%";
    }
}
