/*
 * Holds one pooled Icon in a slot. Init takes the icon, zeroes its anchored position so it sits at
 * the slot's anchor, and makes it the first sibling so any other children of the slot draw over
 * it. CleanUp passes the icon to GameObjectPool<string, Icon>.Return and drops the reference, so
 * it must not run twice without an Init between them.
 */
using UI.Icons;
using UnityEngine;
namespace UI.IconSlots
{
    [DisallowMultipleComponent]
    public class IconSlot : MonoBehaviour, IIconSlot
    {
        public RectTransform RectTransform;
        public GameObject SlotPanel;        public Icon Icon { get; protected set; }
        public RectTransform GetIconSlotRT() { return RectTransform; }
        public Transform GetIconSlotTF() { return transform; }
        public virtual void Init(Icon icon)
        {
            Icon = icon;
            Icon.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            Icon.transform.SetAsFirstSibling();
        }
        public virtual void CleanUp()
        {
            
            Utilities.GameObjectPool<string, Icon>.Return(Icon);
            Icon = null;
        }

    }
}
