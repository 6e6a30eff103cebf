/*
 * A confirmation popup that stores a message type and callback through Initialize, runs the
 * callback with that type on confirm, then closes; cancel or back only closes.
 */
using System;
using World.Message;

namespace UI.Mailbox
{
    public class MailboxDeleteMessageAlertPopup : T2MenuUI
    {
        private MsgType m_eType;
        private Action<MsgType> m_funcOnClick;

        public void Initialize(MsgType eType, Action<MsgType> funcOnClick)
        {
            m_funcOnClick = funcOnClick;
            m_eType = eType;
        }

        public void OnClickConfirmButton()
        {
            // Initialize must run first, or the callback is null.
            m_funcOnClick.Invoke(m_eType);
            OnClickCloseButton();
        }

        public void OnClickCloseButton()
        {
            Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            m_funcOnClick = null;
        }
    }
}
