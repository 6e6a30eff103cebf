/*
 * Shows a currency thumbnail with an amount label, filled from a direct call, an IconInfo or a
 * ValuObj of category CRN. Every entry point ends in the same setters, with SetType ahead of
 * SetAmount because the amount's number format depends on the stored Type. The icon can also
 * report whether it already represents a given CurrencyIconInfo, by comparing the type name and
 * the amount.
 */
using FF.Types;
using FF.Types.Valu;
using UI.IconGrids;
using UI.IconInfos;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Icons
{
    /// <summary>
    /// Icon{Thumbnail} and count text are displayed with this.
    /// </summary>
    public class CurrencyIcon : Icon, IValuIcon, IIconHaving
    {
        [SerializeField] protected Text    CountText;
        public                     string  Type { get; protected set; }
        public                     long Amount { get; protected set; }
        public                     bool CountTextHidden { get; protected set; }

        public void InitWithIconInfo(IconInfo iconInfo)
        {
            // Only CurrencyIconInfo carries a currency type and amount, so any other IconInfo is
            // rejected with an FFException instead of being shown blank.
            if (!(iconInfo is CurrencyIconInfo currencyIconInfo))
                throw new FFException(string.Format("IconInfo({0}) is not {1}", typeof(IconInfo), typeof(CurrencyIconInfo)));
            
            // The enum type is stored as its name string, which is the same form IsIconFor
            // compares against.
            Init(currencyIconInfo.GetCurrencyType().ToString(), currencyIconInfo.GetAmount());
        }

        /// <summary>
        /// With the defaults the count stays visible and there is no buff source; SetBuffSrc(null)
        /// on a fresh icon returns without loading anything.
        /// </summary>
        public void Init(string type, long amount, bool countTextHidden = false, string buffSrc = null)
        {
            base.Init();
            SetType(type);
            SetAmount(amount);
            SetCountTextHidden(countTextHidden);
            SetBuffSrc(buffSrc);
        }

        public void InitWithValu(ValuObj valuObj)
        {
            if (valuObj.Category != Category.CRN)
                throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));

            Init(valuObj.CRN.type, valuObj.CRN.amount, valuObj.IsIconNumberHidden, valuObj.GetPropBuffSrc());
        }

        public bool IsIconFor(IconInfo iconInfo)
        {
            if (!(iconInfo is CurrencyIconInfo currencyIconInfo))
                return false;
            
            // Both the currency name and the amount must match, so the same currency with a
            // different amount counts as a different icon.
            if (Type.Equals(currencyIconInfo.GetCurrencyType().ToString()) && Amount == currencyIconInfo.GetAmount())
                return true;

            return false;
        }

        public void UpdateBadgeForHaving(IconInfo iconInfo)
        {
            
        }

        public void AddIDToBadgeList(BadgeIDsToTurnOff badgeIDsToTurnOff)
        {
            
        }

        public void SetValuObj(ValuObj valuObj)
        {
            AssertInitialized();

            if (valuObj.Category != Category.CRN)
                throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));

            SetType(valuObj.CRN.type);
            SetAmount(valuObj.CRN.amount);
            SetCountTextHidden(valuObj.IsIconNumberHidden);
            SetBuffSrc(valuObj.GetPropBuffSrc());
        }
        public void SetType(string type)
        {
            AssertInitialized();

            Type = type;
            SetThumbnail("ui_currencythumbnail", GameData.JsonObject.Currency.GetThumbnailPath(type));
        }
        public void SetAmount(long amount)
        {
            AssertInitialized();

            Amount = amount;
            // RP and RUBY amounts use the Int format type, and every other currency uses
            // FormattedStr's default format.
            CountText.text = CrnType.RP.ToString() == Type || CrnType.RUBY.ToString() == Type
                             ? FFInteger.FormattedStr(amount, FFInteger.FormatType.Int)
                             : FFInteger.FormattedStr(amount);
        }
        public void SetCountTextHidden(bool hidden)
        {
            AssertInitialized();

            CountTextHidden = hidden;
            // Hiding only deactivates the label's GameObject and keeps Amount and the label text,
            // so showing it again needs no new SetAmount.
            CountText.gameObject.SetActive(!hidden);
        }
    }
}
