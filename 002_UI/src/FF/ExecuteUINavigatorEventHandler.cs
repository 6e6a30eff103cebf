/*
 * Maps mission codes to UI navigators and runs the matching navigator when a navigator event
 * arrives. It listens only while the component is enabled. Codes without an entry log a warning
 * and do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using FF.Commands;
using FF.Events;
using UINavigators = FF.UINavigators;

namespace FF
{
	public class ExecuteUINavigatorEventHandler : MonoBehaviour, IExecuteUINavigatorEvent
	{
		private Dictionary<string, UINavigators.UINavigator> _uiNavigatorByMissionCode;

		void OnEnable()
		{
			GameInst.EventManager.StartListening<IExecuteUINavigatorEvent>(this.gameObject);
		}
		
		void OnDisable()
		{
			GameInst.EventManager.StopListening<IExecuteUINavigatorEvent>(this.gameObject);
		}
		
		// Use this for initialization
		public void Start()
		{
			// Lookup uses the default string comparer, so keys must match exactly, including case
			// and the "#" separators.
			_uiNavigatorByMissionCode = new Dictionary<string, UINavigators.UINavigator>()
			{
				{"field#area#clear", new UINavigators.M1UINavigator()},
				{"play#unit#levelup", new UINavigators.M2UINavigator()},
				{"grade#Epic#unitget", new UINavigators.M3UINavigator()},
			};
		}
		
		public void OnExecuteUINavatorEvent(string missionCode)
		{
			if(!_uiNavigatorByMissionCode.ContainsKey(missionCode))
			{
				UnityEngine.Debug.LogWarning("Unable to find mission guide for " + missionCode);
				return;
			}

			_uiNavigatorByMissionCode[missionCode].Execute();
		}
	}
}
