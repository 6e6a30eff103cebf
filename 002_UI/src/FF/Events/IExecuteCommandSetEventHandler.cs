/*
 * Event interface that hands a handler a queue of command strings to run.
 */
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace FF.Events
{
	public interface IExecuteCommandSetEventHandler : IEventSystemHandler
	{
		void OnExecuteCommandSetEvent(  Queue< string > cmds );
	}
}
