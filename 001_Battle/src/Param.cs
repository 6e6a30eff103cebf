using UnityEngine;
using System.Diagnostics.CodeAnalysis;
using FENVOLIA.WinComp;

/// <summary>
/// Empty base type whose only member is a parameterless constructor.
/// </summary>
public class Param
{
    public Param() { }
}
