/*
 * Button that opens the party management menu for the default party. It hooks its own OnPressed to
 * OnClick in Start, and the opened ManageParty receives the name of PartyType.Default as a string.
 */
using FF;
using UnityEngine;

namespace UI.PartyTab
{
	[DisallowMultipleComponent]
	[RequireComponent(typeof(Animator))]
	public class OpenManagePartyButton : AnimationButton
	{
		/// <summary>
		/// This override is empty, so this button plays no click sound through this hook.
		/// </summary>
		protected override void PlayClickSFX()
		{
		}

		public void Start()
		{
			this._root = base.gameObject.GetComponentInParent<UIBattle>();
			this.OnClick.AddListener(new UnityEngine.Events.UnityAction(this.OnPressed));
		}

		public void OnPressed()
		{
			UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", delegate(GameObject go)
			{
				go.GetComponent<ManageParty.ManageParty>().Open(GameEnums.PartyType.Default.ToString());
			});
		}

		private UIBattle _root;
	}
}
