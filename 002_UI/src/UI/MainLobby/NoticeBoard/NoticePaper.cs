/*
 * Holds a click callback supplied by its owner and invokes it when the paper is clicked, doing
 * nothing if no callback was set. The reference is dropped on destroy.
 */
using System;
using UI.Event;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.MainLobby.NoticeBoard
{
    public class NoticePaper : MonoBehaviour
    {
        public System.Action FuncOnClickNoticePaper;

        public void Initialize(Action funcOnClickNoticePaper)
        {
            FuncOnClickNoticePaper = funcOnClickNoticePaper;
        }

        public void OnClickPaper()
        {
            FuncOnClickNoticePaper?.Invoke();
        }

        private void OnDestroy()
        {
            FuncOnClickNoticePaper = null;
        }
    }
}
