/*
 * Declares an entity contract exposing a readable and writable isReadyToDeactivate flag.
 */
using Entitas;

public interface IReadyToDeactivateEntity
{
    bool isReadyToDeactivate { get; set; }
}
