/*
 * Shows value objects (units, relics, currency, items, hero XP, gear) as pooled icons. Init
 * filters out soul items and rebuilds the grid. Clicking an icon opens an info tooltip or popup
 * for its value. IsValidIcon first compares the icon type, then the fields that identify each
 * category; any other category counts as invalid.
 */
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Types;
using FF.Types.Valu;
using GameEnums;
using UI.Icons;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI.IconGrids
{
    public class ValuIconGrid : IconGrid
    {
        /// <summary>
        /// The ValuObjs property reads and writes this same field, so subclasses may use either.
        /// </summary>
        protected List<ValuObj> _valuObjs = new List<ValuObj>();

        public List<ValuObj> ValuObjs
        {
            get { return _valuObjs; }
            protected set { _valuObjs = value; }
        }

        public virtual void Init(List<ValuObj> valuObjs)
        {
            //기어 소울 보상 맨위로 오는 버그때문에 걸러냄
            ValuObjs = valuObjs.Where(valuObj =>
            {
                // Non-item values always pass. Items pass unless their game-data category is Soul,
                // so [unit, soul item, gold] becomes [unit, gold].
                if (valuObj.Category != Category.ITM)
                    return true;
                
                if (Contexts.GameData.GetItem(valuObj.ITM.itemID).Category != ItemCategory.Soul)
                    return true;

                return false;
            }).ToList();

            UpdateContentSize();
            UpdateContent();
        }

        protected override Icon CreateIcon(int index, UnityEngine.Transform newParent)
        {
            var valuObj = ValuObjs[index];
            // The pool picks the icon kind from the value itself. IsValidIcon compares against the
            // same choice through IconPool.GetIconType.
            var icon    = IconPool.Instance.Get(valuObj, newParent);
            icon.TouchPanel.SetActive(true);
            icon.PointerClickEvent.AddListener(
                                               eventData => { UIOpener.OpenInfoTooltipOrPopup(eventData, valuObj); });
            return icon;
        }

        protected override int GetTotalIconCount()
        {
            return ValuObjs.Count;
        }

        protected override bool IsValidIcon(int index)
        {
            var valuObj = ValuObjs[index];
            var icon    = _iconSlots[index].Icon;
            // The type check comes first, so each cast below gets an icon of the kind its category
            // expects.
            if (icon.GetIconType().Equals(IconPool.GetIconType(valuObj)) == false)
            {
                return false;
            }

            // Currency, item and gear icons also compare amount or count, so a changed quantity
            // makes the icon invalid. Unit, relic and hero XP icons compare a single field.
            switch (valuObj.Category)
            {
                case Category.UNT:
                {
                    var unitIcon = icon as UnitIcon;
                    return unitIcon.UnitID.Equals(valuObj.UNT.unitID);
                }
                case Category.RLC:
                {
                    var relicIcon = icon as RelicIcon;
                    return relicIcon.TypeID.Equals(valuObj.RLC.typeID);
                }
                case Category.CRN:
                {
                    var currencyIcon = icon as CurrencyIcon;
                    if (currencyIcon.Type.Equals(valuObj.CRN.type) == false)
                    {
                        return false;
                    }

                    return currencyIcon.Amount.Equals(valuObj.CRN.amount);
                }
                case Category.ITM:
                {
                    var itemIcon = icon as ItemIcon;
                    if (itemIcon.ItemID.Equals(valuObj.ITM.itemID) == false)
                    {
                        return false;
                    }

                    return itemIcon.Count.Equals(valuObj.ITM.count);
                }
                case Category.HXP:
                {
                    var hxpIcon = icon as HeroXPIcon;
                    return hxpIcon.XP.Equals(valuObj.HXP.xp);
                }
                case Category.GER:
                {
                    var gearIcon = icon as GearIcon;
                    if (gearIcon.GearID.Equals(valuObj.GER.gearID) == false)
                    {
                        return false;
                    }

                    return gearIcon.Count.Equals(valuObj.GER.count);
                }
                default:
                    return false;
            }
        }

        /// <summary>
        /// This grid has no per-icon state to refresh, so its subclasses call this and then add
        /// their own updates.
        /// </summary>
        protected override void UpdateIcon(int index)
        {
        }
    }
}
