/*
 * Listens for command-set events on this GameObject and hands each queue to an
 * ExecuteCommandSetEventHandler built over two open-UI commands keyed "embassy" and "hall". The
 * key table and the handler are created in Start, and OnDestroy stops listening.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using FF.Commands;
using FF.Events;


namespace FF
{
	public class ExecuteOpenUICommandEventHandler : MonoBehaviour, IExecuteCommandSetEventHandler
	{
		/// <summary>
		/// Shared with the ExecuteCommandSetEventHandler, which keeps this same dictionary.
		/// </summary>
		protected Dictionary<string, Command> _executableCommands;

		private ExecuteCommandSetEventHandler _executeCommandSetEventHandler;

		// Use this for initialization
		public void Start()
		{
			_executableCommands = new Dictionary<string, Command>();
			_executableCommands["embassy"] = new OpenUICommand("ui_villageembassy", "Embassy");
			_executableCommands["hall"] = new OpenUICommand("Hall/Hall");
			
			GameInst.EventManager.StartListening<IExecuteCommandSetEventHandler>(this.gameObject);
			
			_executeCommandSetEventHandler = new ExecuteCommandSetEventHandler(_executableCommands);
		}
		
		private void OnDestroy()
		{
			GameInst.EventManager.StopListening<IExecuteCommandSetEventHandler>(this.gameObject);
		}
		
		/// <summary>
		/// Requires Start to have run, because the delegate handler is created there.
		/// </summary>
		public void OnExecuteCommandSetEvent(Queue<string> cmds)
		{
			_executeCommandSetEventHandler.OnExecuteCommandSetEvent(cmds);
		}
		
	}
}
