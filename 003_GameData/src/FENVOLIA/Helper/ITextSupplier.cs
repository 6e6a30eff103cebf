/*
 * A contract for looking up text by id, with a check for whether an id has text.
 */
namespace FENVOLIA.Helper
{
    public interface ITextSupplier
    {
        bool HasText(string id);
        string GetText(string id);
    }
}
