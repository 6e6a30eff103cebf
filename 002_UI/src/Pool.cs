/*
 * Stack pool that refills from the factory in batches of _creationSize whenever it is empty; items
 * come back out last-in first-out.
 */
using System.Collections.Generic;

public class Pool<T> : IPool<T>
{
    private Stack<T> _items;
    private IFactory<T> _factory;
    private readonly int _creationSize;

    public Pool(IFactory<T> factory, int creationSize)
    {
        _factory = factory;
        _items = new Stack<T>();
        _creationSize = creationSize;
    }

    public T Get()
    {
        if (_items.Count == 0)
        {
            foreach (var item in _factory.Create(_creationSize))
            {
                _items.Push(item);
            }
        }

        // Example: creationSize 5 creates five items on the first Get, returns one and keeps four.
        return _items.Pop();
    }

    public void Return(T item)
    {
        _items.Push(item);
    }
}
