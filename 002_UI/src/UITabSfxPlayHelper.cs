/*
 * Hooks each component's Button onClick to the base click handling and adds the button's
 * RemoveAllListeners to the component's RemoveAllListener. The cast throws if the component does
 * not wrap a Button.
 */
using UISelectableComponent = UI.UISelectableComponent;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UITabSfxPlayHelper : UIComponentSfxHelper
{
	protected override void SetOnClickListener(UISelectableComponent kUIComponent)
	{
		int nComponentInstanceID = kUIComponent.InstanceID;
		Button kButton = (Button)kUIComponent.UIComponent;
		UnityAction kAction = new UnityAction(()=> { OnClickUIComponent(nComponentInstanceID); });
		kButton.onClick.AddListener(kAction);
		kUIComponent.RemoveAllListener += kButton.onClick.RemoveAllListeners;
	}
}
