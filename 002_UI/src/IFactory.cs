/*
 * Generic factory that creates one item, or a sequence of count items.
 */
using System.Collections.Generic;

public interface IFactory<T>
{
    T Create();
    IEnumerable<T> Create(int count);
}
