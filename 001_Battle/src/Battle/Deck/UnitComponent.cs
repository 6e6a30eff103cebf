/*
 * Links a battle entity to a world entity id, and any-entity listeners hear of changes.
 */
namespace Battle.Deck {
    [Battle]
	[Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
	public class UnitComponent : Entitas.IComponent
	{
		/// <summary>
		/// The primary index lets code find the entity by this id, and no two entities may share an
		/// id.
		/// </summary>
		[Entitas.CodeGeneration.Attributes.PrimaryEntityIndex]
		public int WorldEid;
	}
}
