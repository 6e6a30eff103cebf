/*
 * Shop data on World entities as key-plus-data pairs: product, subscription, pass and CRM entries
 * each pair an indexed key component with a data component whose changes raise any-entity events.
 * Passes use an int index instead of a string ID; display and pass requirement data stand alone
 * without a key.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Shop {
	[World, Event(EventTarget.Any)]
	public class DisplayComponent : IComponent {
		public FF.Res.Shop.Display Value;
	}

	/// <summary>
	/// Each key component here has a primary index, so giving a second entity the same value fails.
	/// </summary>
	[World]
	public class ShopPrdIDComponent : IComponent {
		[PrimaryEntityIndex]
		public string Value;
	}

	[World, Event(EventTarget.Any)]
	public class ShopPrdComponent : IComponent {
		public FF.Res.Shop.ShopPrd Value;
	}

	[World]
	public class SubscrIDComponent : IComponent {
		[PrimaryEntityIndex]
		public string Value;
	}

	[World, Event(EventTarget.Any)]
	public class SubscrComponent : IComponent {
		public FF.Res.Shop.Subscr Value;
	}

	[World]
	public class PassIndexComponent : IComponent {
		[PrimaryEntityIndex]
		public int Value;
	}

	[World, Event(EventTarget.Any)]
	public class PassComponent : IComponent {
		public FF.Res.Shop.Pass Value;
	}

	[World, Event(EventTarget.Any)]
	public class PassReqComponent : IComponent {
		public FF.Res.ContOpen.ShopPassReq Value;
	}

	[World]
	public class CRMIDComponent : IComponent {
		[PrimaryEntityIndex]
		public string Value;
	}

	[World, Event(EventTarget.Any)]
	public class CRMComponent : IComponent {
		public FF.Res.Shop.CRM Value;
	}


	/// <summary>value setted in shop init, might be latest than the value in user data</summary>
	[World, Unique]
	public class CustomValuComponent : IComponent {
		public FF.Res.CustomDatas customDatas;
	}


}
