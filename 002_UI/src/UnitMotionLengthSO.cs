using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack and skill motion lengths by unit prefab path, as parallel key and value lists: one
/// normal-attack length per key, and per key a list of lengths, one for each skill.
/// </summary>
[CreateAssetMenu(fileName = "New UnitMotionLengthSO", menuName = "ProjectFF/UnitMotionLengthSO", order = 2)]
public class UnitMotionLengthSO : ScriptableObject
{
    public List<string> UnitAtkMotionLengthKeys = new List<string>();
    public List<float> UnitAtkMotionLengthValues = new List<float>();
    public List<string> UnitSkillMotionLengthKeys = new List<string>();
    public List<UnitMotionLengthValues> UnitSkillMotionLengthValueLists = new List<UnitMotionLengthValues>();
}

/// <summary>
/// The skill motion lengths of one unit, by skill index.
/// </summary>
[Serializable]
public class UnitMotionLengthValues
{
    public List<float> Lengths = new List<float>();
}
