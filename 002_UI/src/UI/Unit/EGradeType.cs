namespace UI.Unit
{
    /// <summary>
    /// Grade marks that unit screens compare a unit's GradeName against as integers, so each value
    /// is the GradeName value it stands for. Jewel is the epic grade.
    /// </summary>
    public enum EGradeType
    {
        Jewel = (int)GameEnums.GradeName.Epic,
    }
}
