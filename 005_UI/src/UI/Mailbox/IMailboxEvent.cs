/*
 * Declares the mailbox callbacks that Unity's event system can deliver to a handler object.
 */
using Entitas;
using UnityEngine;
using Utilities;

namespace UI.Mailbox
{
    public interface IMailboxEvent : UnityEngine.EventSystems.IEventSystemHandler
    {
		void OnMailGot();
		void OnMailExpired();
        void ForceUpdateMailList();
	}
}
