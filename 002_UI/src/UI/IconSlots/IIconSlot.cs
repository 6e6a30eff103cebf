/*
 * Exposes an icon slot's Transform and RectTransform to callers.
 */
using UnityEngine;

namespace UI.IconSlots
{
    public interface IIconSlot
    {
        Transform GetIconSlotTF();
        RectTransform GetIconSlotRT();
    }
}
