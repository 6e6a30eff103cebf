/*
 * Drives a unit's level-up button: it shows the next level and the crystal and essence costs,
 * enables itself only when the vault covers crystal, essence and gold, and hides itself once the
 * unit reaches its maximum level. SetUnitEid binds to a unit and subscribes to its follow level
 * and to every vault change, and both of these re-run UpdateButtonState. UnsetUnitEid, which also
 * runs on destroy, undoes both subscriptions. Pointer callbacks turn press, release and leave into
 * down and up events.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Meta;
using Sirenix.OdinInspector;
using UnityEngine.Events;
using Utilities;


namespace UI.Unit
{
    [DisallowMultipleComponent]
    public class LevelUpButton : MonoBehaviour, IWorldUnitFollowLevelListener, IWorldAnyVaultValueListener
    {
        public AnimationButton button;
        public LocalizedText NextLevelText;
        public LocalizedText RequireCrystalText;
        public GameObject RequireEssencePanel;
        public LocalizedText RequireEssenceText;
        public UnityEvent ClickEvent;
        public UnityEvent PointerDownEvent;
        public UnityEvent PointerUpEvent;
        /// <summary>
        /// The panel that takes the button's touches (the level-up lesson releases it when the level is reached).
        /// </summary>
        public GameObject TouchPanel;
        /// <summary>
        /// -1 means no unit is bound.
        /// </summary>
        int _unitEid = -1;
        bool _isPressed;
        
        void OnDestroy()
        {
            UnsetUnitEid();
        }
        
        
        public void SetUnitEid(int unitEid)
        {
            // Negative ids are ignored and leave any current binding untouched.
            if (unitEid < 0)
                return;

            _unitEid = unitEid;
            WorldEntity worldEntity = Contexts.World.GetEntityWithId(this._unitEid);
            worldEntity.AddWorldUnitFollowLevelListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldAnyVaultValueListener(this);
            UpdateButtonState();
        }
        
        
        public void UnsetUnitEid()
        {
            // The unit entity may already be gone, so it is null-checked, but the vault listener
            // is removed in every case.
            if (_unitEid < 0)
                return;

            WorldEntity worldEntity = Contexts.World.GetEntityWithId(_unitEid);
            if (worldEntity != null)
                worldEntity.RemoveWorldUnitFollowLevelListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldAnyVaultValueListener(this);
            _unitEid = -1;
        }


        public void UpdateButtonState()
        {
            WorldEntity worldEntity = Contexts.World.GetEntityWithId(_unitEid);
            // Does nothing while no unit is bound or while its entity no longer exists.
            if (worldEntity == null)
                return;

            ObscuredInt level = worldEntity.worldUnitFollowLevel.Value;
            int maxLevel = worldEntity.GetUnitMaxLevel();
            long requireCrystal = Contexts.WorldUnitHelperService.GetUnitLevelUpCostCrystal(level);
            RequireCrystalText.SetText(FFInteger.FormattedStr(requireCrystal));

            long requireEssence = Contexts.WorldUnitHelperService.GetUnitLevelUpCostEssence(level);
            // The essence panel shows only when the cost is above 0; with a cost of 0 its text is
            // not updated.
            bool hasEssence = requireEssence > 0;
            
            if(hasEssence)
                RequireEssenceText.SetText(FFInteger.FormattedStr(requireEssence));
            
            RequireEssencePanel.SetActive(hasEssence);

            // Gold is checked against the vault, but its cost is not displayed.
            long requireGold = Contexts.WorldUnitHelperService.GetUnitLevelUpCostGold(level);

            NextLevelText.SetText("{0}", level + 1);

            var hasCrystal = Contexts.World.GetVaultCurrency(CrnType.crystal) >= requireCrystal;
            var hasEssenceRequirment = Contexts.World.GetVaultCurrency(CrnType.essence) >= requireEssence;
            var hasGold = Contexts.World.GetVaultCurrency(CrnType.gold) >= requireGold;
            
            // All three balances must meet their costs. An essence cost of 0 passes whenever the
            // vault's essence is at least 0.
            button.Interactable = hasCrystal && hasEssenceRequirment && hasGold;
            
            // Shown only below the maximum level. At level 4 of 5 it is visible with next level 5;
            // at level 5 it is hidden.
            button.gameObject.SetActive(level < maxLevel);
        }


        public void OnWorldAnyVaultValue(WorldEntity entity, FF.Res.VaultCrn vaultCrn)
        {
            UpdateButtonState();
        }


        public void OnWorldUnitFollowLevel(WorldEntity entity, ObscuredInt Value)
        {
            UpdateButtonState();
        }


        public void OnClickEvent()
        {
            ClickEvent.Invoke();
        }


        public void OnPointerUp(BaseEventData eventData)
        {
            // A release after a press raises PointerUpEvent once. If the pointer already left the
            // button, OnPointerExit has sent the event and this returns.
            if (_isPressed == false)
                return;
            
            _isPressed = false;
            PointerUpEvent.Invoke();
        }
        
        
        public void OnPointerDown(BaseEventData eventData)
        {
            _isPressed = true;
            PointerDownEvent.Invoke();
        }
        
        
        public void OnPointerExit(BaseEventData eventData)
        {
            // Leaving while pressed counts as a release, so a press that ends outside the button
            // still raises PointerUpEvent.
            if (_isPressed == false)
                return;
            
            _isPressed = false;
            PointerUpEvent.Invoke();
        }
    }
}
