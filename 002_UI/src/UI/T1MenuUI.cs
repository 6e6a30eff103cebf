using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Controllers;

namespace UI
{
    /// <summary>
    /// Menu variant whose Close only raises the close event, with no animation or sound of its own.
    /// </summary>
    public abstract class T1MenuUI : MenuUI
    {
        public override void Close()
        {
            TriggerCloseEvent();
        }

        // 버튼 등으로 Close 할 때 호출.
        public void CloseMenu()
        {
            Close();
        }

        // UI 열 때 사운드 플레이
        public virtual void PlayOpenMenuUISfx()
        {
            AudioController.PlaySFX(this.ModalOpenSfxID, false);
        }

        // Close 버튼 등 UI를 닫을 때 사운드 플레이
        public virtual void PlayClickCloseButtonSfx()
        {
            AudioController.PlaySFX(this.ModalCloseSfxID, false);
        }
    }
}
