/*
 * Describes a currency icon. Init records the currency type and reads the vault amount at that
 * moment; the amount is not refreshed afterwards. GetIconType names the pooled icon kind to use.
 */
using FF;
using UI.IconInfos;

namespace UI.IconGrids
{
    public class CurrencyIconInfo : IconInfo
    {
        protected CrnType _crnType;

        protected long _amount;

        public void Init(CrnType crnType)
        {
            _crnType = crnType;
            _amount  = Contexts.World.GetVaultCurrency(crnType);
        }

        public override string GetIconType()
        {
            return "CurrencyIcon";
        }

        public CrnType GetCurrencyType()
        {
            return _crnType;
        }

        public long GetAmount()
        {
            return _amount;
        }
    }
}
