/*
 * Asset created from the editor that lists grade and color pairs. GetColorForGrade scans the pairs
 * in order and returns the first match's color, so with duplicate grades the earliest entry wins.
 * It returns black when no entry has that grade.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ResInfo
{
    [CreateAssetMenu(fileName = "New GradeColorList", menuName = "GradeColorList", order = 2)]
    public class GradeColorList : ScriptableObject
    {
        [System.Serializable]
        public class GradeColor
        {
            public GameEnums.GradeName Name;
            public Color Color;
        }
        public List<GradeColor> GradeColors;

        public Color GetColorForGrade(GameEnums.GradeName gradeName)
        {
            foreach (var gradeColor in GradeColors)
            {
                if (gradeColor.Name == gradeName)
                    return gradeColor.Color;
            }
            return Color.black;
        }
    }
}
