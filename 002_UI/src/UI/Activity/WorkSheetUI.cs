/*
 * Work-sheet activity window for Act1002. It shows five day tabs with task lists, a day task row,
 * and a points bar with up to three milestone rewards. Init sorts the data by category into day
 * lists (1), point milestones (2) and one task per day (3), and loads the ids already claimed. It
 * then spawns WorkSheetItem rows, sets the countdown, and locks or selects day tabs by the days
 * remaining. The child rows read and extend the shared receive list and call back UpdateBtnState
 * after a claim. Close clears the pooled icons and the milestone markers.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using FENVOLIA.Backend;
using FF;
using FF.Res;
using GameData.JsonObject;
using DG.Tweening;
using Utilities;
using UI.Icons;

namespace UI.Activity
{
    public partial class WorkSheetUI : T2MenuUI
    {
        // Top
        private List<Icon> top_Icons = new List<Icon>();
        /// <summary>
        /// Index i in each top_ list lines up with integrals[i], so at most three milestone rows
        /// can be shown.
        /// </summary>
        private List<Transform> top_iconBases = new List<Transform>();
        private List<GameObject> top_over= new List<GameObject>();
        private List<GameObject> top_get = new List<GameObject>();
        private List<Text> top_tex = new List<Text>();
        private Text tex_timer;
        private Text tex_Integral;
        private Scrollbar scrollbar;
        /// <summary>
        /// A marker that slides along the 420-unit bar while the points animate.
        /// </summary>
        private RectTransform scrollbar_PS_RCTF;

        Dictionary<int, GameObject> scrollViews = new Dictionary<int, GameObject>();
        Dictionary<int, RectTransform> contents = new Dictionary<int, RectTransform>();
        /// <summary>
        /// Task rows for every day, created once in Init.
        /// </summary>
        List<WorkSheetItem> items = new List<WorkSheetItem>();

        private Dictionary<int, XToggle> toggles = new Dictionary<int, XToggle>();
        private GameObject copy;

        private List<GameData.JsonObject.Act1002> integrals = new List<GameData.JsonObject.Act1002>();
        /// <summary>
        /// Keyed by day number and fed to the shared dayItem. A second category-3 row for the same
        /// day makes Add throw.
        /// </summary>
        private Dictionary<int, GameData.JsonObject.Act1002> days = new Dictionary<int, GameData.JsonObject.Act1002>();
        private Dictionary<int, List<GameData.JsonObject.Act1002>> activitys = new Dictionary<int, List<GameData.JsonObject.Act1002>>();

        private WorkSheetItem dayItem;
        /// <summary>
        /// Taken from the last category-2 row in data order, so the milestone positions assume that
        /// row has the highest target.
        /// </summary>
        private int max_Integral;
        private int cur_Integral;
        private GameObject curScrollView;
        private XToggle curToggle;
        /// <summary>
        /// Claimed task ids. They are loaded from the world in InitData and added to by the rows
        /// after each claim.
        /// </summary>
        private List<int> receive = new List<int>();

        private void Awake()
        {
            Find();
        }

        protected override void Start()
        {
            base.Start();
            // Init runs from Start, after Awake's Find, so every widget lookup is done before the
            // data is applied.
            Init();
        }

        private void Find()
        {
            tex_timer = transform.Find("main/topFrame/img_time/tex_timer").GetComponent<Text>();
            tex_Integral = transform.Find("main/topFrame/img_Integral/tex_Integral").GetComponent<Text>();
            scrollbar = transform.Find("main/topFrame/Scrollbar").GetComponent<Scrollbar>();
            scrollbar_PS_RCTF = transform.Find("main/topFrame/top_Icon_Frame/jindu_01").GetComponent<RectTransform>();
            dayItem = transform.Find("main/dayFrame").GetComponent<WorkSheetItem>();

            // The milestone slots are named top_Icon_1 to top_Icon_3, and the day tabs and scroll
            // views 1 to 5. These keys match the day numbers used in the data.
            for (int i = 1; i <= 3; i++)
            {
                Transform topTrans = transform.Find("main/topFrame/top_Icon_Frame/top_Icon_" + i);
                top_tex.Add(topTrans.Find("text_num").GetComponent<Text>());
                top_iconBases.Add(topTrans.Find("base"));
                top_over.Add(topTrans.Find("over").gameObject);
                top_get.Add(topTrans.Find("xinren_01").gameObject);
            }

            for (int i = 1; i <= 5; i++)
            {
                XToggle lTog = new XToggle(transform.Find("main/tog_group/" + i).gameObject);
                toggles.Add(i, lTog);

                GameObject scrollView = transform.Find("main/Scroll View" + i).gameObject;
                scrollViews.Add(i,scrollView);
                contents.Add(i, scrollView.transform.Find("Viewport/Content").GetComponent<RectTransform>());
            }

            copy = transform.Find("main/Clone/copy").gameObject;
        }
        
        private void InitData()
        {
            if (Contexts.World.hasWorldActivityReceive) {
                if ( Contexts.World.worldActivityReceive.Values.ContainsKey(1002) ) {
                    foreach (var id in Contexts.World.worldActivityReceive.Values[1002]) {
                        receive.Add(id);
                    }
                }
            }

            foreach (var item in Contexts.GameData.GetList<GameData.JsonObject.Act1002>())
            {
                if (item.taskCategory == 1)
                {
                    if (!activitys.ContainsKey(item.days))
                    {
                        activitys.Add(item.days, new List<GameData.JsonObject.Act1002>());
                    }
                    // Rows are grouped by day. A day number with no matching scroll view fails
                    // later in Init at contents[item.Key].
                    activitys[item.days].Add(item);
                }
                else if (item.taskCategory == 2)
                {
                    integrals.Add(item);
                    max_Integral =(int)item.mission.cond.rvInt;
                }
                else if (item.taskCategory == 3)
                {
                    days.Add(item.days,item);
                }
            }
            // Runs before the milestone icons exist, so it sets the starting points and bar size
            // without animation.
            UpdateIntegral();
            
            for (int i = 0; i < integrals.Count; i++)
            {
                int index = i;
                GameData.JsonObject.Act1002 act = integrals[i];
                
                top_tex[i].text = act.mission.cond.rvInt.ToString();
                // The milestone sits at 420 times its target over max_Integral, so a target of 25
                // with a maximum of 100 lands at x = 105.
                top_tex[i].transform.parent.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420f / ((float)max_Integral/ (float)act.mission.cond.rvInt), 42f, 0f);
                
                Icon icon = IconPool.Instance.Get(act.rewardValus[0], top_iconBases[i]);
                // The reward-ready mark is moved into the icon's hierarchy at the thumbnail's
                // sibling index, so it draws with the icon.
                top_get[i].transform.parent = icon.ThumbnailPanel.transform.parent;
                top_get[i].transform.SetSiblingIndex(icon.ThumbnailPanel.transform.GetSiblingIndex());
                top_get[i].transform.localScale = Vector3.one;
                top_get[i].transform.localPosition = Vector3.zero;

                icon.transform.localPosition = Vector3.zero;

                icon.gameObject.SetActive(true);
                icon.TouchPanel.SetActive(true);
                icon.PointerClickEvent.AddListener((eventData) =>
                {
                    // The index is copied into a local so each listener keeps its own milestone.
                    OnClick(index, eventData, act);
                });
                top_Icons.Add(icon);

                if (HasReceiveId(act.id))
                {
                    top_over[i].SetActive(true);
                    top_get[i].SetActive(false);
                }
                else if (integrals[i].mission.cond.rvInt <= cur_Integral)
                {                    
                    top_get[i].SetActive(true);
                }
            }
        }

        public void Init()
        {
            InitData();

            foreach (var item in activitys)
            {
                RectTransform parent = contents[item.Key];

                foreach (var act in item.Value)
                {
                    WorkSheetItem workSheetItem = GameObject.Instantiate(copy,parent).GetComponent<WorkSheetItem>();
                    workSheetItem.Init(act, this);
                    items.Add(workSheetItem);
                }
            }

            foreach (var item in items)
            {
                // Runs after every row is created, so each row's sibling moves act on the full
                // list.
                item.UpdateBtnState();
            }

            if ( Contexts.World.hasWorldActivity && Contexts.World.worldActivity.Values.ContainsKey(1002) ) {
                // Seconds left, split into days, hours and minutes the same way as in UnitMassUI.
                var time = (int)Contexts.World.worldActivity.Values[1002].triggerEndTime - (int)Contexts.Start.startEstimatedServerTime.Value;
                var days = time / 86400;
                var hourAndMinSec = time % 86400;
                var hours = hourAndMinSec / 3600;
                var mins = (hourAndMinSec % 3600) / 60;

                string timerStr = "";
                if ( days > 0 ) {
                    timerStr = string.Format(
                        Contexts.Meta.TextService.Get("TEXT_ACT_UNITMASS_TIME_1"),
                        days,hours,mins
                    );
                }
                else if ( hours > 0 ) {
                    timerStr = string.Format(
                        Contexts.Meta.TextService.Get("TEXT_ACT_UNITMASS_TIME_2"),
                        hours, mins
                    );
                }
                else if ( mins > 0 ) {
                    timerStr = string.Format(
                        Contexts.Meta.TextService.Get("TEXT_ACT_UNITMASS_TIME_3"),
                        mins
                    );
                }
                tex_timer.text = timerStr;

                // Tabs from 6 minus days up to 5 are locked. With 3 days left, tabs 3 to 5 are
                // locked and tab 2 is turned on.
                for (int i = 6-days; i < toggles.Count+1; i++) {
                    if ( toggles.ContainsKey(i) ) {
                        toggles[i].SetState(ToggleState.LOCK);
                    }
                }

                // With 5 or more days left, 5 minus days matches no tab, so tab 1 is opened
                // directly.
                if ( toggles.ContainsKey(5-days) ) {
                    toggles[5-days].SetIsOn();
                }
                else {
                    OnClick(1);
                }
            }
        }

        public void OnClick(int indext)
        {
            // Scrolls the chosen day's list back to the top before showing it.
            contents[indext].anchoredPosition3D = Vector3.zero;
            if (curToggle != null)
            {
                curToggle.SetState(ToggleState.OFF);
            }
            curToggle = toggles[indext];
            curToggle.SetState(ToggleState.ON);
            if (curScrollView != null)
            {
                curScrollView.SetActive(false);
            }
            curScrollView = scrollViews[indext];
            curScrollView.SetActive(true);

            // The single day row is emptied and refilled with the chosen day's task. This needs a
            // category-3 row for that day.
            dayItem.PreReturn();
            dayItem.Init(days[indext],this);
            dayItem.UpdateBtnState();
        }

        private void ClearData()
        {
            dayItem.PreReturn();

            foreach (var item in top_get)
            {
                // The ready marks were moved under the pooled icons, so they are destroyed here,
                // before the icons are returned.
                Destroy(item);
            }
            foreach (var icon in top_Icons)
            {
                icon.gameObject.SetActive(false);
                icon.TouchPanel.SetActive(false);
                icon.PointerClickEvent.RemoveAllListeners();
                GameObjectPool<string, Icon>.Return(icon);
            }
            foreach (var item in items)
            {
                item.PreReturn();
            }
        }

        public override void Close()
        {
            ClearData();
            base.Close();
        }
        
        public void OnClickBackButton()
        {
            Close();
        }

        public bool HasReceiveId(int id)
        {
            return receive.Contains(id);
        }

        public void AddReceiveId(int id)
        {
            receive.Add(id);
        }

        public void UpdateBtnState()
        {
            dayItem.UpdateBtnState();
            // Animated, so a claim or progress change is tweened instead of jumping.
            UpdateIntegral(true);
        }

        /// <summary>
        /// Cached key of the activity entity holding the point count. It is built from the first
        /// milestone's condition string.
        /// </summary>
        private string integral = null;
        private void UpdateIntegral(bool bAnim = false)
        {
            // Needs at least one milestone row. A malformed string leaves the key null, so it is
            // built again on the next call.
            if ( integral ==null) {
                var data = integrals[0].mission.cond.lv.Split('#');

                if (data.Length != 3)
                {
                    return;
                }

                integral = $"{data[1]}#{data[2]}";
            }

            int newvalue = (int)Contexts.World.GetActivityEntity(integral).worldActivityCount.Value;

            // An unchanged count returns before the milestone marks are refreshed.
            if (newvalue == cur_Integral) return;

            if (!bAnim)
            {
                cur_Integral = newvalue;
                scrollbar.size = (float)cur_Integral / (float)max_Integral;
                tex_Integral.text = cur_Integral.ToString();
            }
            else
            {
                DOTween.To(value =>
                {
                    scrollbar.size = value;
                },scrollbar.size,(float)newvalue / (float)max_Integral, 1f).SetEase(Ease.Linear);
                DOTween.To(value =>
                {
                    // The rounded-up value keeps the label from showing fractions during the
                    // tween.
                    tex_Integral.text = Mathf.Ceil(value).ToString();
                }, cur_Integral, newvalue, 1f).SetEase(Ease.Linear);

                // The marker starts at the bar's current end and slides to the new end, then hides
                // itself when the tween completes.
                scrollbar_PS_RCTF.anchoredPosition3D = new Vector3(scrollbar.size * 420f, scrollbar_PS_RCTF.anchoredPosition3D.y, scrollbar_PS_RCTF.anchoredPosition3D.z);
                scrollbar_PS_RCTF.gameObject.SetActive(true);
                scrollbar_PS_RCTF.DOAnchorPos3DX((float)newvalue / (float)max_Integral * 420f, 1f).SetEase(Ease.Linear).OnComplete(() => {
                    scrollbar_PS_RCTF.gameObject.SetActive(false);
                });

                // Set right away, not after the tween, so the milestone check below uses the new
                // total.
                cur_Integral = newvalue;
            }

            // A claimed milestone shows its done mark. An unclaimed one that the points reach
            // shows its ready mark.
            for (int i = 0; i < integrals.Count; i++)
            {
                if (HasReceiveId(integrals[i].id))
                {
                    top_over[i].SetActive(true);
                    top_get[i].SetActive(false);
                }
                else if (integrals[i].mission.cond.rvInt <= cur_Integral)
                {
                    top_get[i].SetActive(true);
                }
            }
        }
    }
}
