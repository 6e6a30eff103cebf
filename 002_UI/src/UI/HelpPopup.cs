/*
 * Shows a help popup with three tabs, each a toggle paired with a panel. Initialize must run
 * first: it wires the listeners, fills panelList and toggleList in matching order, and turns the
 * first toggle on. A toggle turning on stores its tab number in toggleIndex. PanelActive then
 * shows the matching panel and recolours the labels. The first two tabs also build their items
 * from game data, once per popup.
 */
using System.Collections.Generic;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI
{
    public class HelpPopup : T2MenuUI
    {
        public GameObject stongerPanel;
        public GameObject getMatPanel;
        public GameObject niceTeamPanel;
        public Transform stongerContent;
        public Transform matContent;
        public Transform teamContent;
        public GameObject stongerItem;
        public GameObject getMatItem;
        public GameObject niceTeamItem;
        public Toggle toggle_1;
        public Toggle toggle_2;
        public Toggle toggle_3;
        private int[] toggleArray = new int[3]{1,2,3};
        private int toggleIndex = 0;
        
        private List<GameObject> panelList = new List<GameObject>();
        private List<Toggle> toggleList = new List<Toggle>();
        public List<StongerItem> stongerItemList = new List<StongerItem>();
        public List<GameObject> getMatItemList = new List<GameObject>();
        public List<GameObject> niceTeamItemList = new List<GameObject>();

        private Color isOnColor = new Color32(231, 230, 134, 255);
        private Color isCloseColor = new Color32(228, 176, 106, 255);
        public GameObject maskImg;
        
        public int groupId;
        private int matCount = 0;

        public void CloseHelpPopup()
        {
            Close();
        }

        public void Initialize()
        {  
            toggle_1.onValueChanged.AddListener(OnClickToogle_1);
            toggle_2.onValueChanged.AddListener(OnClickToogle_2);
            toggle_3.onValueChanged.AddListener(OnClickToogle_3);

            panelList.Add(stongerPanel);
            panelList.Add(getMatPanel);
            panelList.Add(niceTeamPanel);

            toggleList.Add(toggle_1);
            toggleList.Add(toggle_2);
            toggleList.Add(toggle_3);
            
            toggle_1.isOn = true;
        }

        private void OnClickToogle_1(bool arg0)
        {
            // Off events and reselecting the tab already shown return early, so clicking a toggle
            // twice rebuilds nothing.
            if(!arg0 || (arg0 && toggleIndex == toggleArray[0])) return;
            toggleIndex = toggleArray[0];
            PanelActive();
            SetPowerShowItem();
        }
        private void OnClickToogle_2(bool arg0)
        {
            if(!arg0 || (arg0 && toggleIndex == toggleArray[1])) return;
            toggleIndex = toggleArray[1];
            PanelActive();
            SetMatShowItem();
        }
        private void OnClickToogle_3(bool arg0)
        {                      
            if(!arg0 || (arg0 && toggleIndex == toggleArray[2])) return;
            toggleIndex = toggleArray[2];
            PanelActive();
        }

        public void PanelActive()
        {
            for (int i = 0; i < panelList.Count; i++)
            {
                // Tab numbers are 1-based, with 0 meaning none chosen, so panel i shows only when
                // it equals toggleIndex minus one. For example, toggleIndex 2 shows getMatPanel.
                panelList[i].SetActive(i == toggleIndex - 1);
            }

            for (int i = 0; i < toggleList.Count; i++)
            {
                // Each toggle needs a child named Label with a Text component. The label takes
                // isOnColor while its toggle is on and isCloseColor otherwise.
                toggleList[i].transform.Find("Label").GetComponent<Text>().color = toggleList[i].isOn ? isOnColor : isCloseColor;
            }
        }

        public void SetPowerShowItem()
        {
           var growthList = Contexts.GameData.GetList<Growth>();
           // After the first pass the item count equals the Growth row count, so later calls
           // return without building anything.
           if (stongerItemList.Count == growthList.Count) return;
            for (int i = 0; i < growthList.Count; i++)
            {
                GameObject go = Instantiate(stongerItem, stongerContent);
                go.SetActive(true);
                StongerItem stongetItem = go.GetComponent<StongerItem>();
                stongetItem.Initialize(growthList[i], this, i);
                stongerItemList.Add(stongetItem);
            }
        }

        public void SetMatShowItem()
        {
            var resourceList = Contexts.GameData.GetList<Resource>();
            // After a build, matCount equals the item count and is non-zero, so later calls
            // return. If no group change was found, both stay zero and the loop runs again next
            // time.
            if (getMatItemList.Count == matCount && matCount !=0) return;
            for (int i = 0; i < resourceList.Count; i++)
            {
                // One item is made per run of rows whose ResGroup differs from the previous one,
                // which is tracked in groupId. For example, groups 1,1,2,2,1 give items for groups
                // 1, 2 and 1. groupId starts at its inspector value, so if the first row is in
                // that group it gets no item.
                if (groupId != resourceList[i].ResGroup)
                {
                    matCount++;
                    groupId = resourceList[i].ResGroup;
                    GameObject go = Instantiate(getMatItem, matContent);
                    go.SetActive(true);
                    GetMatItem matItem = go.GetComponent<GetMatItem>();
                    matItem.Initialize(resourceList[i],this,groupId);
                    getMatItemList.Add(go);
                }
            }
        }

        protected override void OnDestroy()
        {
            toggleIndex = 0;
            stongerItemList.Clear();
            getMatItemList.Clear();
            niceTeamItemList.Clear();  
            matCount = 0;
        }
    }
}
