/*
 * A test popup for a named battle that lists battle log rows and monster stat rows in a current
 * tab and a last tab. It also has per-unit filter toggles and a pause button. Start registers for
 * logger and battle-manager events and replays logger entities that already exist. New log data
 * goes to the current tab, and when the battle manager reports ready, the current rows move to the
 * last tab. SetBattleName must be called before Start, because Start and OnDestroy look up
 * contexts by that name.
 */
using System.Collections.Generic;
using System.Linq;
using Battle.Logger;
using FF;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Party
{
    public class TestBattleLogPopup : T2MenuUI, IBattleLoggerAnyDataListener, IBtlMgrAnyStateReadyListener
    {
        /// <summary>
        /// Filter ids by toggle index. Index 0 is ALL; the others are unit ids or GLOBAL_SKILL,
        /// added in the order rows first show them.
        /// </summary>
        private List<string> _filterIDs = new List<string>();

        public GameObject lastView;
        public GameObject currentView;
        public GameObject lastMonsterView;
        public GameObject currentMonsterView;
        public Button lastButton;
        public Button currentButton;
        public LocalizedText pauseButtonText;

        public Toggle monsterToggle;

        private Transform _currentContentTransform;
        private Transform _lastContentTransform;
        private ScrollRect _scrollRect;
        
        private Transform _currentMonContentTransform;
        private Transform _lastMonContentTransform;

        private List<Toggle> _toggles;

        private string _battleName;
        /// <summary>
        /// 1 is the current tab and 2 is the last tab; the value is 0 before the first SwitchTab.
        /// </summary>
        private int _curLogLevel;
        private float _savedTimeScale;

        /// <summary>
        /// Set when the shown rows need filtering again. Update does the work once and clears the
        /// flag.
        /// </summary>
        private bool _updateToggle;

        public void SetBattleName(string battleName)
        {
            _battleName = battleName;
        }

        public void OnLastTabButton()
        {
            SwitchTab(2);
        }

        public void OnCurrentTabButton()
        {
            SwitchTab(1);
        }

        public void OnBattlePauseButton()
        {
            // Pausing stores the current scale and sets it to 0; resuming restores it. A scale of
            // 2 that is paused and resumed goes back to 2.
            if (Time.timeScale > 0f)
            {
                _savedTimeScale = Time.timeScale;
                Time.timeScale = 0f;
                UIOpener.OpenToastMessage("<전투 멈춤 상태>");
                pauseButtonText.SetText("전투 재개하기");
            }
            else
            {
                Time.timeScale = _savedTimeScale;
                UIOpener.OpenToastMessage("<전투가 재개됨>");
                pauseButtonText.SetText("전투 멈추기");
            }
        }

        void SwitchTab(int level)
        {
            if (_curLogLevel == level)
            {
                return;
            }

            // The views of the tab being left are hidden using the old _curLogLevel. On the first
            // call, from Start, that value is 0, which selects the last-tab views.
            if (_curLogLevel == 1)
            {
                currentButton.Select();
            }
            else
            {
                lastButton.Select();
            }

            (_curLogLevel == 1 ? currentView : lastView).SetActive(false);
            (_curLogLevel == 1 ? currentMonsterView : lastMonsterView).SetActive(false);

            _curLogLevel = level;

            var logRowView = _curLogLevel == 1 ? currentView : lastView;
            logRowView.SetActive(true);
            (_curLogLevel == 1 ? currentMonsterView : lastMonsterView).SetActive(monsterToggle.isOn);
            
            // The new tab's scroll view is cached here; Start uses it right after calling
            // SwitchTab(1).
            _scrollRect = logRowView.GetComponent<ScrollRect>();

            ResetFilter();
        }

        void ResetFilter()
        {
            // The filter list is rebuilt with ALL only, toggle 0 is turned on and toggles 1 to 8
            // are hidden. Each distinct FilterID under the shown tab's content, hidden rows
            // included, is then added back through UpdateFilter.
            _filterIDs = new List<string> { "ALL" };
            _toggles[0].isOn = true;
            _updateToggle = true;
            for (int i = _filterIDs.Count; i < 9; i++)
            {
                _toggles[i].gameObject.SetActive(false);
            }
            
            var uniqueIDs = ((_curLogLevel == 1 ? _currentContentTransform : _lastContentTransform)
                .GetComponentsInChildren<TestBattleLogRow>(true)).Select(row => row.FilterID).Distinct();
            foreach (var uniqueID in uniqueIDs)
            {
                UpdateFilter(uniqueID);
            }
        }

        protected void Awake()
        {
            // Toggles are found under the child named Radiobutton, inactive ones included. Toggle
            // 0 is the ALL filter, and UpdateFilter fills in the rest.
            _toggles = gameObject.FindDeepChild("Radiobutton").GetComponentsInChildren<Toggle>(true).ToList();
            _toggles[0].isOn = true;
            _toggles[0].GetComponentInChildren<LocalizedText>().SetText("전체");

            _currentContentTransform = currentView.FindDeepChild("Content").transform;
            _lastContentTransform = lastView.FindDeepChild("Content").transform;
            
            _currentMonContentTransform = currentMonsterView.FindDeepChild("Content").transform;
            _lastMonContentTransform = lastMonsterView.FindDeepChild("Content").transform;

            _savedTimeScale = Time.timeScale;
            pauseButtonText.SetText("전투 멈추기");

            foreach (var toggle in _toggles)
            {
                toggle.onValueChanged.AddListener(ToggleSelected);
            }
            monsterToggle.onValueChanged.AddListener(MonsterToggleSelected);
            
            _filterIDs.Add("ALL");
        }

        /// <summary>
        /// Shows or hides only the monster view of the tab in view. SwitchTab applies
        /// monsterToggle.isOn again when the tab changes.
        /// </summary>
        void MonsterToggleSelected(bool selected)
        {
            (_curLogLevel == 1 ? currentMonsterView : lastMonsterView).SetActive(selected);
        }

        protected override void Start()
        {
            base.Start();

            var battleContext = Contexts.Battle(_battleName);
            battleContext.battleListenerUIEntity.AddBattleLoggerAnyDataListener(this);
            Contexts.BattleManager(_battleName).btlMgrListenerUIEntity.AddBtlMgrAnyStateReadyListener(this);

            // SwitchTab(1) must come before the scroll position is set, because it is what assigns
            // _scrollRect. A value of 0 scrolls to the bottom.
            SwitchTab(1);
            _scrollRect.verticalNormalizedPosition = 0f;

            // Entities already logged are replayed: level 1 goes to the current tab and any other
            // level goes to the last tab.
            foreach (var entity in battleContext.GetGroup(BattleMatcher.BattleLoggerData))
            {
                if(entity.battleLoggerData.Level == 1)
                {
                    AddBattleLogRow(entity, _currentContentTransform);
                    AddMonsterStatRow(entity, _currentMonContentTransform);
                }
                else
                {
                    AddBattleLogRow(entity, _lastContentTransform);
                    AddMonsterStatRow(entity, _lastMonContentTransform);
                }
            }
        }

        void Update()
        {
            if (_updateToggle)
            {
                // The index of the toggle that is on selects the filter id at the same index in
                // _filterIDs. A row in the shown tab, inactive rows included, is shown when ALL is
                // selected or when its FilterID matches.
                var selectedIndex = _toggles.IndexOf(_toggles.First((toggle) => toggle.isOn));
                var selectedFilterID = _filterIDs[selectedIndex];
                bool selectedAll = selectedFilterID == "ALL";

                var rows = (_curLogLevel == 1 ? _currentContentTransform : _lastContentTransform).GetComponentsInChildren<TestBattleLogRow>(true);

                foreach (var row in rows)
                {
                    row.gameObject.SetActive(selectedAll || selectedFilterID == row.FilterID);
                }
                _updateToggle = false;
            }
        }

        void ToggleSelected(bool on)
        {
            // Only a toggle turning on schedules filtering. Off events are ignored because the
            // selection is read from whichever toggle is on.
            if(on)
            {
                _updateToggle = true;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleLoggerAnyDataListener(this, true);
            Contexts.BattleManager(_battleName).btlMgrListenerUIEntity.RemoveBtlMgrAnyStateReadyListener(this, true);

            // Closing while paused restores the saved time scale so the game does not stay frozen.
            if (Time.timeScale == 0f)
            {
                Time.timeScale = _savedTimeScale;
            }
        }

        private void AddBattleLogRow(BattleEntity loggerDataE, Transform parent)
        {
            // Only damage, dodge or protect data becomes a log row.
            if (loggerDataE.hasBattleLoggerDamage || loggerDataE.hasBattleLoggerDodge || loggerDataE.hasBattleLoggerProtect)
            {
                var rowInstGObj = Contexts.Meta.AssetService.LoadAssetPrefab("ui_battle", "Party/TestLogRow").CreateInst(parent, false);
                var testLogRow = rowInstGObj.GetComponent<TestBattleLogRow>();
                testLogRow.SetLogRow(loggerDataE);

                // Only rows for the tab in view register their filter id and are filtered now.
                // Rows for the other tab are handled by ResetFilter when that tab is shown.
                if (loggerDataE.battleLoggerData.Level == _curLogLevel)
                {
                    UpdateRowByFilter(testLogRow);
                }
            }
        }
        
        private void AddMonsterStatRow(BattleEntity loggerDataE, Transform parent)
        {
            if (loggerDataE.hasBattleLoggerMonsterStat)
            {
                var rowInstGObj = Contexts.Meta.AssetService.LoadAssetPrefab("ui_battle", "Party/TestLogMonRow").CreateInst(parent, false);
                var testLogMonRow = rowInstGObj.GetComponent<TestBattleLogMonRow>();
                testLogMonRow.SetStatRow(loggerDataE);
            }
        }

        void UpdateFilter(string rowFilterID)
        {
            // A new id is added only if it is not already present and a toggle is left for it. So
            // _filterIDs never grows past _toggles.Count, and each id keeps the toggle at its own
            // index.
            if (!_filterIDs.Contains(rowFilterID) && _filterIDs.Count < _toggles.Count)
            {
                var newFilterIndex = _filterIDs.Count;
                _filterIDs.Add(rowFilterID);

                // Units beyond the toggle list get no toggle of their own.
                _toggles[newFilterIndex].gameObject.SetActive(true);

                var unit = Contexts.GameData.GetUnit(rowFilterID);
                // Ids with no unit, such as GLOBAL_SKILL, get a fixed label; unit ids show the
                // unit's FamilyNameTextID.
                _toggles[newFilterIndex].GetComponentInChildren<LocalizedText>().SetText(unit == null ? "글로벌스킬" : unit.FamilyNameTextID);
            }
        }

        void UpdateRowByFilter(TestBattleLogRow logRow)
        {
            var filterID = logRow.FilterID;
            UpdateFilter(filterID);

            var selectedIndex = _toggles.IndexOf(_toggles.First((toggle) => toggle.isOn));
            var selectedFilterID = _filterIDs[selectedIndex];

            // A new row is hidden only when a specific filter is selected and the row's id differs
            // from it.
            if (selectedFilterID != "ALL" && selectedFilterID != filterID)
            {
                logRow.gameObject.SetActive(false);
            }
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnBattleLoggerAnyData(BattleEntity entity, int level)
        {
            // Level 2 data is dropped; every other level is added to the current tab.
            if(level == 2)
            {
                return;
            }
            AddBattleLogRow(entity, _currentContentTransform);
            AddMonsterStatRow(entity, _currentMonContentTransform);
        }

        public void OnBtlMgrAnyStateReady(BattleManagerEntity entity)
        {
            List<Transform> childrenForTransfer;

            // 구 창을 낡게 만들기
            childrenForTransfer = new List<Transform>();
            _lastContentTransform.gameObject.DestroyAllChildren();
            // Children are collected first because SetParent takes them out of
            // _currentContentTransform. Doing it inside the loop would shift the indices and
            // childCount.
            for(int i = 0; i < _currentContentTransform.childCount; i++)
            {
                childrenForTransfer.Add(_currentContentTransform.GetChild(i));
            }
            foreach (var child in childrenForTransfer)
            {
                child.SetParent(_lastContentTransform);
            }
            
            childrenForTransfer = new List<Transform>();
            _lastMonContentTransform.gameObject.DestroyAllChildren();
            for(int i = 0; i < _currentMonContentTransform.childCount; i++)
            {
                childrenForTransfer.Add(_currentMonContentTransform.GetChild(i));
            }
            foreach (var child in childrenForTransfer)
            {
                child.SetParent(_lastMonContentTransform);
            }

            // Filters are rebuilt from the rows now under the tab in view.
            ResetFilter();
        }
    }
}
