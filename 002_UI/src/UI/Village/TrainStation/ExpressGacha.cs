/*
 * Plays the result sequence for an express-train gacha draw. It takes the drawn results and drives
 * one shared Animator through bool, integer and trigger parameters. Each result goes to a cargo
 * box: one dedicated box for a single draw, an indexed list of boxes otherwise. As boxes drop and
 * open, the bundle button moves through Skip, Begin, Progress and End. The box callbacks and the
 * button handlers all share _addValuResults, and its count decides single versus multi handling
 * everywhere. SetExpressGachaAnimation must run first, because every other method reads the fields
 * it stores; a retry requests a new draw and restarts the same sequence with the new results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UI.Village.TrainStation
{
    public partial class ExpressGacha : T1MenuUI
    {
        public UnityEngine.Animator ExpressGachaAnimator;
        public ExpressCargoBox ExpressObject;
        public List<ExpressCargoBox> ExpressObjects;
        public ExpressGachaBundleButton BundleButtonController;
        public TrainStationGachaMoreRecruitButton RetryButton;

        /// <summary>
        /// Results of the current draw; replaced on every SetExpressGachaAnimation call, including
        /// the one made after a retry.
        /// </summary>
        private List<AddValuResult> _addValuResults;
        /// <summary>
        /// Counts drop-finished notifications for the current draw; it goes back to zero once it
        /// reaches the result count, so the next draw starts counting from zero.
        /// </summary>
        private int _dropCompleteCount = 0;

        private GameData.JsonObject.GachaMenu _gdGachaMenu;
        private GameData.JsonObject.GachaRun  _gdGachaRun;

        /// <summary>
        /// Starts the sequence for one draw. The fields are stored before anything else because
        /// GetValuResultsGrade and SetExpressCargoBoxs read _addValuResults. The animator gets
        /// "1card" true only for a single result, "grade" from the best matching chance group, then
        /// the "start" trigger. The bundle button begins in Skip before the boxes are filled.
        /// </summary>
        public void SetExpressGachaAnimation(
            List<AddValuResult> addValuResults, GameData.JsonObject.GachaMenu gdGachaMenu,
            GameData.JsonObject.GachaRun gdGachaRun)
        {
            _addValuResults = addValuResults;
            _gdGachaMenu    = gdGachaMenu;
            _gdGachaRun     = gdGachaRun;

            gameObject.SetActive(true);
            SetAnimation(ExpressGachaAnimator, "1card",_addValuResults.Count == 1);
            SetAnimation(ExpressGachaAnimator, "grade", GetValuResultsGrade());
            SetAnimation(ExpressGachaAnimator, "start");
            BundleButtonController.BundleButtonState(ExpressGachaBundleButton.State.Skip);
            SetExpressCargoBoxs();
        }


        /// <summary>
        /// Sends only the "opencomplete" trigger, the same trigger the skip button sends right
        /// after "skip".
        /// </summary>
        public void ResetExpressGachaAnimation()
        {
            SetAnimation(ExpressGachaAnimator, "opencomplete");
        }

        private void SetAnimation(UnityEngine.Animator animator, string animationName)
        {
            animator.SetTrigger(animationName);
        }
        private void SetAnimation(UnityEngine.Animator animator, string parameterName, bool value)
        {
            animator.SetBool(parameterName, value);
        }

        private void SetAnimation(UnityEngine.Animator animator, string parameterName, int value)
        {
            animator.SetInteger(parameterName, value);
        }

        /// <summary>
        /// A single result goes to ExpressObject; otherwise result i goes to ExpressObjects[i], so
        /// the list needs at least as many boxes as there are results. Each box receives the final
        /// valu, its own grade and OnFinishExpressBoxOpenAnimation as its finish callback.
        /// </summary>
        private void SetExpressCargoBoxs()
        {
            AddValuResult addValuResult = null;
                
            if (_addValuResults.Count == 1)
            {
                addValuResult = _addValuResults[0];
                ExpressObject.SettingValuObj(addValuResult.FinalValuObj, GetValuResultGrade(addValuResult), OnFinishExpressBoxOpenAnimation);
                return;
            }

            for (int i = 0; i < _addValuResults.Count; i++)
            {
                addValuResult = _addValuResults[i];
                ExpressObjects[i].SettingValuObj(addValuResult.FinalValuObj, GetValuResultGrade(addValuResult), OnFinishExpressBoxOpenAnimation);
            }
        }

        /// <summary>
        /// Called once per box drop. With ten results, the first nine calls only count; the tenth
        /// resets the counter and moves the bundle button to Begin.
        /// </summary>
        public void ExpressGachaBoxAllDropComplete()
        {
            _dropCompleteCount++;
            if (_addValuResults.Count == _dropCompleteCount)
            {
                _dropCompleteCount = 0;
                BundleButtonController.BundleButtonState(ExpressGachaBundleButton.State.Begin);
            }
        }

        /// <summary>
        /// Finds one grade for the whole draw. The chance groups come from the GachaRun whose
        /// menuID matches the ITEM_EXPRESS menu, not from the stored menu. They are keyed from 3
        /// downward in list order, so three groups become keys 3, 2 and 1. The first group in
        /// dictionary enumeration that holds the id of any result returns its key. Ids are read per
        /// category (item, unit, gear or release type), and other categories never match; with no
        /// match the result is 0.
        /// </summary>
        private int GetValuResultsGrade()
        {
            int grade = 0;
            
            GameData.JsonObject.GachaMenu gdGachaMenu = Contexts.GameData.Get<GameData.JsonObject.GachaMenu>("ITEM_EXPRESS");
            List<GCLChanceInfoGroup> rateList = Contexts.GameData.GetList<GachaRun>()
                .Where(run => run.menuID == gdGachaMenu.id)
                .FirstOrDefault().gcObj_chanceGroups;
            
            Dictionary<int, List<string>> gradeValues = new Dictionary<int, List<string>>();
            int tempGrade = 3;
            
            foreach (var rates in rateList)
            {
                // Keys stay unique because tempGrade drops after every group; a fourth group would
                // get key 0 and a fifth key -1.
                gradeValues.Add(tempGrade, new List<string>());
                foreach (var val in rates.values)
                {
                    gradeValues[tempGrade].Add(val.id);
                }

                tempGrade--;
            }

            foreach (var g in gradeValues)
            {
                List<string> valIds = g.Value;

                foreach (var addValuResult in _addValuResults)
                {
                    ValuObj value = addValuResult.valuObj;
                    
                    switch (value.Category)
                    {
                        case Category.ITM:
                            if (valIds.Contains(value.ITM.itemID))
                            {
                                return g.Key;
                            }
                            break;
                        case Category.UNT:
                            if (valIds.Contains(value.UNT.unitID))
                            {
                                return g.Key;
                            }
                            break;
                        case Category.GER:
                            if (valIds.Contains(value.GER.gearID))
                            {
                                return g.Key;
                            }
                            break;
                        case Category.RELEASE:
                            if (valIds.Contains(value.RLC.typeID))
                            {
                                return g.Key;
                            }
                            break;
                    }
                }
            }

            return grade;
        }
        
        /// <summary>
        /// Same lookup as GetValuResultsGrade, but for one result only. It runs once per box, so
        /// each box shows its own grade, while the animator's "grade" covers the whole draw.
        /// </summary>
        private int GetValuResultGrade(AddValuResult addValuResult)
        {
            int grade = 0;
            GameData.JsonObject.GachaMenu gdGachaMenu = Contexts.GameData.Get<GameData.JsonObject.GachaMenu>("ITEM_EXPRESS");
            List<GCLChanceInfoGroup> rateList = Contexts.GameData.GetList<GachaRun>()
                .Where(run => run.menuID == gdGachaMenu.id)
                .FirstOrDefault().gcObj_chanceGroups;

            Dictionary<int, List<string>> gradeValues = new Dictionary<int, List<string>>();
            int tempGrade = 3;

            foreach (var rates in rateList)
            {
                gradeValues.Add(tempGrade, new List<string>());
                foreach (var val in rates.values)
                {
                    gradeValues[tempGrade].Add(val.id);
                }

                tempGrade--;
            }

            foreach (var g in gradeValues)
            {
                List<string> valIds = g.Value;
                ValuObj      value  = addValuResult.valuObj;

                switch (value.Category)
                {
                    case Category.ITM:
                        if (valIds.Contains(value.ITM.itemID))
                        {
                            return g.Key;
                        }
                        break;
                    case Category.UNT:
                        if (valIds.Contains(value.UNT.unitID))
                        {
                            return g.Key;
                        }
                        break;
                    case Category.GER:
                        if (valIds.Contains(value.GER.gearID))
                        {
                            return g.Key;
                        }
                        break;
                    case Category.RELEASE:
                        if (valIds.Contains(value.RLC.typeID))
                        {
                            return g.Key;
                        }
                        break;
                }
            }

            return grade;
        }

        public override void OnAndroidBackButton()
        {
            // it will prevent android back button
        }

        public override void OnBackgroundClickedEvent(object sender, EventArgs args)
        {
            // it will prevent clicked event
        }

        /// <summary>
        /// Single draw: opens the box only if it has not started opening. Multi draw: takes the
        /// boxes still in NONE, sorts them by Grade ascending, opens only the lowest one and shows
        /// Progress. ExpressGachaBoxOpenComplete calls back into this method, so each of its calls
        /// opens the next box in ascending grade order. When no box is left, it returns without
        /// touching the button.
        /// </summary>
        public void OnClickAllCardDirectOpenButton()
        {
            if (_addValuResults.Count == 1)
            {
                if (ExpressObject.OpenAnimationState == ETrainGachaCardAnimState.NONE)
                {
                    ExpressObject.OnClickExpressCargoBoxButton(true);
                }
            }
            else
            {
                // Boxes that are already opening or finished are no longer in NONE, so they are
                // left alone.
                var noOpenExpressCargoBoxes = ExpressObjects.Where(express => express.OpenAnimationState == ETrainGachaCardAnimState.NONE).ToList();
                noOpenExpressCargoBoxes = noOpenExpressCargoBoxes.OrderBy(express => express.Grade).ToList();
                
                if (noOpenExpressCargoBoxes.Count == 0)
                {
                    return;
                }
                noOpenExpressCargoBoxes.First().OnClickExpressCargoBoxButton(true);
                BundleButtonController.BundleButtonState(ExpressGachaBundleButton.State.Progress);
            }
        }

        public void ExpressGachaBoxOpenComplete()
        {
            OnClickAllCardDirectOpenButton();
        }

        /// <summary>
        /// Skips every box that has not started opening. In a multi draw the bundle button goes to
        /// None, but only when at least one box was skipped.
        /// </summary>
        public void OnClickGachaCardSkipButton()
        {
            if (_addValuResults.Count == 1)
            {
                if (ExpressObject.OpenAnimationState == ETrainGachaCardAnimState.NONE)
                {
                    ExpressObject.OnExpressCargoBoxSkip();
                }
            }
            else
            {
                var noOpenExpressCargoBoxes = ExpressObjects.Where(express => express.OpenAnimationState == ETrainGachaCardAnimState.NONE).ToList();
                
                if (noOpenExpressCargoBoxes.Count == 0)
                {
                    return;
                }

                foreach (var exp in noOpenExpressCargoBoxes)
                {
                    exp.OnExpressCargoBoxSkip();
                }
                
                BundleButtonController.BundleButtonState(ExpressGachaBundleButton.State.None);
            }
        }

        /// <summary>
        /// Retries with the stored menu and run, reading the cost for the current cost number. The
        /// user setting bypasses confirmation. Otherwise a CRN-category cost opens the confirm
        /// popup, with the one-time type for a single result and the ten-time type otherwise, and
        /// RetryExpressGacha as its confirm action. Any other cost retries at once.
        /// </summary>
        public void OnClickRetryGachaButton()
        {
            ValuObj costValu = _gdGachaRun.GetCostValu(Contexts.World.GetCurrentCostNoForGacha(_gdGachaRun));
                        
            if (Contexts.World.GetUserConfigBoolValue("ucfg#b#no_gacha_express_confirm_popup"))
            {
                RetryExpressGacha(_gdGachaMenu, _gdGachaRun);
                return;                    
            }
                        
            if (costValu.Category == Category.CRN)
            {
                UIOpener.OpenMenuUI("ui_villagestation", "VillageStationExpressPopup", go =>
                {
                    go.GetComponent<TrainStationExpressPopup>().Initialize(_addValuResults.Count == 1 ? ETrainStationGachaButtonType.GACHA_ONE_TIME : ETrainStationGachaButtonType.GACHA_TEN_TIME,
                        RetryExpressGacha, costValu, _gdGachaMenu, _gdGachaRun);
                });
                return;
            }
            
            RetryExpressGacha(_gdGachaMenu, _gdGachaRun);
        }
        
        public void OnClickBackButton()
        {
            Close();
        }

        /// <summary>
        /// On success it applies the server changes, closes the loading UI and fires "reset". It
        /// then replays the whole sequence with the new results, keeping the same menu and run. A
        /// failed response leaves the screen unchanged here.
        /// </summary>
        private void OnRetryGachaResponse(L3FuncRes l3FuncRes)
        {
            ShopGachaV4 res = FuncHelper.FuncResFromL3Res<ShopGachaV4>(l3FuncRes);

            if (res.IsOK == true)
            {
                Contexts.World.ApplyChanges(res);
                UIOpener.CloseLoadingUI("gacha/gachaV4");
                
                SetAnimation(ExpressGachaAnimator,"reset");
                SetExpressGachaAnimation(res.addValuResults, _gdGachaMenu, _gdGachaRun);
            }
        }
        
        
        /// <summary>
        /// Finish callback given to every box. The retry button is refreshed with a cost read fresh
        /// from the current cost number. In a multi draw this happens only once every box in
        /// ExpressObjects counts as FINISH; for example, with ten results, nine finished boxes
        /// change nothing.
        /// </summary>
        private void OnFinishExpressBoxOpenAnimation(ExpressCargoBox expressBox)
        {
            ValuObj costValu = _gdGachaRun.GetCostValu(Contexts.World.GetCurrentCostNoForGacha(_gdGachaRun));
            
            if (_addValuResults.Count == 1)
            {
                RetryButton.UpdateButton(costValu);
                BundleButtonController.BundleButtonState(ExpressGachaBundleButton.State.End);
                return;
            }

            var completeCargoBox = ExpressObjects.Where(express => express.OpenAnimationState == ETrainGachaCardAnimState.FINISH).Count();
            if (_addValuResults.Count == completeCargoBox)
            {
                RetryButton.UpdateButton(costValu);
                BundleButtonController.BundleButtonState(ExpressGachaBundleButton.State.End);
            }
        }

        /// <summary>
        /// Sends "skip" and then "opencomplete" in one call, so the animator receives both triggers
        /// together.
        /// </summary>
        public void OnClickExpressGachaSkipButton()
        {
            SetAnimation(ExpressGachaAnimator,"skip");
            SetAnimation(ExpressGachaAnimator,"opencomplete");
        }
    }
}
