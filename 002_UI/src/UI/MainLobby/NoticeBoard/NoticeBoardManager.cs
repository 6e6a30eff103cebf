/*
 * Fills the notice board panel with a fixed number of notice paper instances and gives each the
 * same click handler. That handler opens the FirstPaymentEvent menu from ui_event and initializes
 * its popup with the FIRST_BUY key.
 */
using FF;
using Event = UI.Event;
using UnityEngine;

namespace UI.MainLobby.NoticeBoard
{
    public class NoticeBoardManager : MonoBehaviour
    {
        [SerializeField]
        private RectTransform m_kPanelContentsTrnasform;
        
        private int MAX_NOTICE_PAPER_COUNT = 8;

        public void Initialize()
        {
        }

        public void CreateNoticePanels()
        {
            // Each call creates MAX_NOTICE_PAPER_COUNT (8) new papers under the content transform
            // without removing any existing papers.
            for (int i = 0; i < MAX_NOTICE_PAPER_COUNT; i++)
            {
                var noticePanelPrefab = Contexts.Meta.AssetService.LoadAssetPrefabUI("MainLobby/NoticePaper");
                var noticePanelGo = noticePanelPrefab.CreateInst(m_kPanelContentsTrnasform, false);
                noticePanelGo.GetComponent<NoticePaper>().Initialize(OnClickNoticePaper);
            }
        }
        
        public void OnClickNoticePaper()
        {
            UIOpener.OpenMenuUI("ui_event", "FirstPaymentEvent", delegate (GameObject go)
            {
                go.GetComponent<Event.FirstPaymentEventPopup>().Init("FIRST_BUY");
            });
        }

        private void OnDestroy()
        {
        }
    }
}
