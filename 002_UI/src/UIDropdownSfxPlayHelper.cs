/*
 * Event trigger that plays the configured click sound, UI_TOUCH by default, on every pointer
 * click.
 */
using UnityEngine.EventSystems;
using Controllers;

[System.Serializable]
public class UIDropdownSfxPlayHelper : EventTrigger
{
	[UnityEngine.SerializeField]
	public string ClickSfxClipID = "UI_TOUCH"; 

	override public void OnPointerClick( PointerEventData eventData)
	{
		AudioController.PlaySFX( ClickSfxClipID );
	}
}
