/*
 * Forwards a pointer click on a reward chest to a serialized UnityEvent, together with the chest
 * index set in the inspector; the event's (PointerEventData, int) signature matches
 * QuestPointBoard.OnClickRewardChest. On destroy it drops all runtime listeners and sets the index
 * to -1.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI.MainLobby.Mission
{
    [System.Serializable]
    public class MissionQuestChestBoxClickEvent : UnityEvent<PointerEventData, int> { }
    
    public class MissionQuestRewardBoxTouchListener : MonoBehaviour, IPointerClickHandler
	{
        [SerializeField] private MissionQuestChestBoxClickEvent m_funcOnClickEvent;
        [SerializeField] private int m_nChestIndex;

        public void OnPointerClick(PointerEventData eventData)
        {
            m_funcOnClickEvent.Invoke(eventData, m_nChestIndex);
        }

        private void OnDestroy()
        {
            if (m_funcOnClickEvent != null)
            {
                m_funcOnClickEvent.RemoveAllListeners();
                m_funcOnClickEvent = null;
            }

            m_nChestIndex = -1;
        }
    }
}
