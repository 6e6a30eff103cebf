/*
 * A field-less battle component whose presence alone carries the information.
 */
namespace Battle
{
    [Battle]
    public class DefaultSpawnerComponent : Entitas.IComponent
    {

    }
}
