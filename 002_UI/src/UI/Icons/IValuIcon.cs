/*
 * Icon that can initialise from a ValuObj or only set one.
 */
using FF.Types.Valu;

namespace UI.Icons
{
    public interface IValuIcon
    {
        void InitWithValu(ValuObj valuObj);

        void SetValuObj(ValuObj valuObj);
    }
}
