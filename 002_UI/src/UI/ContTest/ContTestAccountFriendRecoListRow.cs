using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
	/// <summary>
	/// Test row of one found player: its player id and a button that sends a friend request
	/// ("friend/sendFrReq" through WorldContext.SendFriendSendFrReq).
	/// </summary>
	public class ContTestAccountFriendRecoListRow : MonoBehaviour
	{
		string _plGaUID;

		public Text PlGaUIDText;
		public AnimationButton SendFrReqButton;

		public void SetPlGaUID(string plGaUID)
		{
			_plGaUID = plGaUID;
			PlGaUIDText.text = plGaUID;
		}

		void OnEnable()
		{
			SendFrReqButton.OnClick.AddListener(OnSendFrReqButtonPressed);
		}

		void OnDisable()
		{
			SendFrReqButton.OnClick.RemoveListener(OnSendFrReqButtonPressed);
		}

		void OnSendFrReqButtonPressed()
		{
			Contexts.World.SendFriendSendFrReq(_plGaUID,
				res => FF.UIOpener.OpenToastMessage($"[TEST] friend request sent to {_plGaUID}"),
				fec => FF.UIOpener.OpenToastMessage($"[TEST] friend request failed: {fec}"));
		}
	}
}
