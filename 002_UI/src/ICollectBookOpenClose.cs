/// <summary>
/// Collection book content that can be opened and closed on demand.
/// </summary>
public interface ICollectBookOpenClose
{
    void OpenContent();
    void CloseContent();
}
