/*
 * Drives a button's look through Animator triggers named after its three states. SetState skips a
 * request for the state already set, so the same trigger is not fired twice, and Init clears that
 * memory to force the trigger.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	[DisallowMultipleComponent]
	[RequireComponent(typeof(Button), typeof(Animator))]
	public class EntryBattleButton : MonoBehaviour
	{
		public enum State
		{
			Enter,
			Processing,
			Complete,
		}

		private Animator _animator;
		private State _state;
		/// <summary>
		/// False until the first SetState, so the first call always fires a trigger, even when the
		/// requested state equals the default Enter.
		/// </summary>
		private bool _hasState;

		void Awake()
		{
			_animator = GetComponent<Animator>();

			GetComponent<Button>().onClick.AddListener(OnPressed);
		}

		public void Init(State state)
		{
			_hasState = false;
			SetState(state);
		}

		public void SetState(State state)
		{
			if (_hasState && _state == state) return;

			switch (state)
			{
				case State.Enter:
					_animator.SetTrigger("Enter");
					break;
				case State.Processing:
					_animator.SetTrigger("Processing");
					break;
				case State.Complete:
					_animator.SetTrigger("Complete");
					break;
				default:
					throw new ArgumentOutOfRangeException("state", state, null);
			}

			_state = state;
			_hasState = true;
		}


		private void OnPressed()
		{
		}
	}
}
