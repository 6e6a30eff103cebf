using System;
using UnityEngine;

namespace UI.HallComponent
{
    /// <summary>
    /// Confirmation before a unit is reset: the confirm button raises ResetEvent (the reset tab
    /// sends the reset) and closes; cancel only closes.
    /// </summary>
    public class InitMaterialPopup : T2MenuUI
    {
        public event EventHandler ResetEvent;

        public int UnitEid { get; private set; } = -1;

        public void Init(int unitEid)
        {
            UnitEid = unitEid;
        }

        public void OnClickConfirmButton()
        {
            ResetEvent?.Invoke(this, EventArgs.Empty);
            Close();
        }

        public void OnClickCancelButton()
        {
            Close();
        }
    }
}
