/*
 * Holds the slot arrays of one hero-map row. HeroMap fills slot i of NoGetObjs and UnitCards for
 * the row's i-th unit, while SetUnitCard records a party type and renames the chosen card.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using GameData.JsonObject;
using DG.Tweening;

public class HeroMapUnitLine : MonoBehaviour
{
    public Transform[] UnitTargets;
    public GameObject[] NoGetObjs;
    public UI.UnitCard.UnitCard[] UnitCards;

    private GameEnums.PartyType _partyType;

    private UI.UnitCard.UnitCard _unitCard;

    public void SetUnitCard(GameEnums.PartyType partyType, int index)
    {
        _partyType = partyType;
        _unitCard = UnitCards[index];
        _unitCard.name = "UnitCard";
    }
}
