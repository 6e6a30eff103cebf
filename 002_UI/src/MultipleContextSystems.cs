/*
 * An Entitas feature whose constructor adds no systems.
 */
using Entitas;

public sealed class MultipleContextSystems : Feature
{
    public MultipleContextSystems(Contexts contexts)
    {

    }
}
