/*
 * Detail row for one possible result unit. It shows a pooled unit icon, a specialty icon and text,
 * the icon and name of the unit's first synergy, and the family and skin names. Clicking the icon
 * builds a temporary enemy world instance of the unit, computes its UI stats for the main battle
 * party and shows it in an UpgradeCompleted popup. Closing the popup flags that instance as
 * destroyed, so each click creates its own instance and later releases it.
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
using UI.Temple;
using CodeStage.AntiCheat.ObscuredTypes;

public class CombinationProbabilityPopupRow : MonoBehaviour
{
    public Transform UnitIconSlot;
    Icon _UnitIcon;
    public Transform RoleIconSlot;
    GameObject RoleIcon;
    public LocalizedText RoleText;
    public Transform RegionIconSlot;
    GameObject RegionIcon;
    public LocalizedText RegionText;
    public LocalizedText UnitFamilyText;
    public LocalizedText UnitNameText;
    /// <summary>
    /// Stored for the click handler, which reads it only when the popup opens.
    /// </summary>
    Unit _dUnit;
    public void Initialize(Unit dUnit)
    {
        _dUnit = dUnit;
        if (_UnitIcon)
        {
            IconPool.Return(_UnitIcon);
            _UnitIcon = null;
        }

        var vo = FF.Types.Valu.ValuObj.CreateValuUNT(dUnit.id_s);
        _UnitIcon = IconPool.Instance.Get(vo);

        _UnitIcon.transform.SetParent(UnitIconSlot, false);
        _UnitIcon.PointerClickEvent.AddListener((eventData) => { OnClickUnitCard(eventData); });

        // The old role icon is destroyed before a new one is made, so repeated Initialize calls
        // leave one icon in the slot.
        if(RoleIcon!=null)
        {
            Destroy(RoleIcon);
        }
        var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"Images/Specialties/{dUnit.specialty_s}");
        if(prefab!=null)
        {
            RoleIcon = prefab.CreateInst(RoleIconSlot);
        }
        // The text ID is built by prefixing "UNIT_SPECIALTY_" to the unit's specialty value.
        RoleText.SetText($"UNIT_SPECIALTY_{dUnit.specialty_s}");

        // Only the first synergy is shown, so synergyIDs_s needs at least one entry or the index
        // throws.
        ObscuredString id = dUnit.synergyIDs_s[0];
        var synergy = Contexts.GameData.Get<Synergy>(id);
        if(RegionIcon!=null)
        {
            Destroy(RegionIcon);
        }
        prefab = Contexts.Meta.AssetService.LoadAssetPrefabUI(synergy.iconPrefabPath);
        if(prefab!=null)
        {
            RegionIcon = prefab.CreateInst(RegionIconSlot);
        }
        RegionText.SetText(synergy.NameTextID);

        UnitFamilyText.SetText(dUnit.FamilyNameTextID);
        UnitNameText.SetText(dUnit.SkinNameTextID);
    }

    public void OnClickUnitCard(UnityEngine.EventSystems.PointerEventData eventData)
    {

		FF.UIOpener.OpenMenuUI("ui_villagehall", "UpgradeCompleted", go => {
            var popup = go.GetComponent<UpgradeCompleted>();
            var world = Contexts.WorldInstService; 
            // Stats are calculated and replaced on the new instance before popup.Init receives its
            // id.
            var wiUnitE = world.CreateWorldInstEnemyUnit(_dUnit.id, 1, PartyType.MainBattle.ToString(), null); 
            var unitHelper = Contexts.WorldUnitHelperService;        
            unitHelper.CalcAndReplaceAllUIStats(wiUnitE, PartyType.MainBattle.ToString()); 
            popup.Init(wiUnitE.id.Value);
            popup.TitleText.text = Contexts.Meta.TextService.Get("POPUP_CHARACTER_INFO_TITLE");
            // The close handler is the only place the temporary instance is flagged as destroyed.
            popup.CloseEvent += (object sender, CloseEventArgs args) => { wiUnitE.isWorldDestroyed = true; }; 
		});
    }

    /// <summary>
    /// Gives the pooled icon back. The role and region icons were created under this row's slots
    /// and are removed along with it.
    /// </summary>
    private void OnDestroy()
    {
        if (_UnitIcon)
        {
            IconPool.Return(_UnitIcon);
            _UnitIcon = null;
        }
    }
}
