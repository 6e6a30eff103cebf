using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using System.Collections.Generic;

namespace World.Party 
{
    /// <summary>
    /// Current Accounts power value, any party/member changed, this might need to recalu
    /// </summary>
    [World]
    public class DefaultModifiedComponent : IComponent {}

    /// <summary>
    /// to gen  mutants
    /// </summary>
    [World]
    public class EnemyComponent : IComponent {}


    /// <summary>
    /// A non-unique index, unlike the primary indexes elsewhere, so several entities may carry the
    /// same party ID.
    /// </summary>
    [World]
	public sealed class IDComponent : IComponent {
		[Entitas.CodeGeneration.Attributes.EntityIndex]
		public string Value;
	}

	/// <summary>
	/// Listeners anywhere are told when a party's init state flips.
	/// </summary>
	[World, Event(EventTarget.Any)]
	public class InitStateComponent : IComponent {
		public bool Value;
	}

    /// <summary>
    /// The HashSet keeps each region at most once.
    /// </summary>
    [World]
    public class RelicRegionSetAvailHashComponent : IComponent {
        public HashSet<GameEnums.Region> Regions;
    }

	/// <summary>
	/// Self event: only views bound to this party entity are notified when its unit list changes.
	/// </summary>
	[World, Event(EventTarget.Self)]
	public sealed class UnitEidsComponent: IComponent {
		public List<int> Value;
	}



}
