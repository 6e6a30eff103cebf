/*
 * Confirmation popup for swapping one party unit for another. It shows the outgoing and incoming
 * unit cards side by side, and on confirm it passes both world unit GUIDs to the caller's callback
 * before closing. Closing by button or by the Android back button skips the callback.
 */
using System;
using UI.UnitCard;
using UnityEngine;

namespace UI.Party
{
	public class ManagePartySameUnitChange : T2MenuUI
	{
		/// <summary>
		/// The GUID values are read here, so the confirm callback receives the values as they were
		/// when the popup opened.
		/// </summary>
		public void Initialize(WorldEntity kOldUnitEntity, WorldEntity kNewUnityEntity, Action<string, string> funcOnClickConfirm)
		{
			this.m_funcOnClickConfirmButton = funcOnClickConfirm;
			this.m_strOldMemberGUID = kOldUnitEntity.worldUnitGuid.Value;
			this.m_strNewMemeberGUID = kNewUnityEntity.worldUnitGuid.Value;
			this.SetUnitCard(kOldUnitEntity, kNewUnityEntity);
		}

		private void SetUnitCard(WorldEntity kOldUnitEntity, WorldEntity kNewUnitEntity)
		{
			this.OldMemberUnitCard.SetUnitEntity(kOldUnitEntity);
			this.NewMemberUnitCard.SetUnitEntity(kNewUnitEntity);
		}

		public void OnClickConfirmButton()
		{
			// The callback runs before Close, so the caller acts on the swap while this popup
			// still exists.
			this.m_funcOnClickConfirmButton(this.m_strOldMemberGUID, this.m_strNewMemeberGUID);
			base.Close();
		}

		public void OnClickCloseButton()
		{
			base.Close();
		}

		public override void OnAndroidBackButton()
		{
			this.OnClickCloseButton();
		}

		/// <summary>
		/// The callback and card references are dropped after the base cleanup.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			this.Destroy();
		}

		private void Destroy()
		{
			this.m_funcOnClickConfirmButton = null;
			this.OldMemberUnitCard = null;
			this.NewMemberUnitCard = null;
			this.m_strOldMemberGUID = null;
			this.m_strNewMemeberGUID = null;
		}

		public UI.UnitCard.UnitCard OldMemberUnitCard;

		public UI.UnitCard.UnitCard NewMemberUnitCard;

		private const string ASSERT_MESSAGE_ENTITIY_NULL = "Entity is Null";

		private const string ASSERT_MESSAGE_CALLBACK_FUNC_NULL = "Callback Function is Null";

		private event Action<string, string> m_funcOnClickConfirmButton;

		private string m_strOldMemberGUID = string.Empty;

		private string m_strNewMemeberGUID = string.Empty;
	}
}
