/*
 * A field-less battle component; only its presence on an entity is meaningful.
 */
namespace Battle
{
    [Battle]
    public class DummyAttackComponent : Entitas.IComponent
    {
        
    }
}
