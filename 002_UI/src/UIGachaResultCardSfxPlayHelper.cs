/*
 * Forwards both card-movement sound calls to the referenced box-open helper, so those clips are
 * recorded and stopped along with its others.
 */
using UnityEngine;

public class UIGachaResultCardSfxPlayHelper : MonoBehaviour
{
	public UIGachaBoxOpenSfxHelper GachaBoxOpenSfxHelper;

	public void PlayCardMoveRightToCenterSfx()
	{
		GachaBoxOpenSfxHelper.PlayCardMoveRightToCenterSfx();
	}

	public void PlayCardMoveRightFromCenterSfx()
	{
		GachaBoxOpenSfxHelper.PlayCardMoveRightFromCenterSfx();
	}
}
