using System.Collections.Generic;

using Entitas;

[AN.Battle.Listener]
public class BattleProxyAnySwapUnitListenerComponent: IComponent
{
	/// <summary>
	/// Holds swap-unit listeners; the same listener can appear twice.
	/// </summary>
	public List<IBattleProxyAnySwapUnitListener> value;
}
