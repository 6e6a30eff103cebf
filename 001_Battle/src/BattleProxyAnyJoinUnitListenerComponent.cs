/*
 * Component holding the list of IBattleProxyAnyJoinUnitListener instances registered on an entity.
 */
using System.Collections.Generic;

using Entitas;

[Battle]
public class BattleProxyAnyJoinUnitListenerComponent: IComponent
{
	public List<IBattleProxyAnyJoinUnitListener> value;
}
