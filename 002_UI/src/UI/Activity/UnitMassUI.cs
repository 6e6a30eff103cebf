/*
 * Activity menu that lists Act1001 rows whose type contains a given string, shows a description
 * and a countdown to the end of activity 1001, and offers shortcuts into village buildings. Awake
 * resolves child widgets by fixed paths and two scene objects by global path. Init then clones a
 * hidden template row into the scroll content for each match. Close returns each row's pooled
 * icons and clears the list before the base close runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ui;
using UI.Village;
using GameEnums;

namespace UI.Activity
{
    public class UnitMassUI : T2MenuUI
    {
        /// <summary>
        /// Holds the rows spawned by Init, so Close can call PreReturn on each one.
        /// </summary>
        private List<UnitMassItem> unitMassItems = new List<UnitMassItem>();
        private Image img_event_001;
        private Image img_tittle_event_001;
        private Text tex_timer;
        private Text tex_des;
        private Text tex_approach_achieving;

        private ScrollRect scrollView;
        private Transform content;
        private GameObject copy;

        private GameObject mainBar;
        private GameObject villageTb;

        private void Awake()
        {
            FindComponent();
        }

        private void FindComponent()
        {
            img_event_001 = transform.Find("frame/img_event_001").GetComponent<Image>();
            img_tittle_event_001 = transform.Find("frame/img_tittle_event_001").GetComponent<Image>();
            tex_timer = transform.Find("frame/img_timer/tex_timer").GetComponent<Text>();
            tex_des = transform.Find("frame/tex_des").GetComponent<Text>();
            tex_approach_achieving= transform.Find("frame/tex_approach_achieving").GetComponent<Text>();

            scrollView = transform.Find("frame/Scroll View").GetComponent<ScrollRect>();
            content = transform.Find("frame/Scroll View/Viewport/Content");
            // A hidden template row kept under Content. Init clones it for each matching Act1001
            // row.
            copy = transform.Find("frame/Scroll View/Viewport/Content/copy").gameObject;

            // The global lookups run only while the fields are still unset, so each scene object
            // is searched for once per instance.
            if ( !mainBar ) {
                mainBar = UnityEngine.GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel2/BottomMenu_02");
            }
            if ( !villageTb ) {
                villageTb = UnityEngine.GameObject.Find("UIMainRoot/BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab");
            }
        }

        public void Init(string type)
        {
            var actDatas = Contexts.GameData.GetList<GameData.JsonObject.Act1001>();
            // Counts every Act1001 row, not only those matching the type, when deciding whether
            // the list scrolls.
            if (actDatas.Count > 3)
                scrollView.vertical = true;
            GameData.JsonObject.Act1001 act1001 = null;
            foreach (var item in actDatas)
            {
                // A substring test, so one row can match several type strings.
                if (item.type.Contains(type))
                {
                    // After the loop this holds the last matching row, and its num fills the
                    // description.
                    act1001 = item;
                    GameObject obj = GameObject.Instantiate(copy, content);
                    UnitMassItem massItem = obj.GetComponent<UnitMassItem>();
                    massItem.Init(item);
                    obj.SetActive(true);
                    unitMassItems.Add(massItem);
                }
            }

            // The description is left unchanged when no row matched.
            if ( act1001 != null ) {
                try {
                    tex_des.text = string.Format(
                        Contexts.Meta.TextService.Get("TEXT_ACT_UNITMASS_TITLE_1"),
                        act1001.num
                    );
                }
                catch {
                    // A localized string whose placeholders do not fit the arguments makes Format
                    // throw. The row id and the text are logged instead, and the description keeps
                    // its old value.
                    UnityEngine.Debug.LogError(
                        $"Act1002 活动id : {act1001.id}\n" +
                        $"翻译id : TEXT_ACT_UNITMASS_TITLE_1\n" +
                        $"翻译 : {Contexts.Meta.TextService.Get("TEXT_ACT_UNITMASS_TITLE_1")}\n"
                    );
                }
            }

            if ( Contexts.World.hasWorldActivity && Contexts.World.worldActivity.Values.ContainsKey(1001) ) {
                // Seconds left until the activity ends, based on the estimated server clock.
                var time = (int)Contexts.World.worldActivity.Values[1001].triggerEndTime - (int)Contexts.Start.startEstimatedServerTime.Value;
                // For example, 93784 seconds gives 1 day, a remainder of 7384, then 2 hours and 3
                // minutes, which selects TIME_1 with (1, 2, 3).
                var days = time / 86400;
                var hourAndMinSec = time % 86400;
                var hours = hourAndMinSec / 3600;
                var mins = (hourAndMinSec % 3600) / 60;

                // With less than one minute left, no branch matches and the timer label is set to
                // empty.
                string timerStr = "";
                if ( days > 0 ) {
                    timerStr = string.Format(
                        Contexts.Meta.TextService.Get("TEXT_ACT_UNITMASS_TIME_1"),
                        days, hours, mins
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
            }
        }

        public void OnClickBackButton()
        {
            Close();
        }
        
        public override void Close()
        {
            for (int i = 0; i < unitMassItems.Count; i++)
            {
                // Each row returns its pooled icons before the list is dropped.
                unitMassItems[i].PreReturn();
            }
            unitMassItems.Clear();
            
            base.Close();
        }

        public void OnStationClick() {
            // Switches the main tab bar to the village and opens the station building, then closes
            // this menu.
            mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
            villageTb.GetComponent<VillageUI>().HandleVillageButton(VillageBuildings.station);
            OnClickBackButton();
        }

        public void OnHallClick() {
            // Same as OnStationClick, but opens the hall building.
            mainBar.GetComponentInChildren<MainTabToggleBar>().SelectVillageToggle();
            villageTb.GetComponent<VillageUI>().HandleVillageButton(VillageBuildings.hall);
            OnClickBackButton();
        }
    }
}
