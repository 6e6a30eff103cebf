/*
 * A party slot that holds at most one UnitCard, shows its state through Animator triggers and
 * reacts to clicks on a locked slot or the plus button. ReplaceUnitCard swaps the held card,
 * reparents the new one into Slot and gives the previous one back to the caller, which must place
 * or dispose of it. The state survives the Animator being inactive and is replayed in OnEnable.
 */
using GameData;
using UI.ManageParty;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UnitCard
{
	public class UnitCardSlot : MonoBehaviour, IUnitCardSlot
	{
		public enum State
		{
			Empty,
			Void,
			Using,
			Locked,
		}

		/// <summary>
		/// Defaults to Locked, so a slot enabled before any SetState plays the Lock trigger.
		/// </summary>
		private State _state = State.Locked;
		public bool IsInFieldSlot;
		public int Index;
		public Transform Slot;
		public DropHandler DropHandler;
		public Animator Animator;

		private UnitCard _unitCard = null;
		public Button PlusButton;
		public GameObject LevelUpAvailableMark;

		private void OnUnitCardReplacedEvent()
		{
			if (_unitCard == null)
			{
				return;
			}

			// worldPositionStays false followed by a zero local position centres the card in Slot
			// whatever its previous parent.
			_unitCard.transform.SetParent(Slot, false);
			_unitCard.transform.localPosition = new Vector3(0f, 0f, 0f);
		}

		public UnitCard GetUnitCard()
		{
			return _unitCard;
		}

		/// <summary>
		/// Only stored while the Animator object is inactive; OnEnable reapplies the stored state. All
		/// triggers are reset first so a stale one cannot fire later.
		/// </summary>
		public void SetState(State state)
		{
			if (!Animator.gameObject.activeSelf)
			{
				_state = state;
				return;
			}

			Animator.ResetTrigger("Empty");
			Animator.ResetTrigger("Void");
			Animator.ResetTrigger("Lock");
			Animator.ResetTrigger("Using");

			_state = state;
			switch (_state)
			{
				case State.Empty:
					Animator.SetTrigger("Empty");
					break;
				case State.Void:
					Animator.SetTrigger("Void");
					break;
				case State.Locked:
					Animator.SetTrigger("Lock");
					break;
				case State.Using:
					Animator.SetTrigger("Using");
					break;
			}
		}

		private void Awake()
		{
			PlusButton.onClick.AddListener(OnClickAddMemberButton);
		}

		private void OnEnable()
		{
			SetState(_state);
		}

		public State GetState()
		{
			return _state;
		}

		public void OnClickLock()
		{
			int level;
			int index;
			if (IsInFieldSlot)
			{
				// Example: Index 5 with field deck size 4 gives level 2 and toast index 1; Index 3
				// gives level 0, which clamps to index 0.
				level = Index + 1 - Contexts.World.GetFieldDeckSize();
				index = System.Math.Max(0,level - 1);   //0  부터 시작하기 때문에
				FF.UIOpener.OpenRequireUnlockToastMessage("field_deck_slot", index);
			} else
			{
				level = Index + 1 - Contexts.World.GetStandbyDeckSize();
				index = System.Math.Max(0,level - 1);   //0  부터 시작하기 때문에
				FF.UIOpener.OpenRequireUnlockToastMessage("standby_deck_slot", index);
			}
		}

		public void OnClickAddMemberButton()
		{
			var partyType = GameEnums.PartyType.Default;
			FF.UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", (uiObj) =>
			{
				// Always opens party management for the default party type.
				uiObj.GetComponent<ManageParty.ManageParty>().Open(partyType.ToString());
			});
		}

		public UnitCard ReplaceUnitCard(UnitCard unitCard, string partyID = "")
		{
			// The previous card is only returned, not reparented or destroyed.
			var original = _unitCard;
			_unitCard = unitCard;
			OnUnitCardReplacedEvent();
			return original;
		}
	}
}
