/// <summary>
/// Generic pool: Get hands out an item, and Return gives it back.
/// </summary>
public interface IPool<T>
{
    T Get();
    void Return(T item);
}
