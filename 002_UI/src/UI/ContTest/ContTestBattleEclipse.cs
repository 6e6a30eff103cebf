using System;
using FF;
using FF.GameOpera.JsonObject;
using FF.Res;
using GameData.JsonObject;
using Log;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.ContTest
{
    /// <summary>
    /// Eclipse test panel. The flow is to pick a grade, then optionally a season taken from the
    /// scaled spawn table, then start, then finish with a chosen cleared-wave count.
    /// </summary>
    public class ContTestBattleEclipse : ContTestWindowBase
    {
        public Text OpenIDNowText;
        public Text TimeLeftText;

        protected ContOpenInst _coInst;

        [NonSerialized]
        protected long _selVal;

        public Text SelValText;
        
        public Text SelectedGrade;
        protected GameEnums.GradeName _selectedGrade;
        protected bool IsGradeSelected => _selectedGrade != GameEnums.GradeName.None;

        public Transform GradeButtons;

        public Text BaseValuText;
        public Text CustomValuText;

        public Text SelectedSeason;
        protected int _selectedSeason;
        public Transform SeasonButtons;

        protected BattleSpawn _btlSpawn;
        protected bool IsBattleStarted => _btlSpawn != null;

        protected GameEnums.GradeName _startedGrade;

        public Transform FinishButtons;

        protected override void Start()
        {
            base.Start();

            OpenIDNowText.text = "(미구현)";
            TimeLeftText.text = "(미구현)";

            // Read once in Start, so the season list reflects the selection value at panel start
            // even if the world value changes later.
            _selVal = Contexts.World.GetScalingSelValCalculated();
            SelValText.text = _selVal.ToString();
            
            SelectGrade(GameEnums.GradeName.None);
            PopulateGradeButtons();
            
            _btlSpawn = null;

            UpdateCOInst();
        }
        
        protected void OnEnable()
        {
            UpdateOpenInfo();
        }

        protected void UpdateOpenInfo()
        {
            
        }

        protected void UpdateCOInst()
        {
            OpenIDNowText.text = _coInst != null ? _coInst.openID : "NONE (For Now)";
            TimeLeftText.text = "-";
        }

        protected void PopulateGradeButtons()
        {
            if (!GradeButtons)
            {
                return;
            }
            
            GradeButtons.DestroyAllChildren();

            var e = Enum.GetValues(typeof(GameEnums.GradeName)).GetEnumerator();
            while (e.MoveNext())
            {
                var gradeName = (GameEnums.GradeName)e.Current;
                // Enum values with no RoomEclipse data are skipped; this also drops None.
                var eclipseJO = Contexts.GameData.Get<RoomEclipse>(gradeName.ToString());
                if (eclipseJO == null)
                {
                    // None
                    continue;
                }

                var gradeStr = gradeName.ToString();
                // The label uses the first and last characters of the enum name.
                var btnText = $"{gradeStr[0]}{gradeStr[gradeStr.Length-1]}";
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Battle/EclipseGradeButton")
                    .CreateInst(GradeButtons);
                go.GetComponentInChildren<Text>().text = btnText;

                var btn = go.AddComponent<ContTestButton>();
                btn.OnClick.AddListener(prms =>
                {
                    SelectGrade(gradeName);
                });
            }
        }

        public void SelectGrade(GameEnums.GradeName gradeName)
        {
            _selectedGrade = gradeName;
            UpdateSelectedGradeText();

            if (gradeName != GameEnums.GradeName.None)
            {
                var eclipseJO = Contexts.GameData.Get<RoomEclipse>(gradeName.ToString());

                BaseValuText.text = Contexts.World.GetEclipseMoonStoneValu().ToString();
                if (eclipseJO.HasCustomItem)
                {
                    CustomValuText.text = eclipseJO.CustomItemValu.ToString();
                }
                else
                {
                    CustomValuText.text = "없음";
                }
            }

            // Changing grade always clears the season, since the valid seasons depend on the
            // grade's spawn table.
            SelectSeason(-1);
            PopulateSeasonButtons();
        }

        protected void UpdateSelectedGradeText()
        {
            if (_selectedGrade == GameEnums.GradeName.None)
            {
                SelectedGrade.text = "";
                return;
            }
            
            SelectedGrade.text = $"{_selectedGrade} 선택됨";
        }

        protected void PopulateSeasonButtons()
        {
            if (!SeasonButtons)
            {
                return;
            }
            
            SeasonButtons.DestroyAllChildren();

            if (!IsGradeSelected)
            {
                return;
            }

            var rEclipse = Contexts.GameData.Get<RoomEclipse>(_selectedGrade.ToString());
            if (rEclipse == null)
            {
                return;
            }
            
            // Seasons come from the table row chosen by _selVal, so different selection values can
            // offer different seasons.
            var startSeasons = rEclipse.Room.ScaledSpawnTable.GetSelectForValue(_selVal).WavwSeasons;
            foreach (var seasonIdx in startSeasons)
            {
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Battle/EclipseGradeButton")
                    .CreateInst(SeasonButtons);
                go.GetComponentInChildren<Text>().text = seasonIdx.ToString();

                var btn = go.AddComponent<ContTestButton>();
                btn.OnClick.AddListener(prms =>
                {
                    SelectSeason(seasonIdx);
                });
            }
        }

        /// <summary>
        /// A season of -1 means no choice; it is passed to the start call as is.
        /// </summary>
        public void SelectSeason(int seasonIdx)
        {
            _selectedSeason = seasonIdx;
            UpdateSelectedSeasonText();
        }

        protected void UpdateSelectedSeasonText()
        {
            if (_selectedSeason >= 0)
            {
                SelectedSeason.text = $"{_selectedSeason} 선택됨";
            }
            else
            {
                SelectedSeason.text = $"선택 없음.";
            }
        }

        protected void Update()
        {
            if (_coInst != null)
            {
                var timeStr = TextFormatter.FormatTimeStringByInGame(_coInst.GetTimeLeft(Contexts.Start.GameTime));
                TimeLeftText.text = timeStr;
            }
        }
        
        public void OnEclipseStartButtonPressed()
        {
            if (IsBattleStarted)
            {
                UIOpener.OpenToastMessage($"[ContTest] 전투 이미 시작된 상태 (Finish 하세요)");
                return;
            }

            if (!IsGradeSelected)
            {
                UIOpener.OpenToastMessage($"[ContTest] 도전할 등급을 먼저 선택하세요.");
                return;
            }

            var gradeName = _selectedGrade;
            var gradeJO = Contexts.GameData.Get<RoomEclipse>(gradeName.ToString());
            if (!Contexts.World.HasEclipseMoonStoneForPlay())
            {
                UIOpener.OpenToastMessage($"[ContTest] 월석 부족 ({Contexts.World.GetEclipseMoonStoneValu()})");
                return;
            }

            if (!Contexts.World.HasEclipseCustomItemForPlay(gradeJO))
            {
                UIOpener.OpenToastMessage($"[ContTest] 커스텀 재화 ({gradeJO.CustomItemValu}) 부족");
                return;
            }
            
            UIOpener.OpenLoadingUI("tdEclipse/startEclipse");
            Contexts.World.CallEclipseStart(gradeName, false, res =>
            {
                UIOpener.CloseLoadingUI("tdEclipse/startEclipse");
                UIOpener.OpenToastMessage($"[ContTest] 전투 시작됨");
                // The grade is stored at start time, so finish checks costs against the grade
                // actually played even if the selection has changed since.
                _startedGrade = gradeName;
                _btlSpawn = res.btlSpawn;
                PopulateFinishButtons();
            }, (fec) =>
            {
                UIOpener.CloseLoadingUI("tdEclipse/startEclipse");
                if (fec == "CONTOPEN_INVALID")
                {
                    UIOpener.OpenToastMessage($"[ContTest] CONTOPEN_INVALID (시즌 일정 종료)");
                }
            }, _selectedSeason);
        }

        public void OnEclipseFinishButtonPressed()
        {
            // Finishing with zero waves reports a battle with no waves cleared.
            FinishBattle(0);
        }
        
        public void FinishBattle(int clearedWaves)
        {
            if (!IsBattleStarted)
            {
                UIOpener.OpenToastMessage($"[ContTest] 전투 시작되지 않음 (Start 먼저 하세요)");
                return;
            }

            var gradeJO = Contexts.GameData.Get<RoomEclipse>(_startedGrade.ToString());
            // Finish checks the same play costs as start; if the items ran out since start, finish
            // is blocked and the battle stays open.
            if (!Contexts.World.HasEclipseMoonStoneForPlay())
            {
                UIOpener.OpenToastMessage($"[ContTest] 월석 부족");
                return;
            }

            if (!Contexts.World.HasEclipseCustomItemForPlay(gradeJO))
            {
                UIOpener.OpenToastMessage($"[ContTest] 커스텀 재화 ({gradeJO.CustomItem.id}) 부족");
                return;
            }
            
            // The loading key here matches the one used by start.
            UIOpener.OpenLoadingUI("tdEclipse/startEclipse");
            Contexts.World.CallEclipseFinish(clearedWaves, res =>
            {
                UIOpener.CloseLoadingUI("tdEclipse/startEclipse");
                UIOpener.OpenToastMessage($"[ContTest] 전투 중료됨");
                _btlSpawn = null;
                PopulateFinishButtons();
                
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            }, (fec) =>
            {
                UIOpener.CloseLoadingUI("tdEclipse/startEclipse");
                
                if (fec == "CONTOPEN_INVALID")
                {
                    UIOpener.OpenToastMessage($"[ContTest] CONTOPEN_INVALID (시즌 일정 종료)");
                }
            });
        }
        
        protected void PopulateFinishButtons()
        {
            if (!FinishButtons)
            {
                return;
            }
            
            FinishButtons.DestroyAllChildren();

            if (!IsBattleStarted)
            {
                return;
            }
            
            var totalWaveCount = _btlSpawn.GetTotalWaveCount();
            for (var i = 0; i < totalWaveCount; i++)
            {
                // Waves are numbered from 1, so the buttons report 1 through the total, and zero
                // is only reachable through the plain finish button.
                var waveNo = i + 1;
                var go = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Battle/EclipseFinishButton")
                    .CreateInst(FinishButtons);
                go.GetComponentInChildren<Text>().text = $"종료 ({waveNo} 웨이브 클리어)";

                var btn = go.AddComponent<ContTestButton>();
                btn.OnClick.AddListener(prms =>
                {
                    FinishBattle(waveNo);
                });
            }
        }
    }
}
