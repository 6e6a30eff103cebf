/*
 * A unit row in the gacha probability list. Initialize returns any earlier pooled icon and takes a
 * new one, then rebuilds the specialty and synergy icons from prefab paths. It also sets the
 * texts, hides the discount badge, and shows or blanks the rate. Clicking the unit icon opens a
 * character-info popup for a temporary world unit, which is flagged destroyed when the popup
 * closes. OnDestroy gives the icon back to the pool.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using FF;
using FF.Types.Valu;
using GameData;
using GameEnums;
using Meta;
using UI;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

public class GachaProbabilityPopupRow : MonoBehaviour
{
    public Transform UnitIconSlot;
    private UI.Icons.Icon _UnitIcon;

    public Transform RoleIconSlot;
    private GameObject RoleIcon;
    public LocalizedText RoleText;

    public Transform RegionIconSlot;
    private GameObject RegionIcon;
    public LocalizedText RegionText;

    public GameObject Discount;

    public LocalizedText UnitNameText;
    public LocalizedText TypeText;

    public Text ProbText;

    private GameData.JsonObject.Unit _dUnit;


    public void Initialize(GameData.JsonObject.Unit dUnit, double rate, bool rateOff = false)
    {
        _dUnit = dUnit;
        // Returning the old icon first lets a row be re-initialized without leaking pooled icons.
        if(_UnitIcon)
        {
            GameObjectPool<string, UI.Icons.Icon>.Return(_UnitIcon);
            _UnitIcon = null;
        }

        var valuObj = ValuObj.CreateValuUNT(dUnit.id_s);
        _UnitIcon = IconPool.Instance.Get(valuObj);
        // Passing false keeps the icon's local transform relative to the slot instead of its world
        // position.
        _UnitIcon.transform.SetParent(UnitIconSlot, false);
        _UnitIcon.PointerClickEvent.AddListener(OnClickUnitCard);

        if (RoleIcon != null) Destroy(RoleIcon);
        // The prefab path comes from the unit's specialty; a missing asset leaves the slot empty,
        // but the text ID below is still set.
        var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"Images/Specialties/{dUnit.specialty_s}");
        if (asset != null)
        {
            RoleIcon = asset.CreateInst(RoleIconSlot);
        }
        // The role label receives a text ID built from the specialty, not a resolved string.
        RoleText.SetText($"UNIT_SPECIALTY_{dUnit.specialty_s}");

        ObscuredString synergyID = dUnit.synergyIDs_s[0];//職務兼職或有的兵1個兩個三個
        var synergy = Contexts.GameData.Get<GameData.JsonObject.Synergy>(synergyID);
        if (RegionIcon != null) Destroy(RegionIcon);
        // Requires synergyIDs_s to hold at least one ID whose Synergy record exists, since synergy
        // is dereferenced here without a check.
        asset = Contexts.Meta.AssetService.LoadAssetPrefabUI(synergy.iconPrefabPath);
        if (asset != null)
        {
            RegionIcon = asset.CreateInst(RegionIconSlot);
        }
        RegionText.SetText(synergy.NameTextID);

        Discount.SetActive(false);

        UnitNameText.SetText(dUnit.FamilyNameTextID);
        TypeText.SetText(dUnit.SkinNameTextID);

        // GachaProbabilityPopup passes rateOff as true for BLACK-grade units on the SEAT train,
        // and those rows show an empty rate text.
        if (rateOff == false)
        {
            ProbText.text = $"{rate:0.##}%";
        }
        else
        {
            ProbText.text = string.Empty;
        }
    }

    public void OnClickUnitCard(PointerEventData eventData)
    {
        UIOpener.OpenMenuUI("ui_villagehall", "UpgradeCompleted", delegate(GameObject go)
        {
            var popup = go.GetComponent<UI.Temple.UpgradeCompleted>();
            // A new temporary world unit is created on every click; CalcAndReplaceAllUIStats must
            // run before popup.Init so the popup can show its stats.
            var tWorldEntity = Contexts.WorldInstService.CreateWorldInstEnemyUnit(_dUnit.id, 1, GameEnums.PartyType.MainBattle.ToString(), null, null);
            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStats(tWorldEntity, GameEnums.PartyType.MainBattle.ToString());
            popup.Init(tWorldEntity.id.Value);
            popup.TitleText.text = Contexts.Meta.TextService.Get("POPUP_CHARACTER_INFO_TITLE");
            popup.CloseEvent += (sender, args) =>
            {
                tWorldEntity.isWorldDestroyed = true;
            };
        });
    }

    private void OnDestroy()
    {
        if(_UnitIcon)
        {
            // Returned to the shared pool instead of destroyed, and nulled so it is not returned
            // twice.
            GameObjectPool<string, UI.Icons.Icon>.Return(_UnitIcon);
            _UnitIcon = null;
        }
    }
}
