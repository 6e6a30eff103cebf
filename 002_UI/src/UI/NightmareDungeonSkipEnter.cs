/*
 * Skip confirmation popup that previews what a skip would grant and closes after the skip reply.
 * Init sums fixed rewards and collects unique random candidates from the drop tables of every
 * stage below the skip stage, then shows them in one grid. OnResponseSkip raises
 * CloseWithoutSkipEvent so the offer popup closes too. On success it also applies the changes,
 * logs the skip and shows the granted results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.IconGrids;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

using FF;
using FF.GameOpera.JsonObject;
using Backend = FENVOLIA.Backend;

using GameData.JsonObject;
using ValuObj = FF.Types.Valu.ValuObj;
using FF.Types.Valu;

namespace UI
{
    public class NightmareDungeonSkipEnter : T2MenuUI
    {
        #region Fields

        protected ContOpenInst _coInst;

        public Text Step;
        [SerializeField]
        private ValuIconGrid m_kValuIconGrid;

        /// <summary>
        /// Raised from OnResponseSkip before this popup closes; NightmareDungeonSkip subscribes to
        /// it to close itself.
        /// </summary>
        public event EventHandler CloseWithoutSkipEvent;
        #endregion

        #region Member Functions

        public void Init()
        {
            _coInst = Contexts.World.GetNightmareInstForNow();

            var nightmare = Contexts.World.worldNightmareNightmare.Value;
            var roomJson = Contexts.GameData.Get<NightmareStageClear>(nightmare.lastClearStage);

            int minSkipStage = Contexts.World.GetNightmareSkipStage(roomJson);
            Step.text = Contexts.Meta.TextService.Get("POPUP_NIGHTMARE_PROGRESSS_SKIP_STEP", minSkipStage);

            int selectVal = nightmare.selVal;
            int selectDropVal = nightmare.dropSelVal;
            List<ValuObj> rewardFix = new List<ValuObj>();
            List<ValuObj> rewardRand = new List<ValuObj>();

            //skip할 단계만큼 반복
            for (int stage = 1; stage < minSkipStage; stage++)
            {
                // Covers stages 1 through minSkipStage-1, so a skip stage of 5 previews stages 1
                // to 4.
                var setJson = Contexts.GameData.Get<NightmareStageClear>(stage);
                var providerBattle = Contexts.World.CalcRewardBuffsForNightmareDrop();

                var scaledRewardSelect = setJson.DropScaledRewardTable.GetSelectForValue(selectVal);
                // A dropSelVal of 0 falls back to the regular selection by selVal; any other value
                // uses the drop-specific selection for the random candidates.
                var dropScaledRewardSelect = selectDropVal == 0 ? setJson.DropScaledRewardTable.GetSelectForValue(selectVal) :
                                                                  setJson.DropScaledRewardTable.GetSelectDropForValue(selectDropVal);

                var rewardObj = scaledRewardSelect.GetRewardForSelVal(selectVal, setJson.DropScaledRewardBonus, providerBattle);

                foreach (var valuObj in rewardObj)
                {
                    valuObj.AddValuIntoListMergingMUTABLE(rewardFix);
                }

                foreach (ValuObj valuObj in dropScaledRewardSelect.CandiValuObjs)
                {
                    // Each candidate is listed once across all stages, compared with
                    // IsStringEqual.
                    if (!rewardRand.Exists(e => e.IsStringEqual(valuObj)))
                        rewardRand.Add(valuObj);
                }
            }

            var rewardCumulative = new List<ValuObj>(rewardFix);
            rewardCumulative.AddRange(rewardRand);

            m_kValuIconGrid.Init(rewardCumulative);
        }

        #endregion

        public override void OnAndroidBackButton()
        {
            this.Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            m_kValuIconGrid.CleanUp();

            m_kValuIconGrid = null;
        }

        ////////////////// stage functions //////////////////

        #region OnResponse function

        void OnResponseSkip(Backend.L3FuncRes l3FuncRes)
        {
            // The event and Close run before the result is checked, so both popups close whether
            // or not the skip succeeded.
            this.CloseWithoutSkipEvent?.Invoke(null, null);
            this.Close();

            if (l3FuncRes.IsOK())
            {
                var skipRes = Backend.FuncHelper.FuncResFromL3Res<FF.Res.TDNightmareSkipStages>(l3FuncRes);
                Contexts.World.ApplyChanges(skipRes);


                var size = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
                var setJson = Contexts.GameData.Get<NightmareSet>(skipRes.nightmare.setID);
                // The first stage not yet cleared after the skip, capped at the set's final stage, used for the log entry.
                var clampSkipStage = Math.Min(skipRes.nightmare.clearStage + 1, setJson.Groups.Count() * size);

                // With 5 rooms per group and a clampSkipStage of 8, this gives group 2 and room 3,
                // that is Groups[1].Rooms[2].
                int skipGroupIdx = ((clampSkipStage - 1) / size) + 1;
                var skipGroup = setJson.Groups[skipGroupIdx- 1];

                int roomIndex = ((clampSkipStage - 1) % size) + 1;
                var room = skipGroup.Rooms[roomIndex - 1];

                FF.GameLog.GameLog.Log(new FF.GameLog.LogData.nightmare_skip(clampSkipStage, room.id, skipGroup, skipRes.addValuResults));

                // The nightmare value is replaced only after the log entry has been built from the
                // skip result.
                Contexts.World.ReplaceWorldNightmareNightmare(skipRes.nightmare);

                UIOpener.OpenCommonValuPopupUI(skipRes.addValuResults);
            }
        }

        #endregion
    }
}
