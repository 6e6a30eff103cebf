/*
 * Two field-less unique flag components; only VaultCurrency also generates an any-entity event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Listener {
  // Combine / remove existed Listeners.

	[World, Unique]
	public class UI : IComponent { }

	[World, Event(EventTarget.Any), Unique]
	public class VaultCurrency : IComponent { }
}
