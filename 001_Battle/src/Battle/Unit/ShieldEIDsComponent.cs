/*
 * List of shield entity ids with Self events; editing the list in place raises no event, so
 * replace the component to notify listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

namespace Battle.Unit
{
    [Battle]
    [Event(EventTarget.Self)]
    public class ShieldEIDsComponent : IComponent
    {
        public List<int> List;
    }
}
