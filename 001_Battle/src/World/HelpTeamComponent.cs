/*
 * Unique world slot for the HelpTeam data, one per world context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using static FF.Res.HelpPanel;

namespace World {

[World, Unique]
public class HelpTeamComponent : IComponent {

    public HelpTeam Value;
}
}
