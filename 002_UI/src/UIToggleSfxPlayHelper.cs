/*
 * Toggle variant of the base helper. Every value change of the component's toggle, to on or to
 * off, goes to the click handling. The toggle's RemoveAllListeners is added to the component's
 * RemoveAllListener.
 */
using UISelectableComponent = UI.UISelectableComponent;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIToggleSfxPlayHelper : UIComponentSfxHelper
{
    protected override void SetOnClickListener(UISelectableComponent kUIComponent)
    {
        int nComponentInstanceID = kUIComponent.InstanceID;
        Toggle kToggle = (Toggle)kUIComponent.UIComponent;
        UnityAction<bool> kAction = new UnityAction<bool>((bool b) => { OnClickUIComponent(nComponentInstanceID); });
        kToggle.onValueChanged.AddListener(kAction);
        kUIComponent.RemoveAllListener += kToggle.onValueChanged.RemoveAllListeners;
    }
}
