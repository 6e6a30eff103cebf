/*
 * Battle component keeping a HashSet of int eids, one entry per eid.
 */
using System.Collections.Generic;
using Entitas;


namespace Battle
{
	[AN.Aqua.Battle]
	public class PersevereTriggeredWorldUnitEids: IComponent
	{
		public HashSet<int> Eids;
	}
}
