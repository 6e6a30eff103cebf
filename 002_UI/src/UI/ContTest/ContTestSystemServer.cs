/*
 * Holds a server-mode label and three button handlers; of these, only the production handler acts,
 * opening an OK message box whose callback does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using FF;


namespace UI.ContTest
{
	public class ContTestSystemServer : ContTestWindowBase
	{
		public Text ServerMode;

		public void OnServerModeLocalButtonPressed()
		{
		}

		public void OnServerModeInternalButtonPressed()
		{
		}

		public void OnServerModeProductionButtonPressed()
		{
			UIOpener.OpenMessageBox("TODO", MsgPopup.ButtonFlag.OK, () => { });
		}
	}
}
