/*
 * Fieldless battle component implementing IBattleHudEntityComponent, whose presence alone carries
 * meaning.
 */
namespace Battle
{
	[AN.Aqua.Battle]
	[AN.Ingame]
	public sealed class PortalComponent : IBattleHudEntityComponent
	{
	}
}
