/*
 * Runs the express train tab. On wake it loads the first menu of the FREIGHT_TRAIN train type and
 * sets up the one-time and ten-time buttons with that menu's runs. A click passes a half-second
 * cooldown and, when required, a confirm popup, then reaches ExecuteGacha, which stops on missing
 * crystals or sends the draw request. A successful response stores the results and fires the
 * "ready" trigger. ResetExpressAnimation later opens the ExpressGacha screen with those results,
 * the stored menu and the last chosen run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Param;
using FF.Res;
using FF.Types.Valu;
using GameEnums;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI.Village.TrainStation
{
    public partial class ExpressTrainTab : MonoBehaviour
    {
        public UnityEngine.Animator ExpressAnimator;

        public TrainStationGachaButton ExpressOneButton;
        public TrainStationGachaButton ExpressTenButton;

        private TrainStationGachaBridge GachaBridge = new TrainStationGachaBridge();

        private GameData.JsonObject.GachaMenu _gdGachaMenu;
        private GameData.JsonObject.GachaRun  _gdGachaRun;

        /// <summary>
        /// Seconds of unscaled time during which further gacha clicks are ignored.
        /// </summary>
        private float OPEN_EXPRESS_POPUP_COOLTIME = 0.5f;
        private float _remainOpenExpressPopupCoolTime;
        
        public UnityEvent ArrivingTrainAnimationStartedEvent;
        public UnityEvent ArrivingTrainAnimationFinishedEvent;

        private List<AddValuResult> _addValuResults;

        public void OnClickOneTimeGachaButton()
        {
            TryOpenExpressPopup(ETrainStationGachaButtonType.GACHA_ONE_TIME, _gdGachaMenu, _gdGachaMenu.RunOne);
        }

        public void OnClickTenTimeGachaButton()
        {
            TryOpenExpressPopup(ETrainStationGachaButtonType.GACHA_TEN_TIME, _gdGachaMenu, _gdGachaMenu.RunTen);
        }
        
        /// <summary>
        /// Entry point for both buttons; it remembers the chosen run so ResetExpressAnimation can
        /// pass it on later. The user setting skips confirmation; a CRN-category cost opens the
        /// express popup with ExecuteGacha as its confirm action; any other cost executes at once.
        /// </summary>
        public void TryOpenExpressPopup(ETrainStationGachaButtonType eButtonType, GameData.JsonObject.GachaMenu gdGachaMenu,
            GameData.JsonObject.GachaRun         gdGachaRun)
        {
            if (_remainOpenExpressPopupCoolTime > 0) return;

            _gdGachaRun              = gdGachaRun;
            // The cooldown starts before the config and cost checks, so it applies whether or not
            // a popup opens. A second click 0.3 s after the first returns at the check above.
            _remainOpenExpressPopupCoolTime = OPEN_EXPRESS_POPUP_COOLTIME;
            
            ValuObj costValu = gdGachaRun.GetCostValu(Contexts.World.GetCurrentCostNoForGacha(gdGachaRun));
            if (Contexts.World.GetUserConfigBoolValue("ucfg#b#no_gacha_express_confirm_popup"))
            {
                ExecuteGacha(gdGachaMenu, gdGachaRun);
                return;                    
            }
            if (costValu.Category == Category.CRN)
            {
                UIOpener.OpenMenuUI("ui_villagestation", "VillageStationExpressPopup",
                    go => { go.GetComponent<TrainStationExpressPopup>().Initialize(eButtonType, ExecuteGacha, costValu, gdGachaMenu, gdGachaRun); });
                return;
            }
            ExecuteGacha(gdGachaMenu, gdGachaRun);
        }



        private void Awake()
        {
            _gdGachaMenu = GetGachaMenu();
            InitializeGachaButtons();
        }

        /// <summary>
        /// The cost is read again here because this also runs as the popup's confirm action.
        /// Missing crystals open a message box whose OK button jumps to the jewel shop tab, and no
        /// request is sent. Any other shortage is not checked here.
        /// </summary>
        private void ExecuteGacha(GameData.JsonObject.GachaMenu gdGachaMenu,
            GameData.JsonObject.GachaRun         gdGachaRun)
        {
            ValuObj costValu = gdGachaRun.GetCostValu(Contexts.World.GetCurrentCostNoForGacha(gdGachaRun));

            if (Contexts.World.HasConsumable(costValu) == false &&
                costValu.Category       == Category.CRN    &&
                costValu.CRN.Type == CrnType.crystal)
            {
                UIOpener.OpenMessageBox("POPUP_LACK_DIA_TITLE", "POPUP_LACK_DIA_DESC", MsgPopup.ButtonFlag.OK,
                    () => { UITempNavigator.Shortcut_ShopJewelTab(); },go =>
                    {
                        go.GetComponent<MsgPopup>()
                            .SetButtonText(MsgPopup.ButtonFlag.OK, "INAPPSHOP_BTN_HOTLINK");
                    });
                return;
            }

            // The request carries the menu id, the run's pick count and the current cost number.
            var param = new FF.Param.ShopGachaV4
                        {
                            menuID = gdGachaMenu.id,
                            pickCount   = gdGachaRun.pickCount,
                            costNo = Contexts.World.GetCurrentCostNoForGacha(gdGachaRun)
                        };

            RequestGacha(param);
        }

        /// <summary>
        /// On success it applies the server changes, closes the loading UI, fires "ready" and keeps
        /// the results for the ExpressGacha screen. A failed response changes nothing here.
        /// </summary>
        private void OnGachaResponse(L3FuncRes l3FuncRes)
        {
            FF.Res.ShopGachaV4 res = FuncHelper.FuncResFromL3Res<FF.Res.ShopGachaV4>(l3FuncRes);

            if (res.IsOK == true)
            {
                Contexts.World.ApplyChanges(res);
                UIOpener.CloseLoadingUI("gacha/gachaV4");
                
                SetAnimation(ExpressAnimator,"ready");
                _addValuResults           = res.addValuResults;
            }
        }

        /// <summary>
        /// Uses the first FREIGHT_TRAIN entry and then that entry's first menu.
        /// </summary>
        private GameData.JsonObject.GachaMenu GetGachaMenu()
        {
            GameData.JsonObject.GachaTrainType gdGachaTrain =
                Contexts.GameData.GetList<GameData.JsonObject.GachaTrainType>()
                        .Where(entry => entry.id == "FREIGHT_TRAIN")
                        .FirstOrDefault();

            GameData.JsonObject.GachaMenu gachaMenu = gdGachaTrain.Menus.FirstOrDefault();

            return gachaMenu;
        }

        /// <summary>
        /// Uses unscaled delta time, so the cooldown still runs when the time scale is zero; it
        /// stops at exactly 0.
        /// </summary>
        public void Update()
        {
            if (_remainOpenExpressPopupCoolTime > 0)
            {
                _remainOpenExpressPopupCoolTime -= UnityEngine.Time.unscaledDeltaTime;
                if (_remainOpenExpressPopupCoolTime <= 0)
                {
                    _remainOpenExpressPopupCoolTime = 0;
                }
            }
        }
        
        private void SetAnimation(UnityEngine.Animator animator, string animationName)
        {
            animator.SetTrigger(animationName);
        }
        
        /// <summary>
        /// The finished event fires right away, before the coroutine's 0.1 s wait ends.
        /// </summary>
        public void ResetExpressAnimation()
        {
            // The coroutine is started by name, so the string must match the method name.
            StartCoroutine("ResetExpressCoroutine");
            OnArrivingTrainAnimationFinishedEvent();
        }
        
        IEnumerator ResetExpressCoroutine()
        {
            UIOpener.OpenMenuUI("ui_villagestation", "Prefabs/ExpressGacha", go => {
                go.GetComponent<ExpressGacha>().SetExpressGachaAnimation(_addValuResults ,_gdGachaMenu, _gdGachaRun);
            });
            // "reset" fires on this tab's animator 0.1 s of real time after the ExpressGacha
            // screen was requested.
            yield return new WaitForSecondsRealtime(0.1f);
            SetAnimation(ExpressAnimator,"reset");
        }

        private void OnDestroy()
        {
            _addValuResults = null;

            ExpressOneButton = null;
            ExpressTenButton = null;
        }

        private void InitializeGachaButtons()
        {
            ExpressOneButton.Initialize(ETrainStationGachaButtonType.GACHA_ONE_TIME, GachaBridge);
            ExpressOneButton.UpdateGachaButton(ETrainType.EXPRESS, _gdGachaMenu,_gdGachaMenu.RunOne);

            ExpressTenButton.Initialize(ETrainStationGachaButtonType.GACHA_TEN_TIME, GachaBridge);
            ExpressTenButton.UpdateGachaButton(ETrainType.EXPRESS, _gdGachaMenu,_gdGachaMenu.RunTen);
        }

        public void OnArrivingTrainAnimationStartedEvent()
        {
            ArrivingTrainAnimationStartedEvent.Invoke();
        }

        public void OnArrivingTrainAnimationFinishedEvent()
        {
            ArrivingTrainAnimationFinishedEvent.Invoke();
        }

        /// <summary>
        /// Each time the tab is enabled, the valu board is asked to show cash and crystal.
        /// </summary>
        private void OnEnable()
        {
           GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) => handler.ShowValu(new List<EValuBoardCurrencyType>{EValuBoardCurrencyType.CASH, EValuBoardCurrencyType.CRYSTAL}));
        }
    }
}
