/*
 * Currency row keyed by its type string. It derives the icon path and the name and description
 * text IDs from that type, then resolves the text through the attached game data.
 */
using System;
using UnityEngine;

namespace GameData.JsonObject
{
[ Serializable ]
public class Currency : Base
{
    public string type;

    public override object GetTableKey()
    {
        return type;
    }

    public string IconImagePath
    {
        get { return GetThumbnailPath( type ); }
    }

    public string NameTextID // NameText 대신에 : 다국어로 처리하기 위함.
    {
        get { return GetNameTextID( type ); }
    }

    public string NameText
    {
        // Needs GameData to be assigned before use, since the text is resolved through it.
        get { return GameData.GetTextResolve( NameTextID ); }
    }
    
    public string DescTextID
    {
        get { return GetDescTextID( type ); }
    }
    
    public string DescText
    {
        get { return GameData.GetTextResolve( DescTextID ); }
    }
    
    
    
    public static string GetThumbnailPath( CrnType crnT )
    {
        return GetThumbnailPath( crnT.ToString() );
    }
    
    public static string GetThumbnailPath( string crnT )
    {
        // The icon path is the type name itself, with null mapped to an empty string.
        return crnT ?? "";
    }
    
    public static string GetNameTextID( string crnT )
    {
        // For type "abc" this gives "CRN_NAME_abc", and a null type gives just "CRN_NAME_".
        return "CRN_NAME_" + crnT;
    }

    public static string GetNameTextID( CrnType crnT )
    {
        return GetNameTextID( crnT.ToString() );
    }
    
    public static string GetDescTextID( string crnT )
    {
        return "CRN_DESC_" + crnT;
    }
    
    public static string GetDescTextID( CrnType crnT )
    {
        return GetDescTextID( crnT.ToString() );
    }
}
}
