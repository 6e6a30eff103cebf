/*
 * First clash step. It waits until no base-covering UI is open, the world-map tab canvas is
 * enabled, and some active clash-off timed dungeon has its assault cleared. It then switches the
 * world map to the clash list and points at the first visible dungeon button, with a text box. The
 * tab canvas is looked up once and cached across readiness checks, and HideGuide removes both the
 * pointer and the text box that ShowGuide adds.
 */
using GameEnums;
using UI;
using UI.WorldMap;
using UnityEngine;
using DG.Tweening;
using FF.GameOpera.JsonObject;
using Start;
using Start.ContOpen;
using UnityEngine.UI;
using Ease = DG.Tweening.Ease;

namespace FF.Guide.Clash.Steps {
    public class Tutsc_19_01 : GuideStep {

        /// <summary>
        /// Null until the world-map tab transform is found; while the lookup fails the step reports
        /// not ready and retries on the next check.
        /// </summary>
        private Canvas _worldMapTabCanvas;
        
        internal override bool IsStepReady()
        {
            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen())
            {
                return false;
            }

            // check opened tabPage
            if (_worldMapTabCanvas == null)
            {
                var objTransform = UIRoot.transform.Find(GetWorldMapTabPath());
                if (objTransform == null)
                {
                    return false;
                }
                _worldMapTabCanvas = objTransform.GetComponent<Canvas>();
                
            }
            if (!_worldMapTabCanvas.enabled)
            {
                return false;
            }
            
            
            // check clash opened;
            var clashOpenList = Contexts.Start.GetGroup(StartMatcher.StartContOpenFeatInstKey).GetEntities();
            foreach (var entity in clashOpenList)
            {
                // Only entities for the GDTimedDgn feature with the CLASH_OFF timed-dungeon type
                // are considered; every other entity is skipped.
                if (entity.ContOpen.Feature != ContOpenFeat.GDTimedDgn || entity.ContOpen.TDType != TimedDgnType.CLASH_OFF)
                {
                    continue;
                }

                var contOpenTimeState = entity.startContOpenTimeState;
                if (contOpenTimeState.TimeState != TimeState.Active)
                {
                    continue;
                }

                var contOpen = entity.ContOpen;
                // The room-assault entity for this content's cmTypeID must report cleared for the
                // open ID built from feature, instance ID and current loop index; the first such
                // match returns true, and if none matches the method falls through to false.
                if (Contexts.World.GetRoomAssaultClashEntity(contOpen.cmTypeID).IsRacAssaultCleared(ContOpenBase.OpenIDFor(contOpen.Feature, contOpen.instID, contOpenTimeState.LoopIdx)))
                {
                    return true;
                }
            }

            return false;
        }
        
        protected string GetWorldMapTabPath() {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap";
        }

        protected override void ShowGuide()
        {
            var worldMapUI = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap/")
                .GetComponent<NewWorldMap>();
            
            worldMapUI.ExpectationMenuBar.ClickDungeonButton(EExpectaionType.CLASH, false);

            // Child 0 is the fallback target when no child is active; the loop replaces it with
            // the first active child it finds.
            var dungeonButtonRoot = worldMapUI.ClashDungeons.GetChild(0).gameObject;
            for (var i = 0; i < worldMapUI.ClashDungeons.childCount; i++) {
                if (worldMapUI.ClashDungeons.GetChild(i).gameObject.activeSelf) {
                    dungeonButtonRoot = worldMapUI.ClashDungeons.GetChild(i).gameObject;
                    break;
                }
            }

            ShowPointer(dungeonButtonRoot.gameObject, new Vector3(0f, 0f, 45f));
            ShowGuideTextBox("TTEXT_19_01", 0.35f);
        }

        protected override void HideGuide() {
            HidePointer();
            HideGuideTextBox();
        }
        
    }
}
