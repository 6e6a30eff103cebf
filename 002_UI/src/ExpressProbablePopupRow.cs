/*
 * One row of a probability list for an ID that may name either an item or a unit in game data. For
 * each table the ID is found in, it takes a pooled icon, puts it into IconSlot and sets the name
 * text. Item icons open an info tooltip or popup on click; unit icons open a character-info popup
 * built from a temporary world unit. The last icon taken is kept so OnDestroy can return it to the
 * pool.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using FF;
using FF.Types.Valu;
using Meta;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

public class ExpressProbablePopupRow : MonoBehaviour
{
    public Transform IconSlot;
    private Icon _Icon;
    public LocalizedText NameText;
    public LocalizedText ProbText;
    private GameData.JsonObject.Unit _dUnit;
    
    public void Initialize(string valuID, double rate)
    {
        // If the ID is in neither table, icon stays null, _Icon stays null and the name text is
        // left unchanged.
        Icon icon = null;
        var itemJob = Contexts.GameData.Get<GameData.JsonObject.Item>(valuID);
        if (itemJob != null)
        {
            var valuObj = ValuObj.CreateValuITM(valuID, 1, false);
            icon = IconPool.Instance.Get(valuObj);
            icon.transform.SetParent(IconSlot);
            icon.transform.localPosition = Vector2.zero;
            icon.transform.localScale = Vector2.one;
            icon.PointerClickEvent.AddListener((eventData) =>
            {
                 UIOpener.OpenInfoTooltipOrPopup(eventData, valuObj);
            });
            NameText.SetText(itemJob.NameText);
        }

        // Both lookups always run. If the ID exists in both tables, the unit branch runs last, and
        // its icon is the one stored in _Icon.
        var unitJob = Contexts.GameData.Get<GameData.JsonObject.Unit>(valuID);
        if (unitJob != null)
        {
            _dUnit = unitJob;
            var valuObj = ValuObj.CreateValuUNT(valuID);
            icon = IconPool.Instance.Get(valuObj);
            icon.transform.SetParent(IconSlot);
            icon.transform.localPosition = Vector2.zero;
            icon.transform.localScale = Vector2.one;
            icon.PointerClickEvent.AddListener(OnClickUnitCard);
            NameText.SetText(unitJob.FamilyNameTextID);
        }

        _Icon = icon;
        // The rate is already a percentage; "0.##" keeps at most two decimals and drops trailing
        // zeros: 12.5 becomes "12.5%", 3.333 becomes "3.33%", 5 becomes "5%".
        ProbText.text.text = $"{rate:0.##}%";
    }

    public void OnClickUnitCard(PointerEventData eventData)
    {
        // Each click creates a new world unit entity from _dUnit.id in the MainBattle party. It
        // computes the entity's UI stats before Init so the popup can read them, and shows them
        // under the character-info title.
        UIOpener.OpenMenuUI("ui_villagehall", "UpgradeCompleted", delegate(GameObject go)
        {
            var popup = go.GetComponent<UI.Temple.UpgradeCompleted>();
            var tWorldEntity = Contexts.WorldInstService.CreateWorldInstEnemyUnit(_dUnit.id, 1, GameEnums.PartyType.MainBattle.ToString(), null, null);
            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStats(tWorldEntity, GameEnums.PartyType.MainBattle.ToString());
            popup.Init(tWorldEntity.id.Value);
            popup.TitleText.text = Contexts.Meta.TextService.Get("POPUP_CHARACTER_INFO_TITLE");
            // The entity is flagged destroyed when this popup closes, which ties each click's
            // temporary unit to one popup.
            popup.CloseEvent += (sender, args) =>
            {
                tWorldEntity.isWorldDestroyed = true;
            };
        });
    }

    private void OnDestroy()
    {
        if (_Icon != null)
        {
            // The icon goes back to the shared pool instead of being destroyed. Nulling the field
            // stops a second return.
            GameObjectPool<string, Icon>.Return(_Icon);
            _Icon = null;
        }
    }
}
