/*
 * Listener list component holding IBattleParentUnitDOPEEidListener instances for one entity.
 */
using Entitas;


[Battle]
public class BattleParentUnitDOPEEidListenerComponent: IComponent
{
	public System.Collections.Generic.List<IBattleParentUnitDOPEEidListener> value;
}
