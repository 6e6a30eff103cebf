/*
 * Key/value constant row. SetupSecurity mirrors its string value as an Obscured string, int and
 * float, and the GetValue extension picks the matching mirror for the requested type.
 */
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

using Debug = UnityEngine.Debug;

namespace GameData.JsonObject
{

[Serializable]
public class Constant : Base, ISecureGameData
{
    [ SerializeField]
    private string key;

    [ SerializeField ]
    private string value;

    public override object GetTableKey()
    {
        return key;
    }

    public void SetupSecurity()
    {
        key_s   = key;
        value_s = value;
        // int.TryParse uses the current culture and plain integer style, so "1,500" or "2.5" leave
        // valInt_s unassigned, while the float parse below reads them as 1500 and 2.5.
        if ( int.TryParse( value, out var intTmp ) )
            valInt_s = intTmp;
        if ( float.TryParse( value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var floatTmp ) )
            valFloat_s = floatTmp;
    }

    [ NonSerialized ]
    public ObscuredString key_s;

    [ NonSerialized ]
    public ObscuredString value_s;

    [ NonSerialized ]
    public ObscuredFloat valFloat_s;

    [ NonSerialized ]
    public ObscuredInt valInt_s;
}

public static class ConstantEx
{
    public static T GetValue< T >( this Constant constant )
    {
        T value = default( T );
        try
        {
            if ( typeof( T ) == typeof( int ) )
                return ( T )Convert.ChangeType( ( int )constant.valInt_s, typeof( T ) );
            if ( typeof( T ) == typeof( float ) )
                return ( T )Convert.ChangeType( ( float )constant.valFloat_s, typeof( T ) );
            // double comes from the float mirror, so it has float precision: 0.1 reads back as
            // about 0.100000001.
            if ( typeof( T ) == typeof( double ) ) // valDouble 대신 valFloat로 처리함. 추후 Obscured 형을 바꿀 필요 없게.
                return ( T )Convert.ChangeType( ( double )constant.valFloat_s, typeof( T ) );
            // Other types convert the raw string. Only InvalidCastException is caught, in which
            // case default(T) is returned.
            value = ( T ) Convert.ChangeType( ( string ) constant.value_s, typeof( T ) );
        }
        catch ( InvalidCastException )
        {
            Debug.Log( "Convert to " + typeof( T ) + " has failed." );
        }
        return value;
    }
    public static bool IsValueDouble(this Constant constant)
    {
        // Uses the same styles and culture as the float parse in SetupSecurity.
        return ( double.TryParse( constant.value_s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var unused ) );
    }
}
}
