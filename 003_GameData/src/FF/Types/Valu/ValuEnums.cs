/*
 * Kinds of valuable and the outcomes of a capacity check, used by the Valu types.
 */
namespace FF.Types.Valu {
    public enum Category {

        CRN = 0,
        ITM,        // Item
        UNT,        // Unit
        GER,		// Gear
        RLC,        // Relic
        HXP,         // HeroExp
        /// <summary>
        /// The implicit run above ends at HXP 5, so pinning Etc to 6 keeps the numbers unbroken
        /// from 0 to 15.
        /// </summary>
        Etc = 6,
        SVU = 7,
        RELEASE = 8,
        RELICSCORE = 9,
        CurrencySimple = 10,
        Vault = 11,
        GACHA = 12,
        BAS = 13,
        PRT = 14,
        UNIT_GOLD = 15,
        
    }


    public enum Exceed {
        
        ITM = 0,
        UNT,
        GER,
        RLC,

        NONE,
        /// <summary>
        /// NONE is 4 and this is pinned to 5; SUCCESS and Null both equal NONE, so success and 'no
        /// exceed' are one value.
        /// </summary>
        FAIL_INV_NOT_ENOUGH = 5,
        Units = UNT,
        Gears = GER,
        Relics = RLC,
        Null = NONE,
        SUCCESS = NONE,
    }

}
