/*
 * Sort order, where Ascending aliases Ascend (0), and eleven sort keys from AcquireTime (0) to
 * RemainTime (10).
 */
namespace UI.Boutique
{
    public enum SortOrderType
    {
        Ascend,
        Descend,
        Ascending = Ascend,
    }

    public enum SortType
    {
        AcquireTime,
        Grade,
        Level,
        Power,
        Element,
        Class,
        AwakeLevel,
        Origin,
        Part,
        Name,
        RemainTime,
    }
}
