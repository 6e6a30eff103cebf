/*
 * Base for level-up buttons priced in gold that are enabled only while the player has enough gold.
 * Awake subscribes to vault value changes on the world's vault currency listener entity, and
 * OnDestroy removes that listener and the entity listener. SetEntity moves the follow-level
 * listener to a new target and then calls the subclass's Initialize. Subclasses answer the two
 * listener callbacks and the button press.
 */
using UnityEngine;
using UnityEngine.UI;
using FF.Res;
using Entitas;

using Utilities;

public abstract class GoldLevelUpButton : MonoBehaviour, IWorldAnyVaultValueListener, IWorldUnitFollowLevelListener
{
    public Button Button;
    public Text Cost;

    public Text LevelUp;

    public Color EnableTextColor;
    public Color DisableTextColorA;
    public Color DisableTextColorB;

    protected WorldEntity _targetEntity;

    protected WorldEntity _currencyListenerE;
    protected long _cost;

    protected abstract void Initialize();

    private void Awake()
    {
        _currencyListenerE = Contexts.World.worldListenerVaultCurrencyEntity;
        _currencyListenerE.AddWorldAnyVaultValueListener(this);
    }

    public void SetEntity(WorldEntity entity)
    {
        // UnsetEntity removes the follow-level listener from a previous entity and clears the
        // reference.
        UnsetEntity();

        _targetEntity = entity;
        _targetEntity.AddWorldUnitFollowLevelListener(this);

        Initialize();
    }

    public void UnsetEntity()
    {
        // A disabled entity gets no removal call; only the reference is cleared.
        if (_targetEntity != null && _targetEntity.isEnabled)
        {
            _targetEntity.RemoveWorldUnitFollowLevelListener(this);
        }
        _targetEntity = null;
    }
    public abstract void OnWorldAnyVaultValue(WorldEntity entity, VaultCrn vaultCrn);

    public abstract void OnWorldUnitFollowLevel(WorldEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt WorldLevel);

    public abstract void OnLevelUpButtonPressed();

    protected long GetCurrentGold()
    {
        return Contexts.World.GetVaultCurrency(CrnType.gold);
    }

    protected void UpdateInteractable(bool isInteractable)
    {
        Button.interactable = isInteractable;
        Cost.color = isInteractable ? EnableTextColor : DisableTextColorA;
        LevelUp.color = isInteractable ? EnableTextColor : DisableTextColorB;
    }

    protected void SetCost(int cost)
    {
        _cost = cost;
        Cost.text = _cost.FormattedStr();

        // e.g. a cost of 500 with 499 gold disables the button and dims the cost and the label
        // with the two disable colours.
        UpdateInteractable(_cost <= GetCurrentGold());
    }

    private void OnDestroy()
    {
        _currencyListenerE.RemoveWorldAnyVaultValueListener(this);
        UnsetEntity();
    }
}
