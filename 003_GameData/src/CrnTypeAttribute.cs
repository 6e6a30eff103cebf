/*
 * Attribute that tags any target with a CrnType value, which EnumExtensions.ToCurrencyType reads
 * back from enum members.
 */
using System;

[AttributeUsage(System.AttributeTargets.All)]
public class CrnTypeAttribute : System.Attribute
{
    public CrnType CurrencyType { get; private set; }
    public CrnTypeAttribute(CrnType eCurrencyType)
    {
        CurrencyType = eCurrencyType;
    }
}
