/*
 * Request payloads for server functions, one serializable class per call, each deriving from the
 * backend's FuncParam base. The classes hold only public fields for the call's arguments and no
 * logic, so numeric fields a caller leaves unset go out as 0 and bools as false.
 */
namespace FF.Param
{
    [System.Serializable]
    public class PlayerSetGreeting : FENVOLIA.Backend.FuncParam
    {
        public string greeting;
    }

    [System.Serializable]
    public class PlayerSetPortrait : FENVOLIA.Backend.FuncParam
    {
        public string portrait;
    }

    /// <summary>
    /// Carries one code string and nothing else.
    /// </summary>
    [System.Serializable]
    public class PlayerGetCode : FENVOLIA.Backend.FuncParam
    {
        public string code;
    }

    /// <summary>
    /// Targets one badge by its string id.
    /// </summary>
    [System.Serializable]
    public class BadgeTurnOff : FENVOLIA.Backend.FuncParam
    {
        public string targetID;
    }

    /// <summary>
    /// Same single targetID shape as BadgeTurnOff; only the type tells the two apart.
    /// </summary>
    [System.Serializable]
    public class BadgeDeferCont : FENVOLIA.Backend.FuncParam
    {
        public string targetID;
    }

    /// <summary>
    /// Takes a list, so several gears are handled in one request; the list is passed as given,
    /// empty or not.
    /// </summary>
    [System.Serializable]
    public class GearUnsetNewAdded : FENVOLIA.Backend.FuncParam
    {
        public System.Collections.Generic.List<string> gearGuids;
    }

    /// <summary>
    /// One gear guid with its lock value; GallerySetRelicLocked and UnitSetUnitLocked repeat this
    /// guid-plus-bool pair.
    /// </summary>
    [System.Serializable]
    public class GearSetGearLocked : FENVOLIA.Backend.FuncParam
    {
        public string gearGuid;
        public bool locked;
    }

    /// <summary>
    /// The bool and int variants share the hstKey field, so the value's type decides which class is
    /// sent.
    /// </summary>
    [System.Serializable]
    public class PlayerSetHeroStateBool : FENVOLIA.Backend.FuncParam
    {
        public string hstKey;
        public bool valBool;
    }

    [System.Serializable]
    public class PlayerSetHeroStateInt : FENVOLIA.Backend.FuncParam
    {
        public string hstKey;
        public int valInt;
    }

    /// <summary>
    /// A map flag under its own mapKey, apart from the hero-state keys.
    /// </summary>
    [System.Serializable]
    public class PlayerSetHeroMapBool : FENVOLIA.Backend.FuncParam
    {
        public string mapKey;
        public bool mapBool;
    }

    /// <summary>
    /// Item ids go as a list, like the guid lists of the other unset calls.
    /// </summary>
    [System.Serializable]
    public class InvenRemoveItems : FENVOLIA.Backend.FuncParam
    {
        public System.Collections.Generic.List<string> itemIDs;
    }

    [System.Serializable]
    public class RelicUnsetNewAdded : FENVOLIA.Backend.FuncParam
    {
        public System.Collections.Generic.List<string> relicGuids;
    }

    [System.Serializable]
    public class GallerySetRelicLocked : FENVOLIA.Backend.FuncParam
    {
        public string relicGuid;
        public bool locked;
    }

    [System.Serializable]
    public class UnitUnsetNewAdded : FENVOLIA.Backend.FuncParam
    {
        public System.Collections.Generic.List<string> unitGuids;
    }

    [System.Serializable]
    public class UnitSetUnitLocked : FENVOLIA.Backend.FuncParam
    {
        public string unitGuid;
        public bool locked;
    }

    /// <summary>
    /// Each config variant pairs its key and value with forGameDay; left unset, that goes out as 0.
    /// </summary>
    [System.Serializable]
    public class SetConfigBool : FENVOLIA.Backend.FuncParam
    {
        public string ucfgKey;
        public bool valBool;
        public int  forGameDay;
    }

    /// <summary>
    /// Same shape as SetConfigBool but with an int value.
    /// </summary>
    [System.Serializable]
    public class SetConfigInt : FENVOLIA.Backend.FuncParam
    {
        public string ucfgKey;
        public int valInt;
        public int forGameDay;
    }

    /// <summary>
    /// Same shape again; a null valString is sent as null.
    /// </summary>
    [System.Serializable]
    public class SetConfigString : FENVOLIA.Backend.FuncParam
    {
        public string ucfgKey;
        public string valString;
        public int forGameDay;
    }

    /// <summary>
    /// valuTxt gives the valuable as text; repeat is an int count that is 0 when not set.
    /// </summary>
    [System.Serializable]
    public class PlayerTestAddValuable : FENVOLIA.Backend.FuncParam
    {
        public string valuTxt;
        public int    repeat;
    }

    /// <summary>
    /// The same valuTxt as PlayerTestAddValuable without the repeat count.
    /// </summary>
    [System.Serializable]
    public class PlayerTestAddValuablePre : FENVOLIA.Backend.FuncParam
    {
        public string valuTxt;
    }
    
    /// <summary>
    /// Both flags default to false when a caller does not set them.
    /// </summary>
    [System.Serializable]
    public class PlayerTestAddAllUnits : FENVOLIA.Backend.FuncParam
    {
        public bool missingOnly;
        public bool grownUp;
    }

    [System.Serializable]
    public class PlayerTestSpendValuable : FENVOLIA.Backend.FuncParam
    {
        public string valuTxt;
    }

    /// <summary>
    /// Pre variant of the spend call, with the same single valuTxt field.
    /// </summary>
    [System.Serializable]
    public class PlayerTestSpendValuablePre : FENVOLIA.Backend.FuncParam
    {
        public string valuTxt;
    }

    [System.Serializable]
    public class ExchangeExchange : FENVOLIA.Backend.FuncParam
    {
        public string exchangeID;
    }

    [System.Serializable]
    public class PlayerTestAddHeroExpStacked : FENVOLIA.Backend.FuncParam
    {
        public int expToAdd;
    }

    /// <summary>
    /// deltaSec is a double count of seconds; its sign and size pass through as given.
    /// </summary>
    [System.Serializable]
    public class PlayerTestSetTimeSlip : FENVOLIA.Backend.FuncParam
    {
        public double deltaSec;
    }

    [System.Serializable]
    public class PlayerGetWorldStateI : FENVOLIA.Backend.FuncParam
    {
        public string wsKey;
    }

    /// <summary>
    /// Sends the language code together with the two md5 strings in one request.
    /// </summary>
    [System.Serializable]
    public class QueryStatus : FENVOLIA.Backend.FuncParam
    {
        public string langCode;
        public string md5cli;
        public string md5txt;
    }
}
