/*
 * Holds one integer level, and listeners for any entity are notified when it is replaced.
 */
namespace Battle.Logger            {
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class DataComponent    : Entitas.IComponent
    {
        public int Level;
    }
}
