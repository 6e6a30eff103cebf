/*
 * A Unique data-less flag, held by at most one battle entity.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle.Listener
{
    [Battle, Unique]
	public class UIComponent : Entitas.IComponent
	{ }
}
