/*
 * Component holding the list of IBattlePortalStateTransitionListener instances registered on an
 * entity.
 */
using System.Collections.Generic;

using Entitas;


[Battle]
public class BattlePortalStateTransitionListenerComponent : IComponent
{
	public List<IBattlePortalStateTransitionListener> value;
}
