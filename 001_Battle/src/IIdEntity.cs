/*
 * Declares an entity contract for an int IdComponent, covering has, add, replace and remove.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public interface IIdEntity
{
    IdComponent id { get; }

    bool hasId { get; }

    void AddId(int newValue);

    void ReplaceId(int newValue);

    void RemoveId();
}
