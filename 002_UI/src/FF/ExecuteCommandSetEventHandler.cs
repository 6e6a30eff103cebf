/*
 * Runs a queue of command keys one at a time. It executes the command for the front key, and once
 * that command reports completion it dequeues the key and raises the event again. An empty queue
 * or an unknown key stops the chain.
 */
using System;
using System.Collections.Generic;
using FF.Events;
using FF.Commands;
using UnityEngine.EventSystems;

namespace FF
{
	public class ExecuteCommandSetEventHandler
	{
		private Dictionary<string, Command> _executableCommands;

		public ExecuteCommandSetEventHandler(Dictionary<string, Command> executableCommands)
		{
			_executableCommands = executableCommands;
		}

		public void OnExecuteCommandSetEvent(Queue<string> cmds)
		{
			if (cmds.Count == 0)
			{
				return; //isLastEvent
			}

			var nextCmd = cmds.Peek();
			if (!_executableCommands.ContainsKey(nextCmd))
			{
				return; //isLastEvent
			}

			var openUICmd = _executableCommands[nextCmd];
			EventHandler onExecuted = null;
			// Declared as null first so the lambda can unsubscribe itself, which stops a reused
			// command from re-advancing this queue.
			onExecuted = (sender, args) =>
			{
				openUICmd.ExecutedEvent -= onExecuted;
				if (cmds.Count <= 0)
				{
					return; //isLastEvent
				}
				cmds.Dequeue();	
				GameInst.EventManager.TriggerEvent<IExecuteCommandSetEventHandler>((handler, data) => { handler.OnExecuteCommandSetEvent(cmds); });
			};
			openUICmd.ExecutedEvent += onExecuted;
			openUICmd.Execute();
		}
	}
}
