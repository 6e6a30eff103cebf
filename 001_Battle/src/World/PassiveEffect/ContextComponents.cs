using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using System;

namespace World.PassiveEffect {
	/// <summary>Identity of entity, genared by GameEnums.PassiveEffectType</summary>
	[World]
	public class DataComponent : IComponent {
		/// <summary>
		/// Entity index, not primary, so many effect entities can share one type.
		/// </summary>
		[Entitas.CodeGeneration.Attributes.EntityIndex]
		public GameEnums.PassiveEffectType Type;
		public GameData.JsonObject.PassiveEffect Data;

		/// <summary>
		/// Returns null when Data is not the STAT subtype, so callers must check the result.
		/// </summary>
		public GameData.JsonObject.PassiveEffect_STAT GetAsPassiveEffect_STAT() { return Data as GameData.JsonObject.PassiveEffect_STAT; }
	}

    /// <summary>Identity of entity contains stat type, genared by GameEnums.StatType</summary>
    [World]
    public class StatIndexComponent : IComponent {
        /// <summary>
        /// Lets every effect entity that affects one stat type be looked up together.
        /// </summary>
        [Entitas.CodeGeneration.Attributes.EntityIndex]
        public GameEnums.StatTypeEnum StatType;
    }

    /// <summary>The key value of output from embassy runtime data</summary>
    [World]
	public class EmbassyEffectKeyComponent : IComponent {
		/// <summary>
		/// A non-unique index, so several effects may share one embassy key.
		/// </summary>
		[Entitas.CodeGeneration.Attributes.EntityIndex]
		public string Value;
	}

	/// <summary>The base stats of gears, that can plus some of data in passive effect</summary>
	[World]
	public class GearBasicStatComponent : IComponent {
		/// <summary>
		/// Obscured so the base gear value is not kept as a plain float in memory.
		/// </summary>
		public ObscuredFloat Value;
	}

	/// <summary>Comp on the instance of passive effect(entity), forind who could apply effect.</summary>
	[World, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
	public class InstComponent : IComponent {
		/// <summary>Indenify between tree types, and led to check all stats from 3 types</summary>
		[Entitas.CodeGeneration.Attributes.EntityIndex]
		public GameEnums.PassiveEffectParentType ParentType;
		/// <summary>Gears have unique ID that could be used</summary>
		[Entitas.CodeGeneration.Attributes.EntityIndex]
		public string ParentID;
		/// <summary>
		/// Indexed like ParentType and ParentID, so effects can be found by owner, by parent, or by
		/// parent type.
		/// </summary>
		[Entitas.CodeGeneration.Attributes.EntityIndex]
		public int OwnerEid;
	}

	/// <summary>
	/// Obscured so the opened level is not kept as a plain int in memory.
	/// </summary>
	[World]
	public class OpenedLvComponent : IComponent {
		public ObscuredInt Value;
	}

    /// <summary>
    /// Both fields are indexed, so effects can be gathered either by party or by party owner.
    /// </summary>
    [World]
    public class PartyInfoComponent : IComponent
    {
        /// <summary>
        /// The same party ID may appear on many effect entities.
        /// </summary>
        [Entitas.CodeGeneration.Attributes.EntityIndex]
        public string PartyID;
        [Entitas.CodeGeneration.Attributes.EntityIndex]
        public int PartyOwnerEid;
    }
}
