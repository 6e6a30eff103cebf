/*
 * Stores one GameEnums.AttackMode value on a battle entity in the Battle context.
 */
namespace Battle
{
    [Battle]
    public class AttackModeComponent : Entitas.IComponent
    {
        public GameEnums.AttackMode Value;
    }
}
