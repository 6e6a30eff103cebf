/*
 * Declares an entity contract exposing a readable and writable isDontDestroyOnReset flag.
 */
using Entitas;

public interface IDontDestroyOnResetEntity
{
    bool isDontDestroyOnReset { get; set; }
}
