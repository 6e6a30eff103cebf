namespace FF.Types.Valu {
    /// <summary>
    /// CRN is 0 and the rest follow implicitly, so ITM = 1 and UNT = 2.
    /// </summary>
    public enum Category {

        CRN = 0,
        ITM,        // Item
        UNT,        // Unit
        GER,		// Gear
        RLC,        // Relic
        HXP         // HeroExp
        
    }


    /// <summary>
    /// The numbering does not match Category: here ITM = 0, but in Category ITM = 1. Casting
    /// between the two enums gives the wrong member.
    /// </summary>
    public enum Exceed {
        
        ITM = 0,
        UNT,
        GER,
        RLC,

        NONE
    }

}
