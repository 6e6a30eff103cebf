/*
 * Achievement group row whose type string is turned into an AsmtType during Customize, alongside
 * unlock requirements, a title text ID and a sort order.
 */
using System;
using System.Collections.Generic;

namespace GameData.JsonObject
{
[Serializable]
public class AsmtAchieveGroup : BaseWithStringID
{
    public GameEnums.AsmtType Type { get; protected set; }
    
    public override void Customize( IGameData gameData )
    {
        base.Customize( gameData );
        GameEnums.AsmtType enumVal;
        // An unparsable or null type string leaves Type as NULL_VAL instead of throwing.
        Type = Enum.TryParse( type, out enumVal ) ? enumVal
                                                  : GameEnums.AsmtType.NULL_VAL;
    }

    

    [ UnityEngine.SerializeField ]
    private string type; // AssignmentType
    public List<string> reqUnlockIDs;
    public string titleTextID;
    public int    sortOrder;
}
}
