/*
 * Component holding the list of IBattleProxyAnySwapUnitListener instances registered on an entity.
 */
using System.Collections.Generic;

using Entitas;

[Battle]
public class BattleProxyAnySwapUnitListenerComponent: IComponent
{
	public List<IBattleProxyAnySwapUnitListener> value;
}
