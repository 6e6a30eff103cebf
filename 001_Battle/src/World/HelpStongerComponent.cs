/*
 * Unique world slot for the HelpStonger data, one per world context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using static FF.Res.HelpPanel;

namespace World {

[World, Unique]
public class HelpStongerComponent : IComponent {

    public HelpStonger Value;
}
}
