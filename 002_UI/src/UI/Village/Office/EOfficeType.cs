/*
 * Office types: None (0), Ranking and Search.
 */
namespace UI.Village.Office
{
    public enum EOfficeType
    {
        None,
        Ranking,
        Search,
    }
}
