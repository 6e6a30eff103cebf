using Entitas;
using Entitas.CodeGeneration.Attributes;
using FF.Res.HelpPanel;

namespace World {

[World, Unique]
public class HelpStongerComponent : IComponent {

    /// <summary>
    /// Single instance per world.
    /// </summary>
    public HelpStonger Value;
}
}
