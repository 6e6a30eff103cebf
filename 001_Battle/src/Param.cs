/*
 * Declares an empty Param class with only a public parameterless constructor.
 */
using UnityEngine;
using System.Diagnostics.CodeAnalysis;

public class Param
{
    public Param() { }
}
