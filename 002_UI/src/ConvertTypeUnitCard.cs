/*
 * Fills a conversion unit card with a unit's skin name, faction name, faction icon and card data,
 * plus the follow level read from the world entity with the given id. It drives the card's cover
 * animation through named animator triggers and replays the last one on re-enable. The faction
 * stored with SetFaction is separate state that filling the card does not change.
 */
using DG.Tweening;
using Entitas.Unity;
using GameData.JsonObject;
using GameEnums;
using Meta;
using UnityEngine;
using UnityEngine.UI;

public class ConvertTypeUnitCard : MonoBehaviour
{
    public LocalizedText SkinNameText;
    public LocalizedText FactionNameText;
    public Transform FactionIconSlot;
    private GameObject FactionIcon;
    public Animator Animator;
    public UI.UnitCard.UnitCard UnitCard;

    private Faction _faction = Faction.All;
    private bool _initialized;
    private string _aniName;

    void Start()
    {
        // Set only on the first Start, so OnEnable replays the last trigger on later re-enables
        // but not on the first activation, which comes before Start.
        _initialized = true;
    }

    public void SetFaction(Faction faction)
    {
        _faction = faction;
    }

    public Faction GetFaction()
    {
        return _faction;
    }
    public void SetUnitCard(Unit dUnit, int baseUnitEid)
    {
        SkinNameText.text.text = dUnit.SkinName;


        FactionNameText.SetText(dUnit.FactionName);

        // The icon prefab path is built from the unit's faction; when the asset is missing, no
        // icon is created.
        PrefabAsset prefabFaction = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"Images/FactionIcons/{dUnit.Faction}");
        if (prefabFaction != null)
            FactionIcon = prefabFaction.CreateInst(FactionIconSlot, false);

        SetCoverOnUnitCard("NoneSelect");
        UnitCard.SetUnitData(dUnit);

        var worldUnitEntity = Contexts.World.GetEntityWithId(baseUnitEid);
        
        UnitCard.UnitLevel.SetLevelText((int)worldUnitEntity.worldUnitFollowLevel.Value);
    }

    public void SetCoverOnUnitCard(string aniName)
    {
        if (Animator != null)
        {
            // All triggers are reset first, so a trigger set earlier and not yet consumed cannot
            // fire after the new one.
            foreach (AnimatorControllerParameter parameter in Animator.parameters)
            {
                Animator.ResetTrigger(parameter.name);
            }

            _aniName = aniName;
            Animator.SetTrigger(_aniName);
        }
    }

    private void OnEnable()
    {
        if (_initialized == false)
            return;
        
        // Replays the last cover trigger, so the card shows that cover again after it has been
        // hidden and shown.
        SetCoverOnUnitCard(_aniName);
    }
}
